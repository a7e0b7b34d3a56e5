/*
 * Wraps an Action as a WPF ICommand whose Execute runs the action and ignores the command
 * parameter.
 */
using System;
using System.Windows.Input;

namespace selriTec.TechGenie.Retail.Setup.Utility.Command
{
    /// <summary>
    /// A command that runs an action and can always run.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _action;

        public DelegateCommand(Action action)
        {
            _action = action;
        }

        /// <summary>
        /// CanExecute never changes, so subscribed handlers are discarded.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null action given to the constructor surfaces here as a NullReferenceException.
            _action();
        }
    }
}
