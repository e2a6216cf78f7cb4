/*
 * Command for WPF view models that hands the command parameter, cast to T, to the given action.
 */
using System;
using System.Windows.Input;

namespace DRAVEVIO.CT.WPF.Common.Commands
{
    public class CTCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public CTCommand(Action<T> execute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
