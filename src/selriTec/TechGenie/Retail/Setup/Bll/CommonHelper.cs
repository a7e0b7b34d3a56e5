/*
 * Static helpers for the installer: whether the product is recorded as installed in the registry,
 * starting a hidden process, and regex checks for an email address and a name. The registry and
 * process helpers log exceptions instead of throwing them.
 */
using Microsoft.Win32;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Text.RegularExpressions;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using selriTec.TechGenie.Retail.Setup.Logging;
using selriTec.TechGenie.Retail.Setup.Utility;
namespace selriTec.TechGenie.Retail.Setup.Bll
{
    public class CommonHelper
    {
        /// <summary>
        /// Returns true only when the configured key exists under HKLM and its InstallationDate
        /// value is a non-empty string. A missing key or value gives false. A value that is not a
        /// string fails the cast, is logged, and also gives false.
        /// </summary>
        public static Boolean IsTechGenieInstalled()
        {
            Boolean isInstalled = false;
            try
            {
                string regKey = string.Empty;
                regKey = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("ProductRegKey")]);

                RegistryKey hklm = Registry.LocalMachine;
                RegistryKey src = hklm.OpenSubKey(regKey);

                if (src != null)
                {
                    string strInstalledDate = (string)src.GetValue("InstallationDate");
                    if (strInstalledDate != null && strInstalledDate.Length > 0)
                    {
                        isInstalled = true;
                    }
                    else
                    {
                        isInstalled = false;
                    }

                    //// Close the RegistryKey
                    src.Close();
                }
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty, LoggingType.Error, "TGInstaller", "CommonHelper", ex);
            }

            return isInstalled;
        }

        /// <summary>
        /// Launches the command line application.
        /// </summary>
        /// <param name="fileName">The program or script to start.</param>
        /// <param name="arg">Its command-line arguments.</param>
        public static void LaunchCommandLineApp(string fileName, string arg)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = fileName;
            psi.Arguments = arg;
            psi.WindowStyle = ProcessWindowStyle.Hidden;

            try
            {
                // Start failures are logged and swallowed, so the caller gets no signal that the
                // process did not run. The handle of a started process is released at once.
                Process.Start(psi)?.Dispose();
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty, LoggingType.Error, "TGInstaller", "CommonHelper", ex);
            }
        }

        public static bool IsValidEmailAddress(string emailID)
        {
            bool isValid = Regex.IsMatch(emailID, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$");
            return isValid;
        }


        /// <summary>
        /// Only ASCII letters and digits are accepted after trimming, so "Ann Lee" fails on the
        /// inner space. Because of *, an empty or all-space name passes. A null name throws on
        /// Trim.
        /// </summary>
        public static bool IsValidName(string name)
        {
            var regex = new Regex("^[a-zA-Z0-9]*$");
            return regex.IsMatch(name.Trim());

        }
    }
}
