using System.Configuration;
using System.IO;
using System.Windows;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;

namespace selriTec.TechGenie.Retail.Setup.Utility
{
    /// <summary>
    /// State shared by the windows and view models for one run of the setup.
    /// </summary>
    public class GlobalVariables
    {
        #region Setup
        public static CurrentSetupName SetupToLoad { get; set; }

        public static int TrialDays { get; set; }

        public static bool IsErrorOccured { get; set; }

        /// <summary>
        /// The folder that the product setup is downloaded to: the user's temp folder.
        /// </summary>
        public static string setUpFolderLocation = Path.GetTempPath();

        /// <summary>
        /// The file that FileDownloader saves for the SetupDownLoadUrl setting in
        /// setUpFolderLocation.
        /// </summary>
        public static string setUpFilePath = Path.Combine(setUpFolderLocation,
            new FileDownloader.FileInfo(CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("SetupDownLoadUrl")])).Name);
        #endregion

        #region User
        public static string UserID { get; set; }

        public static string AccessCode { get; set; }

        public static string AccountID { get; set; }

        public static string UserFirstName { get; set; }
        #endregion

        #region Layout
        /// <summary>
        /// Read when asked, so that the class loads without WPF.
        /// </summary>
        public static double ScreenHeight
        {
            get { return SystemParameters.MaximizedPrimaryScreenHeight; }
        }

        public static double TileHeight = 150;
        #endregion
    }
}
