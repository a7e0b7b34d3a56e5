/*
 * A WPF validation rule that fails when a value's text is shorter than MinimumLength or, if
 * MaximumLength is above zero, longer than MaximumLength. On failure it returns ErrorMessage.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace selriTec.TechGenie.Retail.Setup.Bll
{
    /// <summary>
    /// String range validation
    /// </summary>
    public class StringRangeValidationRule : ValidationRule
    {
        #region "Variables"
        /// <summary>
        /// -1 means no limit. A text length is never below -1, and a maximum is only applied when
        /// it is above zero.
        /// </summary>
        private int _minimumLength = -1;
        private int _maximumLength = -1;
        private string _errorMessage;
        #endregion

        #region "Properties"
        public int MinimumLength
        {
            get { return _minimumLength; }
            set { _minimumLength = value; }
        }

        public int MaximumLength
        {
            get { return _maximumLength; }
            set { _maximumLength = value; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
        #endregion

        #region "Methods"
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);

            //// Check the string with in the range
            String inputString = (value ?? string.Empty).ToString();

            if (inputString == null)
            {
                inputString = string.Empty;
            }

            // With MinimumLength 2 and MaximumLength 5, "a" and "abcdef" fail and "abc" passes. A
            // null value is checked as length 0. Other types use ToString, so 12345 is checked as
            // length 5.
            if ((inputString.Length < MinimumLength) || ((MaximumLength > 0) && (inputString).Length > MaximumLength))
            {
                result = new ValidationResult(false, ErrorMessage);
            }

            return result;
        }
        #endregion
    }
}
