/*
 * Holds the user name and email entered for activation and reports validation errors through
 * IDataErrorInfo, so bound fields can show messages. Each setter raises PropertyChanged only when
 * the value really changes, which lets a binding re-query the indexer. The indexer and IsValid()
 * share the private IsValid(string), which returns null when a value is valid and a message when
 * it is not. IsEmailExists is set from outside and only affects the Email check.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using selriTec.TechGenie.Retail.Setup.Bll;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.Bll
{
    public class ActivationEntity : INotifyPropertyChanged, IDataErrorInfo
    {
        private string _userName = String.Empty, _email = string.Empty;
        /// <summary>
        /// A public field with no change notification: setting it does not re-run validation until
        /// Email is changed or the binding queries it again.
        /// </summary>
        public bool IsEmailExists = false;

        public ActivationEntity()
        {
        }
       

        public string UserName
        {
            get { return _userName; }
            set
            {
                // Skipping equal values prevents redundant notifications and re-validation.
                if (value != _userName)
                {
                    _userName = value;
                    // PropertyChanged starts as an empty delegate, so raising it here never needs
                    // a null check.
                    PropertyChanged(this, new PropertyChangedEventArgs("UserName"));
                }
            }
        }        

        public string Email
        {
            get { return _email; }
            set
            {
                if (value != _email)
                {
                    _email = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Email"));
                }
            }
        }
 

        #region Validations block

        /// <summary>
        /// Raised when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };

        /// <summary>
        /// Used for IDataErrorInfo validation block
        /// </summary>
        public string Error
        {
            // Null means no object-level error; errors are reported per property only.
            get { return null; }
        }

        /// <summary>
        /// Used for IDataErrorInfo validation block
        /// </summary>
        public string this[string propertyName]
        {
            // Null or empty means the property is valid.
            get { return IsValid(propertyName); }
        }

        /// <summary>
        /// Checks if the property contains valid information
        /// </summary>
        public bool IsValid()
        {
            // True only when both UserName and Email pass their checks.
            return (string.IsNullOrEmpty(IsValid("UserName")) &&
                    string.IsNullOrEmpty(IsValid("Email")));
        }
        #endregion Validations block

        #region Validation
        /// <summary>
        /// Checks if the specified property has valid information
        /// </summary>
        private string IsValid(string propertyName)
        {
            // Property names not listed here fall through to the default case and are treated as
            // valid.
            switch (propertyName)
            {
                case "UserName":
                    if (string.IsNullOrWhiteSpace(UserName))
                        return "UserName is required";
                    break;
                case "Email":
                    // The checks run in order: required, then format, then in use. Only the first
                    // failure is reported.
                    if (string.IsNullOrWhiteSpace(Email))
                        return "Email is required";
                    if (!IsValidEmail(Email))
                        return "Please enter valid Email";

                    if (IsEmailExists)
                        return "Email address is already in use. Please enter other Email address.";
                    else
                        return null;

                default:
                    break;

            }
            return null;
        }

        /// <summary>
        /// IsValid calls this only after a whitespace check, so null never reaches it from that
        /// path.
        /// </summary>
        public bool IsValidEmail(string emailaddress)
        {
            try
            {
                string MatchEmailPattern =
 @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
 @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|" +
 @"(([a-zA-Z0-9\-]+\.)+))" +
 @"([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";

                Regex re = new Regex(MatchEmailPattern);
                if (re.IsMatch(emailaddress))
                    return (true);
                else
                    return (false);
            }
            catch (FormatException)
            {
                return false;
            }
        }
        #endregion Validation
    }
}
