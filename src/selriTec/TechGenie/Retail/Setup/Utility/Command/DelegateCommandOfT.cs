using System;
using System.Windows.Input;

namespace selriTec.TechGenie.Retail.Setup.Utility.Command
{
    /// <summary>
    /// A command that runs an action on its parameter while its predicate allows it; WPF asks the
    /// predicate again whenever it re-checks its commands.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _action;
        private readonly Func<T, bool> _canExecute;

        public DelegateCommand(Action<T> action, Func<T, bool> canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _action((T)parameter);
        }
    }
}
