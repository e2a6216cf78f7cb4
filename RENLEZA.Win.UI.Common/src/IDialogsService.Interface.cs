/*
 * Shows modal message dialogs; the two question variants return the user's DialogResult.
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
}
