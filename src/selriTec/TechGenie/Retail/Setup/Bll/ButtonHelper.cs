/*
 * Adds an attachable DialogResult to buttons. Setting it makes a click close the button's dialog
 * with that value. The change callback attaches a Click handler that writes the button's current
 * DialogResult value to its containing window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace selriTec.TechGenie.Retail.Setup.Bll
{
    public class ButtonHelper
    {
        #region Public Methods

        public static readonly DependencyProperty DialogResultProperty =
                                DependencyProperty.RegisterAttached(
                                "DialogResult",
                                typeof(bool?),
                                typeof(ButtonHelper),
                                new UIPropertyMetadata(
                                    delegate(DependencyObject obj, DependencyPropertyChangedEventArgs e)
                                    {
                                        Button button = obj as Button;
                                        if (button == null)
                                        {
                                            // Setting the property on anything other than a Button
                                            // throws at the time it is set.
                                            throw new InvalidOperationException("Can only use ButtonHelper.DialogResult on a Button control");
                                        }
                                        // The value is read at click time, not at attach time. The
                                        // callback runs on every change of the value, and each run
                                        // adds another handler, all of which write the same
                                        // current value.
                                        button.Click += (sender, e2) => Window.GetWindow(button).DialogResult = GetDialogResult(button);
                                    }));

        public static bool? GetDialogResult(DependencyObject obj)
        {
            return (bool?)obj.GetValue(DialogResultProperty);
        }

        public static void SetDialogResult(DependencyObject obj, bool? value)
        {
            obj.SetValue(DialogResultProperty, value);
        } 
        #endregion
    }
}
