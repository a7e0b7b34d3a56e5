/*
 * Blocks a second copy of the setup program, and otherwise loads its run settings into
 * GlobalVariables before the window starts. The setting key and its value both go through
 * CryptoHelper: the plain key name is passed to EncryptBase64 to find the entry, and the stored
 * text is passed to DecryptBase64.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using selriTec.TechGenie.Retail.Setup.Utility;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using System.Diagnostics;

namespace selriTec.TechGenie.Retail.MelneVo.Setup
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // Looks for other processes named TechGenieSetup and leaves out the current one by
            // comparing Ids.
            if (Process.GetProcessesByName("TechGenieSetup").Any(P => P.Id != currentProcess.Id))
            {
                System.Windows.MessageBox.Show("An instance of TechGenie Setup is already running", "TechGenie", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                Application.Current.Shutdown();
            }
            else
            {
                // These defaults stay in place when a setting is absent or decrypting throws,
                // because the empty catches swallow the error.
                string currentSetupName = "1";
                string trialDays = "0";
                try
                {
                    currentSetupName = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("CurrentSetupMode")]);
                }
                catch (Exception) { }
                GlobalVariables.SetupToLoad = (CurrentSetupName)Convert.ToInt32(currentSetupName);
                try
                {
                    trialDays = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("TrialDays")]);
                    if (!string.IsNullOrEmpty(trialDays))
                    {
                        GlobalVariables.TrialDays = Convert.ToInt32(trialDays.ToLower());
                    }
                }
                catch (Exception) { }
            }
            // Runs in both branches, even after Shutdown was requested.
            base.OnStartup(e);
        }
    }
}
