/*
 * Registers a user or checks an existing access code against a remote registration service, then
 * downloads and silently runs a setup executable. Button commands open modal dialogs
 * (RegisterUserPopup, then AccessCodePopUp). When the access-code dialog is accepted, a
 * BackgroundWorker runs InstallSupportDoc, which fetches the setup file if it is absent, launches
 * it with the access code, writes credentials and shuts the application down. Service calls run on
 * BackgroundWorkers and pass results through bindable properties and the shared GlobalVariables
 * fields UserID, AccessCode, AccountID and IsErrorOccured. RegistrationUrl, iMantraProdID,
 * SetupUrl and ServiceBaseURL are assigned only in btnInstallProductsClick, so that command has to
 * run before any service call or install.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using selriTec.TechGenie.Retail.MelneVo.Setup.UserControls;
using selriTec.TechGenie.Retail.Setup.Bll;
using selriTec.TechGenie.Retail.Setup.Logging;
using selriTec.TechGenie.Retail.Setup.Utility;
using selriTec.TechGenie.Retail.Setup.Utility.BaseClasses;
using selriTec.TechGenie.Retail.Setup.Utility.Command;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.ViewModels
{
    /// <summary>
    /// Every settable property calls ViewModelBase.RaisePropertyChangedEvent with its own name, so
    /// bound controls refresh when it changes.
    /// </summary>
    public class MelneVoViewModel : ViewModelBase
    {
        #region Variables
        /// <summary>
        /// A new worker is created on each validate click, and this field keeps only the latest
        /// one.
        /// </summary>
        BackgroundWorker bgValidate;
        BackgroundWorker bgRegister;
        UserViewModel _userViewModel;
        private string _accessCode = string.Empty;
        /// <summary>
        /// A static initializer reads GlobalVariables.setUpFilePath once, when the type is first
        /// used, so later changes to that global are not seen here.
        /// </summary>
        static string setUpfileName = GlobalVariables.setUpFilePath;
        /// <summary>
        /// These four values are only written into the success log messages.
        /// </summary>
        static string SubscriptionCode = string.Empty;
        static string iMantraAccID = string.Empty;
        static string iMantraSubID = string.Empty;
        static string status = string.Empty;

        string _errorMessage = string.Empty;
        Visibility _progressVisibility = Visibility.Hidden;
        bool _isValidateButtonEnabled = true;
        /// <summary>
        /// Starts hidden; bgValidate_DoWork shows it only for an accepted, unlocked access code.
        /// </summary>
        Visibility _isActivateGroupBoxVisible = Visibility.Hidden;

        /// <summary>
        /// Filled from encoded app settings in btnInstallProductsClick and shared by all instances
        /// because they are static.
        /// </summary>
        static string Vender = string.Empty;
        static string SetupUrl = string.Empty;
        static string iMantraProdID = string.Empty;
        static string RegistrationUrl = string.Empty;
        static string ServiceBaseURL = string.Empty;
        /// <summary>
        /// Static dialog references let other handlers close the dialog that is open:
        /// bgValidate_DoWork closes this one on error, and RegistrationSuccessOKClick closes the
        /// registration one.
        /// </summary>
        static AccessCodePopUp AccessCodePopUp = null;
        static RegisterUserPopup registerUserPopUp = null;
        /// <summary>
        /// ShowProgress always sets both button flags together, to the opposite of the in-progress
        /// state.
        /// </summary>
        Boolean registerButtonEnabld = true;
        Boolean alreadyHasAccessCode = true;
        #endregion Variables

        #region ICommands
        /// <summary>
        /// Each read of a command property builds a new DelegateCommand around the matching
        /// handler.
        /// </summary>
        public ICommand ActivateClick { get { return new DelegateCommand(btnActivateClick); } }
        public ICommand ValidateClick { get { return new DelegateCommand(btnValidateClick); } }
        public ICommand CompareProductsClick { get { return new DelegateCommand(btnCompareProductsClick); } }

        public ICommand InstallProductsClick { get { return new DelegateCommand(btnInstallProductsClick); } }
        public ICommand SubmitUserInfo { get { return new DelegateCommand(RegisterUser); } }
        public ICommand btnRegistrationSuccessOKClick { get { return new DelegateCommand(RegistrationSuccessOKClick); } }
        #endregion ICommands

        #region Constructor
        public MelneVoViewModel()
        {
            // Starts with an empty user; a successful validation replaces it with one filled from
            // the service reply.
            CurrentUserViewModel = new UserViewModel();
        }
        #endregion

        #region Properties
        /// <summary>
        /// bgValidate_DoWork reads this bound value on the worker thread.
        /// </summary>
        public string AccessCode
        {
            get { return _accessCode; }
            set
            {
                _accessCode = value;
                RaisePropertyChangedEvent("AccessCode");
            }
        }
        public Visibility ProgressVisibility
        {
            get { return _progressVisibility; }
            set
            {
                _progressVisibility = value;
                RaisePropertyChangedEvent("ProgressVisibility");
            }
        }
        public Boolean IsValidateButtonEnabled
        {
            get { return _isValidateButtonEnabled; }
            set
            {
                _isValidateButtonEnabled = value;
                RaisePropertyChangedEvent("IsValidateButtonEnabled");
            }
        }
        public Visibility IsActivateGroupBoxVisible
        {
            get { return _isActivateGroupBoxVisible; }
            set
            {
                _isActivateGroupBoxVisible = value;
                RaisePropertyChangedEvent("IsActivateGroupBoxVisible");
            }

        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                RaisePropertyChangedEvent("ErrorMessage");
            }
        }
        public UserViewModel CurrentUserViewModel
        {
            get { return _userViewModel; }
            set
            {
                _userViewModel = value;
                RaisePropertyChangedEvent("CurrentUserViewModel");
            }
        }
        /// <summary>
        /// Computed on each read with no change notification. For example, TrialDays 0 gives
        /// Collapsed and any other value gives Visible.
        /// </summary>
        public Visibility TrialLabelVisibility
        {
            get
            {
                Visibility visibility = Visibility.Collapsed;
                if (GlobalVariables.TrialDays != 0)
                    visibility = Visibility.Visible;
                return visibility;
            }
        }

        /// <summary>
        /// For example, TrialDays 30 gives "30 Days Trial".
        /// </summary>
        public String TrialLabelText
        {
            get
            {

                return GlobalVariables.TrialDays.ToString() + " Days Trial";
            }
        }

        public Boolean RegisterButtonEnabled
        {
            get { return registerButtonEnabld; }
            set
            {
                registerButtonEnabld = value;
                RaisePropertyChangedEvent("RegisterButtonEnabled");
            }
        }
        public Boolean AlreadyhasAccessCodeButtonEnabled
        {
            get { return alreadyHasAccessCode; }
            set
            {
                alreadyHasAccessCode = value;
                RaisePropertyChangedEvent("AlreadyhasAccessCodeButtonEnabled");
            }
        }
        #endregion Properties

        #region Button Click Events
        /// <summary>
        /// Blocks until the comparison window is closed.
        /// </summary>
        public void btnCompareProductsClick()
        {
            Comparision productComparision = new Comparision();
            productComparision.ShowDialog();
        }
        /// <summary>
        /// Loads service settings, then chooses the dialog sequence. Any exception switches the
        /// view to InstallationError and sets the global error flag.
        /// </summary>
        public void btnInstallProductsClick()
        {
            try
            {
                // The settings key is CryptoHelper.EncryptBase64 of the setting name, and the
                // stored value is passed through CryptoHelper.DecryptBase64.
                Vender = CryptoHelper.DecryptBase64(System.Configuration.ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("Vender")]);
                SetupUrl = CryptoHelper.DecryptBase64(System.Configuration.ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("SetupDownLoadUrl")]);
                iMantraProdID = CryptoHelper.DecryptBase64(System.Configuration.ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("ProductID")]);
                RegistrationUrl = CryptoHelper.DecryptBase64(System.Configuration.ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("RegistrationUrl")]);
                ServiceBaseURL = CryptoHelper.DecryptBase64(System.Configuration.ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("ServiceBaseURL")]);

                // PC_Keeper, AntiVirus or a positive TrialDays go through registration first. The
                // access-code dialog follows only when the registration dialog returns true, which
                // RegistrationSuccessOKClick sets.
                if (GlobalVariables.SetupToLoad == CurrentSetupName.PC_Keeper || GlobalVariables.SetupToLoad == CurrentSetupName.AntiVirus || GlobalVariables.TrialDays > 0)
                {
                    // Clears any progress indicator and enables both buttons before the
                    // registration dialog opens.
                    ShowProgress(false);
                    registerUserPopUp = new RegisterUserPopup();
                    if (registerUserPopUp.ShowDialog() == true)
                    {
                        ShowAccessCodePopup();
                    }
                }
                else
                {
                    ShowAccessCodePopup();
                }
            }
            catch (Exception ex)
            {
                // The view change is queued on the dispatcher. The error flag set after it makes
                // the RunWorkerCompleted handlers skip their success views.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                            {
                                                MainViewModel.Current.CurrentView = new InstallationError();
                                            }));
                GlobalVariables.IsErrorOccured = true;
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                               LoggingType.ErrorLog,
                               "TGInstaller", "MelneVoViewModel", ex);
            }
        }

        /// <summary>
        /// Reopens the access-code dialog, and any exception from it is ignored.
        /// </summary>
        private void RegisterWindowClosed(object sender, EventArgs e)
        {
            try
            {

                ShowAccessCodePopup();
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Installs with the access code that validation or registration stored in GlobalVariables.
        /// </summary>
        void BgInstallPaid_DoWork(object sender, DoWorkEventArgs e)
        {
            InstallSupportDoc(GlobalVariables.AccessCode);
        }

        /// <summary>
        /// Runs on the UI thread after the install worker. It does nothing if an error was flagged.
        /// PC_Keeper and AntiVirus get the InstallationSuccess view, and every other setup gets
        /// Activation.
        /// </summary>
        private void BgInstallPaid_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!GlobalVariables.IsErrorOccured)
            {
                if (GlobalVariables.SetupToLoad == CurrentSetupName.PC_Keeper || GlobalVariables.SetupToLoad == CurrentSetupName.AntiVirus)
                {
                    InstallationProgressViewModel.Current.CurrentStep = (int)InstallationStep.InstallationComplete;
                    MainViewModel.Current.CurrentView = new InstallationSuccess();

                }
                else
                {
                    InstallationProgressViewModel.Current.CurrentStep = (int)InstallationStep.InstallationComplete;
                    MainViewModel.Current.CurrentView = new Activation();
                  
                }
            }
        }


        /// <summary>
        /// Requests a new user from the RegisterUser endpoint and installs with the returned access
        /// code. Every failure, including a missing code, ends in the catch that shows
        /// InstallationError.
        /// </summary>
        void bgInstallModule_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                string Result = WebUtil.HttpGet(RegistrationUrl + "RegisterUser?iMantraProductID=" + iMantraProdID + "&SOA=" + Vender);

                XmlDocument xmlInfo = new XmlDocument();
                xmlInfo.LoadXml(Result);

                if (xmlInfo != null)
                {
                    // The children of Results are read by position: first UserID, second
                    // AccessCode, third AccountID. A reply with one or two children ends in an
                    // exception that the catch handles.
                    XmlNode detailsNode = xmlInfo.SelectSingleNode("Results");
                    if (detailsNode.ChildNodes.Count > 0)
                    {
                        GlobalVariables.UserID = detailsNode.ChildNodes[0].InnerText;
                        GlobalVariables.AccessCode = detailsNode.ChildNodes[1].InnerText;
                        GlobalVariables.AccountID = detailsNode.ChildNodes[2].InnerText;
                    }
                }

                // The log entry records success with the access code masked.
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                               LoggingType.InformationLog,
                               "TGService", "GenerateAccessCode : Success " + " ;" +
                                "SubscriptionCode = " + SubscriptionCode + ";" +
                                "AccessCode=[hidden]; " +
                                "status= " + status +
                                ";iMantraAccID=" + iMantraAccID +
                                ";iMantraSubID=" + iMantraSubID);

                // An empty access code is turned into an exception so that it takes the same error
                // path as a failed call.
                if (!string.IsNullOrEmpty(GlobalVariables.AccessCode))
                {
                    InstallSupportDoc(GlobalVariables.AccessCode);
                }
                else
                {
                    throw new Exception("Access code is null. Please contact to administrator");
                }
            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    MainViewModel.Current.CurrentView = new InstallationError();
                }));
                GlobalVariables.IsErrorOccured = true;
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                               LoggingType.ErrorLog,
                               "TGInstaller", "MelneVoViewModel", ex);
            }
        }

        /// <summary>
        /// Unlike BgInstallPaid_RunWorkerCompleted, both branches here show InstallationSuccess.
        /// </summary>
        private void bgInstallModule_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!GlobalVariables.IsErrorOccured)
            {
                if (GlobalVariables.SetupToLoad == CurrentSetupName.PC_Keeper || GlobalVariables.SetupToLoad == CurrentSetupName.AntiVirus)
                {
                    InstallationProgressViewModel.Current.CurrentStep = (int)InstallationStep.InstallationComplete;
                    MainViewModel.Current.CurrentView = new InstallationSuccess();

                }
                else
                {
                    InstallationProgressViewModel.Current.CurrentStep = (int)InstallationStep.InstallationComplete;
                    MainViewModel.Current.CurrentView = new InstallationSuccess();
                  
                }
            }
        }

        /// <summary>
        /// <Description>InstallSupportDoc method performs the downloading and installtion of support doc</Description>
        /// </summary> 
        private void InstallSupportDoc(string accessCode)
        {
            try
            {
                // Runs on a BackgroundWorker thread, so these fixed sleeps block only the worker
                // and not the UI.
                System.Threading.Thread.Sleep(2000);

                Process setup = new Process();

                // Downloads only when no file exists at setUpfileName, so an existing file is
                // reused as it is. DownloadFile is synchronous, and the loop then polls every five
                // seconds until the file appears.
                if (!File.Exists(setUpfileName))
                {
                    WebClient wc = new WebClient();
                    wc.DownloadFile(new Uri(SetupUrl), setUpfileName);
                    while (!File.Exists(setUpfileName))
                    {
                        System.Threading.Thread.Sleep(5000);
                    }
                }
                // Counts retries. The first attempt plus three retries gives four runs at most,
                // five seconds apart. If the fourth fails (i already 3), the exception is rethrown
                // to the outer catch.
                int i = 0;
                
                while (true)
                {
                    try
                    {
                        setup = new Process();
                        setup.StartInfo.FileName = setUpfileName;
                        setup.StartInfo.CreateNoWindow = true;
                        setup.StartInfo.UseShellExecute = false;
                        // The access code is appended to the /D= path argument passed to the setup
                        // program.
                        setup.StartInfo.Arguments = string.Format("/D=C:\\SILENT\\" + accessCode);
                        setup.Start();
                        // Blocks until the setup process ends. Any exit code counts as success and
                        // leaves the loop.
                        setup.WaitForExit();
                        setup.Close();
                        break;
                    }
                    catch (Exception)
                    {
                        HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                               LoggingType.InformationLog,
                               "TGService", "Install Support Dock : fail");
                        
                        try
                        {
                            // Kills a setup process that is still running before the next retry.
                            // Errors here, such as from a process that never started, are ignored.
                            if (!object.Equals(setup, null) && !setup.HasExited)
                            {
                                setup.Kill();
                            }
                        }
                        catch (Exception) { }

                        if (i < 3)
                        {
                            i = i + 1;
                            System.Threading.Thread.Sleep(5000);
                            continue;
                        }
                        else
                        {
                            throw;
                        }
                    }                    
                }

                // If CommonHelper.IsTechGenieInstalled reports false after the first run, the
                // setup runs once more with the same arguments. This run has no retry, so its
                // failure goes to the outer catch.
                bool isPrevTGInstalled = CommonHelper.IsTechGenieInstalled();

                if (!isPrevTGInstalled)
                {                
                   System.Threading.Thread.Sleep(2000);
                   setup = new Process();
                   setup.StartInfo.FileName = setUpfileName;
                   setup.StartInfo.CreateNoWindow = true;
                   setup.StartInfo.UseShellExecute = false;
                   setup.StartInfo.Arguments = string.Format("/D=C:\\SILENT\\" + accessCode);
                   setup.Start();
                   setup.WaitForExit();
                   setup.Close();
                }


                // Write credentials

                AppInfra.CreateUserCredentialXMLRetail(GlobalVariables.UserID, GlobalVariables.AccessCode, ServiceBaseURL, "true", GlobalVariables.UserFirstName);
                
                // Credentials have already been written at this point. The status text is set from
                // the worker thread, and then the worker waits six seconds before queuing
                // shutdown.
                MainViewModel.Current.InstallationProgressText = "Please wait while the download begins...";
                System.Threading.Thread.Sleep(6000);

                // Shutdown is queued on the dispatcher because the application object belongs to
                // the UI thread.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                                                            {
                                                                                Application.Current.Shutdown();
                                                                            }));
            }
            catch (Exception ex)
            {
                // Any failure in download, launch or credential writing shows InstallationError
                // and sets the global error flag.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    MainViewModel.Current.CurrentView = new InstallationError();
                }));
                GlobalVariables.IsErrorOccured = true;
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                               LoggingType.ErrorLog,
                               "TGInstaller", "MelneVoViewModel", ex);
            }
        }
        /// <summary>
        /// Clears the old error, disables the button so the user cannot start a second validation,
        /// hides the activation group and shows progress, then starts the worker.
        /// bgValidate_RunWorkerCompleted undoes the button and progress changes.
        /// </summary>
        public void btnValidateClick()
        {
            ErrorMessage = string.Empty;
            IsValidateButtonEnabled = false;
            IsActivateGroupBoxVisible = Visibility.Hidden;
            ProgressVisibility = System.Windows.Visibility.Visible;
            bgValidate = new BackgroundWorker();
            bgValidate.DoWork += new DoWorkEventHandler(bgValidate_DoWork);
            bgValidate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgValidate_RunWorkerCompleted);
            bgValidate.RunWorkerAsync();
        }

        void bgValidate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                // A blank code sets a message and returns early; the completed handler still
                // re-enables the button.
                if (String.IsNullOrEmpty(AccessCode))
                {
                    ErrorMessage = "Access Code cannot be left blank. Please enter an Access Code.";
                    return;
                }
                // Only the access code is URL-escaped; the product ID is appended as it is.
                string Result = WebUtil.HttpGet(RegistrationUrl + "RegisterUserWithAccessCode?AccessCode=" + Uri.EscapeDataString(AccessCode) + "&ProductID=" + iMantraProdID);
                XmlDocument xmlInfo = new XmlDocument();
                xmlInfo.LoadXml(Result);

                if (xmlInfo != null)
                {
                    XmlNode detailsNode = xmlInfo.SelectSingleNode("Results");
                    // A Results element with no children gets the server-issue message.
                    if (detailsNode.HasChildNodes)
                    {
                        string statusCode = detailsNode["StatusCode"].InnerText.ToString();
                        // Only status "E000" counts as a match; any other status gets the
                        // invalid-code message.
                        if (statusCode == "E000")
                        {
                            string lockStatus = detailsNode["LockStatus"].InnerText.ToString();
                            // The comparison is exact and case-sensitive, so any LockStatus other
                            // than "False" is treated as locked.
                            if (lockStatus == "False")
                            {
                                IsActivateGroupBoxVisible = Visibility.Visible;
                                // A new UserViewModel is assigned so that the binding gets a
                                // single change notification for the whole filled object.
                                CurrentUserViewModel = new UserViewModel();
                                CurrentUserViewModel.Salutation = detailsNode["Salutation"].InnerText.ToString();
                                CurrentUserViewModel.UserFirstName = detailsNode["FName"].InnerText.ToString();
                                CurrentUserViewModel.UserLastName = detailsNode["LName"].InnerText.ToString();
                                CurrentUserViewModel.UserEmail = detailsNode["Email"].InnerText.ToString();
                                string phoneNumber = detailsNode["PhoneNo"].InnerText.ToString();
                                // Splits the first ten characters 3-3-4; for example "1234567890"
                                // gives "123", "456" and "7890". Characters past ten are ignored,
                                // and a shorter number leaves all three parts unset.
                                if (phoneNumber.Length >= 10)
                                {
                                    CurrentUserViewModel.UserPH1 = phoneNumber.Substring(0, 3);
                                    CurrentUserViewModel.UserPH2 = phoneNumber.Substring(3, 3);
                                    CurrentUserViewModel.UserPH3 = phoneNumber.Substring(6, 4);
                                }
                                // BgInstallPaid_DoWork later reads these globals, so they are set
                                // only when the code is accepted and unlocked.
                                GlobalVariables.UserID = detailsNode["UserID"].InnerText.ToString();
                                GlobalVariables.AccessCode = AccessCode;
                                GlobalVariables.AccountID = detailsNode["AccID"].InnerText.ToString();
                              
                            }
                            else
                            {
                                ErrorMessage = "The entered access code is locked, please contact to administrator.";
                            }

                        }
                        else
                        {
                            ErrorMessage = "You have entered an invalid Access Code. Please re-enter a valid Access Code.";
                        }
                    }
                    else
                    {
                        ErrorMessage = "OOPS! there is some issue with server please try again later.";
                    }
                }
                else
                {
                    ErrorMessage = "OOPS! there is some issue with server please try again later.";
                }
            }
            catch (Exception ex)
            {
                // Queues the error view and closes the access-code dialog if one was opened.
                Application.Current.Dispatcher.BeginInvoke(new Action(()=>
                    {
                MainViewModel.Current.CurrentView = new InstallationError();
                if (!object.Equals(AccessCodePopUp, null))
                    AccessCodePopUp.Close();
                    }));
                GlobalVariables.IsErrorOccured = true;
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                               LoggingType.ErrorLog,
                               "TGInstaller", "MelneVoViewModel", ex);
            }
        }
        /// <summary>
        /// Runs after every validation outcome and restores the button and progress state.
        /// </summary>
        void bgValidate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsValidateButtonEnabled = true;
            ProgressVisibility = System.Windows.Visibility.Hidden;
        }
        public void btnActivateClick()
        {
        }

        /// <summary>
        /// Starts StartRegistering on a worker with no completed handler, so StartRegistering
        /// itself resets progress on every path. This catch covers only failures while starting the
        /// worker.
        /// </summary>
        public void RegisterUser()
        {
            ErrorMessage = string.Empty;
            try
            {
                ShowProgress(true);
                bgRegister = new BackgroundWorker();
                bgRegister.DoWork += new DoWorkEventHandler(StartRegistering);
                bgRegister.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ShowProgress(false);
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                           LoggingType.ErrorLog, "RegisterUser",
                           "MelneVoViewModel", ex);
                ErrorMessage = "The User registration is failed.";

            }
        }
        /// <summary>
        /// Setting DialogResult to true makes the ShowDialog call in btnInstallProductsClick return
        /// true, so the access-code dialog opens next. After that, an end marker is always logged
        /// at error level.
        /// </summary>
        public void RegistrationSuccessOKClick()
        {
            try
            {
                if (!object.Equals(registerUserPopUp, null))
                {
                    registerUserPopUp.DialogResult = true;
                    registerUserPopUp.Close();
                }
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                           LoggingType.ErrorLog, "RegisterUser",
                           "MelneVoViewModel", ex);
                ErrorMessage = "The User registration is failed.";

            }
            HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                           LoggingType.ErrorLog, "RegisterUser",
                           "MelneVoViewModel", new Exception("The User registration process ended"));

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// true shows progress and disables both buttons. false collapses progress (Collapsed, not
        /// Hidden) and enables them.
        /// </summary>
        private void ShowProgress(bool inProgress)
        {
            ProgressVisibility = inProgress ? Visibility.Visible : Visibility.Collapsed;
            AlreadyhasAccessCodeButtonEnabled = !inProgress;
            RegisterButtonEnabled = !inProgress;
        }
        /// <summary>
        /// Validates the form, calls RegisterUserForTrial, and on success stores the returned IDs
        /// and switches the registration grid to its success grid. Every failure path sets
        /// ErrorMessage and calls ShowProgress(false).
        /// </summary>
        private void StartRegistering(Object sender, DoWorkEventArgs e)
        {
            string Result = string.Empty;
            try
            {
                // An empty string means the input passed validation; any other value is the
                // message to show.
                var isValid = ValidateUserInfo();
                if (string.IsNullOrEmpty(isValid))
                {
                    Vender = CryptoHelper.DecryptBase64(System.Configuration.ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("Vender")]);
                    // Blank first and last names are sent as the placeholders "ChangeMEF" and
                    // "ChangeMEL", and a blank phone is sent as an empty value. Name, email and
                    // phone are escaped; the product ID and Vender are not.
                    string registerApi = string.Format("RegisterUserForTrial?iMantraProductID={0}&FName={1}&LName={2}&Email={3}&PhoneNo={4}&SOA={5}",
                                                      iMantraProdID,
                                                      Uri.EscapeDataString(string.IsNullOrEmpty(CurrentUserViewModel.UserFirstName) ? "ChangeMEF" : CurrentUserViewModel.UserFirstName),
                                                      Uri.EscapeDataString(string.IsNullOrEmpty(CurrentUserViewModel.UserLastName) ? "ChangeMEL" : CurrentUserViewModel.UserLastName),
                                                      Uri.EscapeDataString(CurrentUserViewModel.UserEmail),
                                                      Uri.EscapeDataString(string.IsNullOrEmpty(CurrentUserViewModel.UserPhoneNumber) ? "" : CurrentUserViewModel.UserPhoneNumber),
                                                      Vender);
                    Result = WebUtil.HttpGet(RegistrationUrl + registerApi);
                    // An empty reply is treated as a failed service call.
                    if (string.IsNullOrEmpty(Result))
                    {
                        HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                        LoggingType.ErrorLog, "StartRegistering :Service call",
                        "MelneVoViewModel", new Exception("The invocation of the service was failed."));
                        ErrorMessage = "The User registration process has failed.";
                        ShowProgress(false);
                    }
                    else
                    {
                        XmlDocument xmlInfo = new XmlDocument();
                        try
                        {
                            // A parse failure is logged and leaves xmlInfo null, which leads to
                            // the parse-failed branch below instead of the outer catch.
                            xmlInfo.LoadXml(Result);
                        }
                        catch (Exception ex)
                        {
                            HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                                LoggingType.ErrorLog, "StartRegistering :XML Loading",
                                "MelneVoViewModel", ex);
                            xmlInfo = null;
                        }


                        if (xmlInfo != null)
                        {
                            XmlNode detailsNode = xmlInfo.SelectSingleNode("Results");
                            // Unlike bgInstallModule_DoWork, the children are read by element name
                            // here. A missing element throws and is handled by the outer catch.
                            if (detailsNode.ChildNodes.Count > 0)
                            {
                                GlobalVariables.UserID = detailsNode["UserID"].InnerText.ToString();
                                GlobalVariables.AccessCode = detailsNode["AccessCode"].InnerText.ToString();
                                GlobalVariables.AccountID = detailsNode["AccID"].InnerText.ToString();

                                if (!string.IsNullOrEmpty(GlobalVariables.AccessCode))
                                {

                                    // UI changes are queued on the dispatcher because this runs on
                                    // the worker thread. The success grid then waits for the OK
                                    // command, RegistrationSuccessOKClick.
                                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                              {
                                                  HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                               LoggingType.InformationLog,
                               "StartRegistering", "GenerateAccessCode : Success " + " ;" +
                                "SubscriptionCode = " + SubscriptionCode + ";" +
                                "AccessCode=[hidden]; " +
                                "status= " + status +
                                ";iMantraAccID=" + iMantraAccID +
                                ";iMantraSubID=" + iMantraSubID);
                                                  ShowProgress(false);
                                                  CurrentUserViewModel.GridRegistrationVisibility = System.Windows.Visibility.Collapsed;
                                                  CurrentUserViewModel.GridRegistrationSucccessVisibility = System.Windows.Visibility.Visible;
                                              }));
                                }
                                else
                                {
                                    HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                                       LoggingType.ErrorLog, "StartRegistering:Service Call",
                                       "MelneVoViewModel", new Exception("The invocation of the service was successful,but the service did not return the required access code."));
                                    ErrorMessage = "The User registration process has failed";
                                    ShowProgress(false);
                                }
                            }
                            else
                            {
                                ErrorMessage = "The User registration process has failed.";
                                ShowProgress(false);
                            }
                        }
                        else
                        {
                            HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                                           LoggingType.ErrorLog, "StartRegistering:Service Call",
                                           "MelneVoViewModel", new Exception("The invocation of the service was successful,but the xml parsing failed."));
                            ErrorMessage = "The User registration process has failed.";
                            ShowProgress(false);
                        }
                    }
                }
                else
                {
                    // Shows the validation message and logs that validation failed.
                    ShowProgress(false);
                    ErrorMessage = isValid;
                    HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                                                       LoggingType.ErrorLog, "RegisterUser",
                                                       "MelneVoViewModel", new Exception("The validation process failed."));

                }
            }
            catch (Exception ex)
            {
                // Any other exception, including a missing Results element or child, ends
                // registration with a generic message.
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty,
                           LoggingType.ErrorLog, "StartRegistering",
                           "MelneVoViewModel", ex);
                ErrorMessage = "The User registration process has failed.";
                ShowProgress(false);

            }

        }

        /// <summary>
        /// Checks only the email: first for blank, then for format. It returns an empty string when
        /// both pass, and a fixed message if the check itself throws.
        /// </summary>
        private string ValidateUserInfo()
        {
            var validationMessage = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(CurrentUserViewModel.UserEmail))
                {
                    validationMessage = "User email address can not be left blank.";
                }
                else if (!CommonHelper.IsValidEmailAddress(CurrentUserViewModel.UserEmail))
                {
                    validationMessage = "The entered email address is in invalid format.";
                }
            }
            catch (Exception)
            {
                validationMessage = "The Validation process failed. Please try again.";
            }
            return validationMessage;
        }

        /// <summary>
        /// Opens the access-code dialog modally. Only a true result switches to the
        /// install-progress view and starts BgInstallPaid on a worker. Exceptions are ignored.
        /// </summary>
        private void ShowAccessCodePopup()
        {
            try
            {
                AccessCodePopUp = new AccessCodePopUp();
                if (AccessCodePopUp.ShowDialog() == true)
                {
                    MainViewModel.Current.CurrentView = new MelneVoInstallProgress();
                    BackgroundWorker bgInstallPaid = new BackgroundWorker();
                    bgInstallPaid.DoWork += new DoWorkEventHandler(BgInstallPaid_DoWork);
                    bgInstallPaid.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgInstallPaid_RunWorkerCompleted);
                    bgInstallPaid.RunWorkerAsync();
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
