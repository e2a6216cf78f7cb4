using System;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands
{
    /// <summary>
    /// A generic command type, that didn't use the delegate pattern, but rather injected functions.
    /// </summary>
    internal class InjectedCommand : ICommand
    {
        private readonly Func<bool> _canExecute;
        private readonly Action _commandAction;

        public bool CanExecute
        {
            get { return _canExecute(); }
        }

        public void Execute()
        {
            _commandAction();
        }

        /// <summary>
        /// Creates a generic command.
        /// </summary>
        /// <param name="canExecute">A function determining wheter the command can be executed or not.</param>
        /// <param name="commandAction">The function that will be invoked when the command gets executed.</param>
        public InjectedCommand(Func<bool> canExecute, Action commandAction)
        {
            if (canExecute == null)
                throw new ArgumentNullException("canExecute");
            if (commandAction == null)
                throw new ArgumentNullException("commandAction");

            _canExecute = canExecute;
            _commandAction = commandAction;
        }

        /// <summary>
        /// Creates a generic command with a canExecute function that always returns true.
        /// </summary>
        /// <param name="commandAction">The function that will be invoked when the command gets executed.</param>
        public InjectedCommand(Action commandAction)
            : this(() => true, commandAction)
        {
        }
    }
}
