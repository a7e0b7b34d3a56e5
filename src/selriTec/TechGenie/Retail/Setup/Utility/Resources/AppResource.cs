namespace selriTec.TechGenie.Retail.Setup.Utility.Resources
{
    /// <summary>
    /// The setup's text resources. No caller reads a member yet.
    /// </summary>
    public class AppResource
    {
    }
}
