/*
 * Command without a parameter for WPF view models: runs the given action; the optional predicate
 * decides whether it can run, and WPF asks again whenever its command manager requeries.
 */
using System;
using System.Windows.Input;

namespace DRAVEVIO.CT.WPF.Common.Commands
{
    public class CTSimpleCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public CTSimpleCommand(Action execute, Func<bool> canExecute = null)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
