namespace selriTec.TechGenie.Retail.Setup.Utility
{
    /// <summary>
    /// The product that this setup installs, as the CurrentSetupMode setting numbers it. The
    /// second set of names are aliases of the first, in the same order.
    /// </summary>
    public enum CurrentSetupName
    {
        PC_Keeper = 1,
        PC_Keeper_Pro = 2,
        AntiVirus = 3,
        AVG_TechGenieAbsolute = 4,
        AVG_TotalSecurity = 5,
        AVG_InternetSecurity = 6,
        TG_Silver = 7,

        FreeMelneVo = PC_Keeper,
        PCOptimizer = PC_Keeper_Pro,
        FreeAntiVirus = AntiVirus,
        Absolute = AVG_TechGenieAbsolute,
        TotalSecurity = AVG_TotalSecurity,
        InternetSecurity = AVG_InternetSecurity,
        TechgenieSilver = TG_Silver
    }
}
