namespace selriTec.TechGenie.Retail.Setup.Utility
{
    /// <summary>
    /// The steps of the progress indicator; 0 shows none done and 1 the download.
    /// </summary>
    public enum InstallationStep
    {
        TermsAndCondition = 2,
        CompleteActivation = 3,
        InstallationComplete = 4
    }
}
