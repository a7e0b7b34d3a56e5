using System;
using System.IO;

namespace selriTec.TechGenie.Retail.Setup.Logging
{
    /// <summary>
    /// Appends entries to the setup's log file in the temp folder. Setup threads write in turn.
    /// </summary>
    public class Logger
    {
        public static readonly string LogFilePath = Path.Combine(Path.GetTempPath(), "TechGenieSetup.log");

        private static readonly object _lock = new object();

        public static void Write(LogSeverity severity, string message)
        {
            lock (_lock)
            {
                File.AppendAllText(LogFilePath, string.Format("{0:u} [{1}] {2}{3}", DateTime.Now, severity, message, Environment.NewLine));
            }
        }
    }
}
