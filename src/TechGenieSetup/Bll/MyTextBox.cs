/*
 * A TextBox that moves keyboard focus to NextTextBox once its text length reaches MaxLength, so
 * typing through fixed-length fields advances on its own.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace TechGenieSetup.Bll
{
    class MyTextBox: TextBox
    {
        public TextBox NextTextBox
        {
            get;
            set;
        }
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // Focus moves before base raises TextChanged.
            if(this.Text.Length == this.MaxLength && NextTextBox != null)
            {
                Keyboard.Focus(NextTextBox);
            } 
            base.OnTextChanged(e);
        }
    }
}
