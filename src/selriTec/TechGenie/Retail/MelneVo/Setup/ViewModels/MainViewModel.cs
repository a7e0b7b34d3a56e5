/*
 * Drives the installer's main window: it holds the view shown in the window, downloads the setup
 * package at start-up, and moves the user through terms, a product-specific activation view and
 * completion. The first instance constructed is stored as the shared instance, and every handler
 * switches views through Current, so all changes land on that one object. Construction starts the
 * download. The downloader's success and failure events set GlobalVariables.IsErrorOccured, and
 * its Completed event checks that flag and the file on disk to show either the terms page or the
 * error view. Later steps are commands bound to the views, each also advancing
 * InstallationProgressViewModel.Current.CurrentStep.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Configuration;
using System.Threading;
using System.Windows.Input;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using selriTec.TechGenie.Retail.MelneVo.Setup.UserControls;
using selriTec.TechGenie.Retail.Setup.Logging;
using selriTec.TechGenie.Retail.Setup.Utility;
using selriTec.TechGenie.Retail.Setup.Utility.BaseClasses;
using selriTec.TechGenie.Retail.Setup.Utility.Command;
using System.IO;
using System.Windows.Controls;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// The shared instance; it is assigned only by the first constructor call and never
        /// cleared.
        /// </summary>
        static MainViewModel _current;

        private UserControl _CurrentView;

        /// <summary>
        /// The config key is stored encoded, so the plain key name is encoded to look it up and the
        /// stored value is decoded. Field initialisers run before the constructor body, so every
        /// instance reads both URLs, even one that then skips initialisation.
        /// </summary>
        private string RegistrationUrl = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("RegistrationUrl")]);
        private string SetupUrl = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("SetupDownLoadUrl")]);           //-- Live Download Url

        ActivationEntity _activationEntity;

        String mainWindowBackgroundImage;

        String _logoTitle = String.Empty;

        /// <summary>
        /// Default progress text shown until something assigns InstallationProgressText.
        /// </summary>
        String _installationProgressText = "Please wait while installing TechGenie...";

        #region Constructor
        public MainViewModel()
        {
            // Only the first instance initialises. Any later instance gets no register command,
            // background or view, and starts no second download.
            if (_current == null)
            {
                _current = this;
                // The register command is created once, with OnCanAdd gating it on a valid
                // MyActivationEntity.
                RegisterActivationClick = new DelegateCommand<Object>(btnRegisterActivationClick, OnCanAdd);
                MainWindowBackgroundImage = @"pack://application:,,,/selriTec.TechGenie.Retail.Setup.Style;component/Images/MelneVo/MainBackgroundBlank.png";
                // _current was just assigned, so Current returns this instance; the progress view
                // is shown while the download runs.
                Current.CurrentView = new UserControls.Progress();

                // The download's outcome is handled by the downloader events wired in
                // DownloadFile, not by this call's return.
                DownloadFile();
            }
        }


        #endregion
        #region Public Properties

        public static MainViewModel Current
        {
            get
            {
                // If no shared instance exists, the constructor called here registers the new
                // object as the shared one. The first access through Current therefore both
                // creates and stores it.
                if(!Object.Equals(_current, null))
                    return _current;
                else
                    return new MainViewModel();
            }
        }
        public String InstallationProgressText
        {
            get
            {
                return _installationProgressText;
            }
            set
            {
                _installationProgressText = value;
                RaisePropertyChangedEvent("InstallationProgressText");
            }
        }
        public ActivationEntity MyActivationEntity
        {
            get
            {
                return _activationEntity;
            }
            set
            {
                // Assigning the same reference does nothing and raises no notification. Otherwise
                // the handler moves from the old entity to the new one, so only the current entity
                // reaches OnActivityChanged.
                if (value != this._activationEntity)
                {
                    if (_activationEntity != null)
                    {
                        _activationEntity.PropertyChanged -= OnActivityChanged;
                    }

                    _activationEntity = value;

                    if (_activationEntity != null)
                    {
                        _activationEntity.PropertyChanged += OnActivityChanged;
                    }

                    RaisePropertyChangedEvent("MyActivationEntity");
                }
            }
        }

        private void OnActivityChanged(Object sender, PropertyChangedEventArgs e)
        {
        }

        public String LogoTitle
        {
            get
            {                
                string value = string.Empty;

                // Computed on each read; a setup with no case here gives an empty title.
                switch (GlobalVariables.SetupToLoad)
                {
                    case CurrentSetupName.PC_Keeper:
                        value = "} 4 Steps for Enhanced Speed and Performance";
                        break;

                    case CurrentSetupName.PC_Keeper_Pro:
                        value = "} 4 Steps for Enhanced Speed and Performance";
                        break;

                    case CurrentSetupName.AntiVirus:
                        value = "} 4 Steps to Get the Best Online Security";
                        break;

                    case CurrentSetupName.AVG_TechGenieAbsolute:
                        value = "} 4 Steps to get your 3 PC Wishes";
                        break;

                    case CurrentSetupName.AVG_TotalSecurity:
                        value = "} 4 Steps to Get Free From Fear";
                        break;

                    case CurrentSetupName.AVG_InternetSecurity:
                        value = "} 4 Steps to Get Protection from online Threats";
                        break;

                    case CurrentSetupName.TG_Silver:
                        value = "} 4 Steps to get your 3 PC Wishes";
                        break;
                }

                return value;
            }
        }

        public UserControl CurrentView
        {
            get
            {
                return _CurrentView;
            }

            set
            {
                // Notifies on every assignment, even of the same view, so each view switch
                // refreshes the bound content.
                _CurrentView = value;
                RaisePropertyChangedEvent("CurrentView");
            }
        }

        public string MainWindowBackgroundImage
        {
            get
            {
                return mainWindowBackgroundImage;
            }
            set
            {
                mainWindowBackgroundImage = value;
                RaisePropertyChangedEvent("MainWindowBackgroundImage");
            }
        }

        public string ActvationText
        {
            get
            {
                string value = string.Empty;

                // Free setups ask only for an email address, while paid ones state the one-year
                // term; a setup with no case gives an empty string.
                switch (GlobalVariables.SetupToLoad)
                {
                    case CurrentSetupName.PC_Keeper:
                        value = "We provide Free PC Optimizer for as long as you want it. All we need is your email address for registration.";
                        break;

                    case CurrentSetupName.PC_Keeper_Pro:
                        value = "PC Optimizer Pro is valid for a period of 1 Year from installation.  Please register in order to complete installation.";
                        break;
                    case CurrentSetupName.AntiVirus:
                        value = "We provide Free Antivirus as long as you want it. All we need is your email address for registration.";
                        break;

                    case CurrentSetupName.AVG_TechGenieAbsolute:
                        value = "TechGenie Absolute is valid for a period of 1 Year from installation. Please register in order to complete installation.";
                        break;

                    case CurrentSetupName.AVG_TotalSecurity:
                        value = "Total Security is valid for a period of 1 Year from installation. Please register in order to complete installation.";
                        break;

                    case CurrentSetupName.AVG_InternetSecurity:
                        value = "Internet Security is valid for a period of 1 Year from installation. Please register in order to complete installation.";
                        break;

                    case CurrentSetupName.TG_Silver:
                        value = "TechGenie Silver is valid for a period of 1 Year from installation. Please register in order to complete installation.";
                        break;
                }

                return value;
            }

        }
        
        #endregion

        #region Commands

        public ICommand NextTermsAndConditionClick
        {
            get
            {
                // A new command object is built on every read of this property, unlike
                // RegisterActivationClick, which is created once in the constructor.
                return new DelegateCommand(btnNextTermsAndConditionClick);
            }
        }

        public ICommand SkipActivationClick
        {
            get
            {
                return new DelegateCommand(btnSkipActivationClick);
            }
        }

        public DelegateCommand<Object> RegisterActivationClick { get; set; }
        # endregion

        #region Private Methods
        bool OnCanAdd(Object arg)
        {
            // False until an activation entity has been assigned and that entity reports itself
            // valid.
            return MyActivationEntity != null && MyActivationEntity.IsValid();
        }

        void bgSupportDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Waits two seconds, then runs the same download as the constructor; any exception
                // escaping it switches to the error view, sets the error flag and logs.
                System.Threading.Thread.Sleep(2000);

                DownloadFile();
            }
            catch (Exception exc)
            {
                // The view change is queued to the dispatcher because this runs on a worker thread
                // while CurrentView is bound to the UI.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Current.CurrentView = new InstallationError();
                }));

                GlobalVariables.IsErrorOccured = true;
                HandleException.HandleExceptionLog(Guid.NewGuid(), String.Empty, LoggingType.Debug, "TGInstaller", "MainView", exc);
            }
        }
        public void DownloadFile()
        {
            try
            {
                // A new downloader is built on each call, and handlers are attached before Start
                // so no outcome event is missed. It fetches one file, the setup URL, into
                // GlobalVariables.setUpFolderLocation.
                FileDownloader downloader = new FileDownloader();
                downloader.Completed += new EventHandler(downloader_Completed);
                downloader.FileDownloadSucceeded += new EventHandler(downloader_FileDownloadSucceeded);
                downloader.FileDownloadFailed += new selriTec.TechGenie.Retail.MelneVo.Setup.Bll.FileDownloader.FailEventHandler(downloader_FileDownloadFailed);
                downloader.LocalDirectory = GlobalVariables.setUpFolderLocation;
                downloader.Files.Clear();
                downloader.Files.Add(new selriTec.TechGenie.Retail.MelneVo.Setup.Bll.FileDownloader.FileInfo(SetupUrl));
                downloader.Start();
            }
            catch (Exception exc)
            {
                // A failure while configuring or starting the download takes the same path as a
                // failed download: error view, flag set and exception logged.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Current.CurrentView = new InstallationError();
                }));

                GlobalVariables.IsErrorOccured = true;
                HandleException.HandleExceptionLog(Guid.NewGuid(), String.Empty, LoggingType.Debug, "TGInstaller", "MainView", exc);
            }
        }
        private void downloader_FileDownloadSucceeded(object sender, EventArgs e)
        {
            // The success and failure events only record the outcome in the shared flag;
            // downloader_Completed acts on it.
            GlobalVariables.IsErrorOccured = false;
        }
        private void downloader_FileDownloadFailed(object sender, Exception ex)
        {
            GlobalVariables.IsErrorOccured = true;
        }
        private void downloader_Completed(object sender, EventArgs e)
        {
            try
            {
                // Proceeds only when no failure was flagged and the file at setUpFilePath exists.
                // For example, a reported success with no file on disk still leads to the error
                // view.
                if (!GlobalVariables.IsErrorOccured && File.Exists(GlobalVariables.setUpFilePath))
                {
                    // The step counter is set directly, while the view change is queued to the
                    // dispatcher because this handler may run off the UI thread.
                    InstallationProgressViewModel.Current.CurrentStep = (int)InstallationStep.TermsAndCondition;
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Current.CurrentView = new UserControls.TermsAndCondition();
                    }));
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Current.CurrentView = new InstallationError();
                    }));

                    // The flag is set explicitly because this branch is also reached when the flag
                    // was clear but the file is missing.
                    GlobalVariables.IsErrorOccured = true;

                    HandleException.HandleExceptionLog(Guid.NewGuid(), String.Empty, LoggingType.Debug, "TGInstaller", "MainView", new Exception("Error in downloading setup"));
                }
            }
            catch (Exception exc)
            {

                // Any exception while checking or switching views ends in the same error view,
                // flag and log entry as a failed download.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Current.CurrentView = new InstallationError();
                }));

                GlobalVariables.IsErrorOccured = true;
                HandleException.HandleExceptionLog(Guid.NewGuid(), String.Empty, LoggingType.Debug, "TGInstaller", "MainView", exc);
            }
        }
        private void bgSupportDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        public void btnNextTermsAndConditionClick()
        {
            // Advances the step before switching views. A setup with no case below leaves the
            // terms view showing even though the step has already advanced.
            InstallationProgressViewModel.Current.CurrentStep = (int)InstallationStep.CompleteActivation;

            switch (GlobalVariables.SetupToLoad)
            {
                case CurrentSetupName.PC_Keeper:
                    Current.CurrentView = new UserControls.MelneVoView();
                    break;

                case CurrentSetupName.PC_Keeper_Pro:
                    Current.CurrentView = new TechGenieSetup.UserControls.PCOptimizerPro.PCOptimizerProView();
                    break;

                case CurrentSetupName.AVG_TechGenieAbsolute:
                    Current.CurrentView = new UserControls.Absolute.AbsoluteView();
                    break;

                case CurrentSetupName.AntiVirus:
                    Current.CurrentView = new UserControls.AntiVirus.AntiVirusView();
                    break;

                case CurrentSetupName.AVG_TotalSecurity:
                    Current.CurrentView = new UserControls.TotalSecurity.TotalSecurityView();
                    break;

                case CurrentSetupName.AVG_InternetSecurity:
                    Current.CurrentView = new UserControls.InternetSecurity.InternetSecurityView();
                    break;

                case CurrentSetupName.TG_Silver:
                    Current.CurrentView = new TechGenieSetup.UserControls.TGSilver.TGSilverView();
                    break;
            }
        }
        void btnRegisterActivationClick(Object arg)
        {
            // Sends the user's name and email, each escaped for the query string with null treated
            // as empty, plus UserID and AccID appended as they are. It relies on
            // MyActivationEntity being set, which OnCanAdd checks; a null entity here would throw
            // before anything is sent. The result of HttpGet is not examined.
            WebUtil.HttpGet(RegistrationUrl + "UpdateUserBasicDetail?UserID=" + GlobalVariables.UserID + "&FName=" + Uri.EscapeDataString(MyActivationEntity.UserName ?? String.Empty) + "&Email=" + Uri.EscapeDataString(MyActivationEntity.Email ?? String.Empty) + "&AccID=" + GlobalVariables.AccountID);

            // Registration always moves to the completion view, whatever the request returned.
            InstallationProgressViewModel.Current.CurrentStep = (int)InstallationStep.InstallationComplete;
            Current.CurrentView = new UserControls.InstallationSuccess();
        }
        void btnSkipActivationClick()
        {
            // Reaches the same end state as registering, without sending any user details.
            InstallationProgressViewModel.Current.CurrentStep = (int)InstallationStep.InstallationComplete;
            Current.CurrentView = new UserControls.InstallationSuccess();
        }
        #endregion
    }
}
