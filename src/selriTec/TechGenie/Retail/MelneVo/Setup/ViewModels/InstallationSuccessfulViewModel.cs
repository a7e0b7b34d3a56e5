/*
 * Supplies the welcome sentence shown after a successful installation, chosen by the product setup
 * currently loaded. WelcomeText is recomputed from GlobalVariables.SetupToLoad on every read. It
 * raises no change notification, so a binding shows the value current when it reads the property.
 */
using selriTec.TechGenie.Retail.Setup.Utility;
using selriTec.TechGenie.Retail.Setup.Utility.BaseClasses;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.ViewModels
{
    public class InstallationSuccessfulViewModel : ViewModelBase
    {
        public string WelcomeText
        {
            get
            {
                string value = string.Empty;

                // Each setup name maps to one fixed sentence; a value without a case here yields
                // an empty string rather than an error.
                switch (GlobalVariables.SetupToLoad)
                {
                    case CurrentSetupName.PC_Keeper:
                        value = "TechGenie Free PC Optimizer is at your command.";
                        break;

                    case CurrentSetupName.PC_Keeper_Pro:
                        value = "TechGenie PC Optimizer Pro is at your command.";
                        break;
                    case CurrentSetupName.AntiVirus:
                        value = "TechGenie Free Antivirus is at your command.";
                        break;

                    case CurrentSetupName.AVG_TechGenieAbsolute:
                        value = "TechGenie Absolute is at your command.";
                        break;

                    case CurrentSetupName.AVG_TotalSecurity:
                        value = "TechGenie Total Security is at your command.";
                        break;

                    case CurrentSetupName.AVG_InternetSecurity:
                        value = "TechGenie Internet Security is at your command.";
                        break;

                    case CurrentSetupName.TG_Silver:
                        value = "TechGenie Silver is at your command.";
                        break;
                }

                return value;
            }
        }
    }
}
