/*
 * Setup main window, exported through MEF, that stops setup when TechGenie is already installed,
 * sizes its nested grids from the primary screen and the shared screen height, and on close runs a
 * temp-folder cleanup batch file if present.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using selriTec.TechGenie.Retail.Setup.Bll;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace selriTec.TechGenie.Retail.MelneVo.Setup
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    [Export]
    public partial class MainWindow : IPartImportsSatisfiedNotification
    {
        public MainWindow()
        {
            InitializeComponent();
            // When an install is found, the user is told to uninstall and the application is asked
            // to shut down.
            if (IsTechGenieInstalledOnMachine())
            {
                MessageBox.Show("Setup has detected that another version of TechGenie is already installed on system. Please uninstall existing version to proceed.");
                Application.Current.Shutdown();
            }
            // Each nested area is smaller than its parent: with ScreenHeight 900, grdParent is 780
            // and CtlContent 730, and both widths leave a 30-pixel margin.
            Width = SystemParameters.MaximizedPrimaryScreenWidth;
            Height = GlobalVariables.ScreenHeight;
            grdMain.Height = GlobalVariables.ScreenHeight;
            grdParent.Height = GlobalVariables.ScreenHeight - 120;
            CtlContent.Height = grdParent.Height - 50;
            grdParent.Width = CtlContent.Width = SystemParameters.MaximizedPrimaryScreenWidth - 30;
            
            
        }
        public void OnImportsSatisfied()
        {
        }

        /// <summary>
        /// True only when TechGenieApp.exe exists under either Program Files folder of the system
        /// drive and CommonHelper also reports an install; the file alone is not enough.
        /// </summary>
        private bool IsTechGenieInstalledOnMachine()
        {
            var x86TGPathFormat = Environment.GetEnvironmentVariable("SystemDrive") +
                @"\Program Files\selriTec\TechGenie\TechGenieApp.exe";
            var x64TGPathFormat = Environment.GetEnvironmentVariable("SystemDrive") +
                @"\Program Files (x86)\selriTec\TechGenie\TechGenieApp.exe";
            var isInstalledThroughApplication = CommonHelper.IsTechGenieInstalled();
            var isTGExists = File.Exists(x86TGPathFormat) || File.Exists(x64TGPathFormat);
            if (isTGExists)
                return isInstalledThroughApplication;
            return false;
        }

        private void MetroWindow_Closed(object sender, System.EventArgs e)
        {
            // Runs the batch file only when it exists, with no arguments.
            var filePath = Path.GetTempPath() + "\\DeleteTemp.bat";
            if(File.Exists(filePath))
                CommonHelper.LaunchCommandLineApp(filePath, null);
        }
    }
}
