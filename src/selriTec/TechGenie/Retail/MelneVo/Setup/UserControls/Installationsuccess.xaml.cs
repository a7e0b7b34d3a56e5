/*
 * End-of-install screens. Every exit path first runs DeleteTemp.bat from the user's temp folder if
 * it exists, then ends the setup application. After a success the user can reboot at once or leave
 * and open the installed TechGenieApp.exe. The error screen only cleans up and closes, and it
 * resets the shared progress step when it is created.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using selriTec.TechGenie.Retail.Setup.Bll;
using System.Diagnostics;
using selriTec.TechGenie.Retail.MelneVo.Setup.ViewModels;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls
{
    /// <summary>
    /// Interaction logic for Installationsuccess.xaml
    /// </summary>
    // installation  success UserControl
    public partial class InstallationSuccess : UserControl
    {
        #region Constructor
        public InstallationSuccess()
        {
            InitializeComponent();
        }
        #endregion
        #region private Methods
        private void btnRestart_Click(object sender, RoutedEventArgs e)
        {
            string fileName = System.IO.Path.GetTempPath() + @"\DeleteTemp.bat";
   
            if (System.IO.File.Exists(fileName))
            {
                // Started before the restart command, so the batch is already launched before
                // Windows goes down.
                CommonHelper.LaunchCommandLineApp(fileName, null);
            }
            // Asks Windows to restart (/r) with a delay of zero seconds (/t 0).
            CommonHelper.LaunchCommandLineApp("shutdown", "/r /t 0");
            Application.Current.Shutdown();
        }

        private void btnShutDown_Click(object sender, RoutedEventArgs e)
        {
            string x86Path = Environment.GetEnvironmentVariable("SystemDrive") +
                @"\Program Files\selriTec\TechGenie\TechGenieApp.exe";
            string x64Path = Environment.GetEnvironmentVariable("SystemDrive") +
                    @"\Program Files (x86)\selriTec\TechGenie\TechGenieApp.exe";
            string fileName = System.IO.Path.GetTempPath() + @"\DeleteTemp.bat";
            // Tries the Program Files (x86) path first and launches at most one copy; if neither
            // file exists nothing starts and setup still closes.
            if (System.IO.File.Exists(x64Path))
            {
                Process.Start(x64Path);
            }
            else if (System.IO.File.Exists(x86Path))
            {
                Process.Start(x86Path);
            }
            if (System.IO.File.Exists(fileName))
            {
                CommonHelper.LaunchCommandLineApp(fileName, null);
            }
            Application.Current.Shutdown();
        }
        #endregion

    }
    // installation error usercontrol
    public partial class InstallationError : UserControl
    {
        #region Constructor
        public InstallationError()
        {
            InitializeComponent();
            // Puts the shared InstallationProgressViewModel step back to 0 as soon as the error
            // screen is built, before any button is pressed.
            InstallationProgressViewModel.Current.CurrentStep = 0;
        }

        private void btnRestart_Click(object sender, RoutedEventArgs e)
        {
            string fileName = System.IO.Path.GetTempPath() + @"\DeleteTemp.bat";
            
            if (System.IO.File.Exists(fileName))
            {
                CommonHelper.LaunchCommandLineApp(fileName, null);
            }
            Application.Current.Shutdown();
        }
        #endregion
    }
}
