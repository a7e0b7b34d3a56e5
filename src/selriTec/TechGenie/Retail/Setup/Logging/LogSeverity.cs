namespace selriTec.TechGenie.Retail.Setup.Logging
{
    /// <summary>
    /// The severity that Logger writes in front of an entry.
    /// </summary>
    public enum LogSeverity
    {
        Debug,
        Error,
        Information
    }
}
