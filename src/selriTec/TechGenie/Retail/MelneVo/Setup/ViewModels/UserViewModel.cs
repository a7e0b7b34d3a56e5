/*
 * A bindable model for a registration form: salutation, first and last name, email, a phone number
 * in three parts, and which of two grids is shown. Each setter stores the value and raises a
 * change notification with the property's name, even when the value has not changed. There is no
 * validation. UserPhoneNumber is computed and raises no notification of its own, so a binding to
 * it is not refreshed when a part changes.
 */
using System;
using System.Windows;
using selriTec.TechGenie.Retail.Setup.Utility.BaseClasses;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.ViewModels
{
    public class UserViewModel : ViewModelBase
    {
        #region "Variables"
        private string _salutation = string.Empty;
        private string _userFirstName = String.Empty;
        private string _userLastName = String.Empty;
        private string _userEmail = String.Empty;
        private string _userPH1 = String.Empty;
        private string _userPH2 = String.Empty;
        private string _userPH3 = String.Empty;
        /// <summary>
        /// The registration grid starts visible and the success grid collapsed. Showing success
        /// means swapping the two values.
        /// </summary>
        private Visibility gridRegistrationVisibility = Visibility.Visible;
        private Visibility gridRegistrationSucccessVisibility = Visibility.Collapsed;

        #endregion

        #region "Properties"
        /// <summary>
        /// The name string passed below matches the property name, including its spelling. Keep the
        /// two identical if either is renamed.
        /// </summary>
        public Visibility GridRegistrationSucccessVisibility
        {
            get { return gridRegistrationSucccessVisibility; }
            set
            {
                gridRegistrationSucccessVisibility = value;
                RaisePropertyChangedEvent("GridRegistrationSucccessVisibility");
            }
        }
        public Visibility GridRegistrationVisibility
        {
            get { return gridRegistrationVisibility; }
            set
            {
                gridRegistrationVisibility = value;
                RaisePropertyChangedEvent("GridRegistrationVisibility");
            }
        }

        public string UserFirstName
        {
            get { return _userFirstName; }
            set
            {
                _userFirstName = value;
                RaisePropertyChangedEvent("UserFirstName");
            }
        }

        public string Salutation
        {
            get { return _salutation; }
            set
            {
                _salutation = value;
                RaisePropertyChangedEvent("Salutation");
            }
        }

        public string UserLastName
        {
            get { return _userLastName; }
            set
            {
                _userLastName = value;
                RaisePropertyChangedEvent("UserLastName");
            }
        }

        public string UserEmail
        {
            get { return _userEmail; }
            set
            {
                _userEmail = value;
                RaisePropertyChangedEvent("UserEmail");
            }
        }

        public string UserPH1
        {
            get { return _userPH1; }
            set
            {
                _userPH1 = value;
                RaisePropertyChangedEvent("UserPH1");
            }
        }

        public string UserPH2
        {
            get { return _userPH2; }
            set
            {
                _userPH2 = value;
                RaisePropertyChangedEvent("UserPH2");
            }
        }

        public string UserPH3
        {
            get { return _userPH3; }
            set
            {
                _userPH3 = value;
                RaisePropertyChangedEvent("UserPH3");
            }
        }

        /// <summary>
        /// Joins the three parts with no separator, and an empty or null part adds nothing. For
        /// example, "555", "123", "4567" gives "5551234567", and with UserPH2 null it gives
        /// "5554567".
        /// </summary>
        public String UserPhoneNumber
        {
            get
            {
                string phNumber = string.Empty;

                try
                {
                    phNumber = String.Format("{0}{1}{2}", (String.IsNullOrEmpty(UserPH1) ? string.Empty : UserPH1),
                                                          (String.IsNullOrEmpty(UserPH2) ? string.Empty : UserPH2),
                                                          (String.IsNullOrEmpty(UserPH3) ? string.Empty : UserPH3));

                }
                catch (Exception)
                {
                    phNumber = string.Empty;
                }
                return phNumber;

            }
        }

        #endregion

    }
}
