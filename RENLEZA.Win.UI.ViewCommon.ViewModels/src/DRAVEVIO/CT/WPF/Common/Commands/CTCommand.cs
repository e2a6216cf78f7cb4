/*
 * Command for WPF view models that hands the command parameter, cast to T, to the given action,
 * and asks the optional predicate whether it can run.
 */
using System;
using System.Windows.Input;

namespace DRAVEVIO.CT.WPF.Common.Commands
{
    public class CTCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public CTCommand(Action<T> execute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
        }

        public CTCommand(Action<T> execute, Func<T, bool> canExecute) : this(execute)
        {
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
