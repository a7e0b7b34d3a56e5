/*
 * Covers install-page helpers: the welcome text for each setup mode, detecting an installed
 * product through the registry, and launching an external process.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using selriTec.TechGenie.Retail.MelneVo.Setup.ViewModels;
using selriTec.TechGenie.Retail.Setup.Bll;
using selriTec.TechGenie.Retail.Setup.Utility;
using Xunit;

namespace TechGenieSetup.Tests
{
    public class InstallPagesTests
    {
        [Fact]
        public void WelcomeTextNamesTheProductOfTheSetupMode()
        {
            InstallationSuccessfulViewModel viewModel = new InstallationSuccessfulViewModel();

            // SetupToLoad is global state, so WelcomeText is read right after each change to get
            // the text for that mode.
            GlobalVariables.SetupToLoad = CurrentSetupName.PC_Keeper;
            Assert.Equal("TechGenie Free PC Optimizer is at your command.", viewModel.WelcomeText);
            GlobalVariables.SetupToLoad = CurrentSetupName.TechgenieSilver;
            Assert.Equal("TechGenie Silver is at your command.", viewModel.WelcomeText);
        }

        [Fact]
        public void IsTechGenieInstalledReadsTheInstallationDate()
        {
            string regKey = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("ProductRegKey")]);
            // CreateSubKey opens the key under HKEY_LOCAL_MACHINE or creates it, so the test needs
            // write access there.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(regKey))
            {
                // Passing false keeps DeleteValue from throwing when the value is already absent.
                key.DeleteValue("InstallationDate", false);
                Assert.False(CommonHelper.IsTechGenieInstalled());

                key.SetValue("InstallationDate", "2026-12-14");
                Assert.True(CommonHelper.IsTechGenieInstalled());
                key.DeleteValue("InstallationDate");
            }
        }

        [Fact]
        public void LaunchCommandLineAppRunsTheScriptAndSwallowsAMissingOne()
        {
            string script = Path.Combine(Path.GetTempPath(), "TechGenieSetupTest.sh");
            string marker = Path.Combine(Path.GetTempPath(), "TechGenieSetupTest.done");
            File.Delete(marker);
            // The script only creates the file named by its first argument, so the marker proves
            // that the process ran.
            File.WriteAllText(script, "#!/bin/sh\ntouch \"$1\"\n");

            CommonHelper.LaunchCommandLineApp("/bin/sh", "\"" + script + "\" \"" + marker + "\"");
            // A program that does not exist must not throw out of LaunchCommandLineApp.
            CommonHelper.LaunchCommandLineApp(Path.Combine(Path.GetTempPath(), "Missing.bat"), null);

            // The launch does not wait for the process, so the test polls up to 100 × 100 ms, ten
            // seconds, for the marker.
            for (int i = 0; i < 100 && !File.Exists(marker); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(marker));
        }
    }
}
