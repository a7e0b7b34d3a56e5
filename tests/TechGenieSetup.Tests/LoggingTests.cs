/*
 * Checks that HandleExceptionLog writes the exception message into the file at Logger.LogFilePath.
 */
using System;
using System.IO;
using selriTec.TechGenie.Retail.Setup.Logging;
using Xunit;

namespace TechGenieSetup.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void HandleExceptionLogAppendsTheMessageToTheLogFile()
        {
            // The Guid makes the message unique, so entries left by earlier runs cannot satisfy
            // the check.
            string message = "Setup failed " + Guid.NewGuid();

            HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty, LoggingType.ErrorLog, "TGInstaller", "Tests", new Exception(message));

            Assert.Contains(message, File.ReadAllText(Logger.LogFilePath));
        }
    }
}
