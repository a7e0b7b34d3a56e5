using System;

namespace selriTec.TechGenie.Retail.Setup.Logging
{
    /// <summary>
    /// The setup's one door to its log: each call becomes one entry through Logger.
    /// </summary>
    public class HandleException
    {
        public static void HandleExceptionLog(Guid logId, string userName, LoggingType loggingType, string source, string message)
        {
            HandleExceptionLog(logId, userName, loggingType, source, message, null);
        }

        /// <summary>
        /// Writes the id, the user, where it happened, the message and the exception, if any.
        /// A log that can't be written is passed over, so logging never stops the setup.
        /// </summary>
        public static void HandleExceptionLog(Guid logId, string userName, LoggingType loggingType, string source, string message, Exception exception)
        {
            LogSeverity severity = LogSeverity.Error;
            if (loggingType == LoggingType.Debug)
            {
                severity = LogSeverity.Debug;
            }
            else if (loggingType == LoggingType.InformationLog)
            {
                severity = LogSeverity.Information;
            }
            try
            {
                Logger.Write(severity, string.Format("{0} {1} {2}: {3} {4}", logId, userName, source, message, exception));
            }
            catch (Exception)
            {
            }
        }
    }
}
