namespace selriTec.TechGenie.Retail.Setup.Logging
{
    /// <summary>
    /// What kind of entry a caller hands to HandleException.
    /// </summary>
    public enum LoggingType
    {
        Debug,
        Error,
        ErrorLog,
        InformationLog
    }
}
