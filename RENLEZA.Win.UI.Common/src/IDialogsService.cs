/*
 * Puts the static Dialogs helpers behind an interface, so callers can show messages through an
 * instance that can be replaced. DialogsService forwards each call to an overload with no owner
 * window, and uses the Question icon for the two choice prompts.
 */
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common
{
    public interface IDialogsService
    {
        DialogResult ShowYesNoCancel(string message);
        DialogResult ShowYesNo(string message);
        void ShowWarning(string message);
        void ShowInformation(string message);
        void ShowError(string message);
    }

    class DialogsService : IDialogsService
    {
        /// <summary>
        /// The result is Yes, No or Cancel, from the Dialogs overload with no owner.
        /// </summary>
        public DialogResult ShowYesNoCancel(string message)
        {
            return Dialogs.ShowYesNoCancel(message, MessageBoxIcon.Question);
        }

        public DialogResult ShowYesNo(string message)
        {
            return Dialogs.ShowYesNo(message, MessageBoxIcon.Question);
        }

        public void ShowWarning(string message)
        {
            Dialogs.ShowWarning(message);
        }

        public void ShowInformation(string message)
        {
            Dialogs.ShowInformation(message);
        }

        public void ShowError(string message)
        {
            Dialogs.ShowError(message);
        }
    }
}
