namespace selriTec.TechGenie.Retail.Setup.Utility.Resources
{
    /// <summary>
    /// The setup's application settings resources. No caller reads a member yet; the settings
    /// themselves are read from App.config.
    /// </summary>
    public class ApplicationSettings
    {
    }
}
