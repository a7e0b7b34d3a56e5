/*
 * Collects a name and email, sends them to a registration service on a background thread, and acts
 * on the ErrorCode in the XML reply. The click handler copies the text boxes into fields before
 * the worker starts, because the worker reads those fields and not the controls. The worker moves
 * every UI change onto the UI thread through the dispatcher. The completion handler re-enables the
 * buttons, hides the progress image, and logs and shows the error page if the worker threw.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using selriTec.TechGenie.Retail.MelneVo.Setup.ViewModels;
using selriTec.TechGenie.Retail.Setup.Bll;
using selriTec.TechGenie.Retail.Setup.Logging;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls
{
    public partial class Activation : UserControl
    {
        #region Member Variables
        string UserName = string.Empty;
        string Email = string.Empty;
        /// <summary>
        /// The appSettings key is looked up in its encoded form and only the stored value is
        /// decoded. The method name is appended directly to this URL in the worker, so the
        /// configured value must supply any trailing separator.
        /// </summary>
        string RegistrationUrl = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("RegistrationUrl")]);
        string ServiceBaseURL = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("ServiceBaseURL")]);

        /// <summary>
        /// A new worker is created and wired for each click.
        /// </summary>
        private BackgroundWorker bgRegister;
        #endregion

        #region Constructor
        public Activation()
        {
            InitializeComponent();
        }
        #endregion

        # region Private Methods

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(stkName, txtName);
            ImgProgress.Visibility = Visibility.Collapsed;
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            // Both buttons stay disabled until RunWorkerCompleted turns them back on, so a second
            // request cannot start while one is running.
            btnRegister.IsEnabled = false;
            btnSkip.IsEnabled = false;
            ImgProgress.Visibility = Visibility.Visible;
            // These fields are read on the worker thread, so they are captured here on the UI
            // thread.
            UserName = txtName.Text;
            Email = txtEmail.Text;
            bgRegister = new BackgroundWorker();
            bgRegister.DoWork += new DoWorkEventHandler(bgRegister_DoWork);
            bgRegister.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgRegister_RunWorkerCompleted);
            bgRegister.RunWorkerAsync();
        }

        #endregion

        private void bgRegister_DoWork(object sender, DoWorkEventArgs e)
        {
            ActivationEntity activationEntity = new ActivationEntity();
            activationEntity.Email = Email;
            activationEntity.UserName = UserName;
            activationEntity.IsEmailExists = false;
            // The entity is published before validation, so MyActivationEntity holds the current
            // input even when validation fails.
            MainViewModel.Current.MyActivationEntity = activationEntity;

            if (activationEntity.IsValid())
            {

                // This defaults to success. A reply whose ErrorCode element has no child, such as
                // <Results><UpdateSuccess><ErrorCode/></UpdateSuccess></Results>, takes the "0"
                // branch.
                string ErrCode = "0";
                // The name and email are escaped and null becomes empty. UserID and AccountID are
                // appended as they are.
                string xml_Result = WebUtil.HttpGet(RegistrationUrl + "UpdateUserBasicDetail?UserID=" + GlobalVariables.UserID + "&FName=" + Uri.EscapeDataString(activationEntity.UserName ?? string.Empty) + "&Email=" + Uri.EscapeDataString(activationEntity.Email ?? string.Empty) + "&AccID=" + GlobalVariables.AccountID);
                XmlDocument xmlResult = new XmlDocument();
                // With no resolver, loading the reply fetches no external DTDs or entities.
                xmlResult.XmlResolver = null;
                // A response that is not XML throws here, and the exception reaches
                // RunWorkerCompleted as e.Error, which logs it and shows the error page.
                xmlResult.LoadXml(xml_Result);
                if (xmlResult != null)
                {
                    XmlNode xmlErrorCode = xmlResult.SelectSingleNode("Results/UpdateSuccess/ErrorCode");
                    if (xmlErrorCode.ChildNodes.Count > 0)
                    {
                        ErrCode = xmlErrorCode.ChildNodes[0].InnerText;
                    }
                }
                if (ErrCode == "0")
                {
                    // This is set before the credential file is written, because that call is
                    // given GlobalVariables.UserFirstName.
                    GlobalVariables.UserFirstName = UserName;
                    AppInfra.CreateUserCredentialXMLRetail(GlobalVariables.UserID, GlobalVariables.AccessCode, ServiceBaseURL, "true",GlobalVariables.UserFirstName);
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        InstallationProgressViewModel.Current.CurrentStep = (int)InstallationStep.InstallationComplete;
                        MainViewModel.Current.CurrentView = new InstallationSuccess();
                    }));

                }
                else if (ErrCode == "1")
                {
                    // A new entity is assigned instead of changing the flag on the old one, so the
                    // MyActivationEntity setter runs again, now with IsEmailExists true.
                    activationEntity = new ActivationEntity();
                    activationEntity.Email = Email;
                    activationEntity.UserName = UserName;
                    activationEntity.IsEmailExists = true;
                    MainViewModel.Current.MyActivationEntity = activationEntity;
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        txtEmail.Focus();
                    }));
                }
                else
                {
                    // Any code other than "0" or "1" only moves focus back to the register button.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        btnRegister.Focus();
                    }));
                }

            }
            else
            {
                // When the name is present, the failure is taken to be the email, and focus goes
                // there.
                if (string.IsNullOrEmpty(UserName))
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        txtName.Focus();
                    }));
                }
                else
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        txtEmail.Focus();
                    }));
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. Hidden keeps the image's layout space, unlike the Collapsed set
        /// at load. A failed request or reply shows the error page.
        /// </summary>
        private void bgRegister_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnRegister.IsEnabled = true;
            btnSkip.IsEnabled = true;
            ImgProgress.Visibility = Visibility.Hidden;
            if (e.Error != null)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), string.Empty, LoggingType.ErrorLog, "TGInstaller", "Activation", e.Error);
                MainViewModel.Current.CurrentView = new InstallationError();
            }
        }
    }
}
