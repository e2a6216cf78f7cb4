/*
 * Closes whatever window a command source passes as its parameter, using one shared command
 * instance.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace DRAVEVIO.CT.Win.UI.Common.FormatExpressionEditorControl.Commands
{
	public class CloseWindowCommand : ICommand
	{
		private CloseWindowCommand()
		{
		}

		public void Execute(object parameter)
		{
			// Parameters that are not windows, including null, are ignored instead of failing the
			// cast below.
			if (CanExecute(parameter))
			{
				((Window)parameter).Close();
			}
		}

		public bool CanExecute(object parameter)
		{
			return parameter is Window;
		}

		public event EventHandler CanExecuteChanged;

		public static readonly ICommand Instance = new CloseWindowCommand();
	}
}
