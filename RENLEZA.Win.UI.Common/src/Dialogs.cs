/*
 * Shows modal message boxes through MessageBox.Show, with a caption taken from the application
 * setting DialogTitle. The error, information and warning helpers only pick an icon and forward to
 * one of the two ShowMessage overloads, which show a single OK button and return nothing. The
 * OkCancel, YesNo and YesNoCancel helpers return the DialogResult of the button the user pressed.
 * Overloads without an owner parameter pass null, so the message box gets no owner window.
 */
using System.Windows.Forms;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Properties;
using RENLEZA.Win.UI.Common.Resx;
using RENLEZA.Win.UI.Common.Util;
using RENLEZA.Win.UI.ViewCommon;

namespace RENLEZA.Win.UI.Common
{
    public class Dialogs
    {
        /// <summary>
        /// The caption is the DialogTitle setting joined with this title, as built by the
        /// four-argument ShowMessage.
        /// </summary>
        public static void ShowError(IWin32Window owner, string title, string message)
        {
            ShowMessage(owner, title, message, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Goes straight to ShowMessage with no owner, so the caption is the setting alone.
        /// </summary>
        public static void ShowError(string message)
        {
            ShowMessage(null, message, MessageBoxIcon.Error);
        }

        public static void ShowError(IWin32Window owner, string message)
        {
            ShowMessage(owner, message, MessageBoxIcon.Error);
        }

        public static void ShowInformation(IWin32Window owner, string message)
        {
            ShowMessage(owner, message, MessageBoxIcon.Information);
        }

        public static void ShowInformation(string message)
        {
            ShowInformation(null, message);
        }

        public static void ShowWarning(IWin32Window owner, string message)
        {
            ShowMessage(owner, message, MessageBoxIcon.Warning);
        }
        public static void ShowWarning(IWin32Window owner, string title, string message)
        {
            ShowMessage(owner, title, message, MessageBoxIcon.Warning);
        }

        public static void ShowWarning(string message)
        {
            ShowWarning(null, message);
        }

        public static void ShowMessage(IWin32Window owner, string message, MessageBoxIcon icon)
        {
            // The caption is the setting alone; this overload gives callers no way to add to it.
            string title = Settings.Default.DialogTitle;
            MessageBox.Show(owner, message, title, MessageBoxButtons.OK, icon);
        }

        public static void ShowMessage(IWin32Window owner, string title, string message, MessageBoxIcon icon)
        {
            // With a DialogTitle of App and a title of Save, the caption becomes App: Save.
            string dialogTitle = Settings.Default.DialogTitle + ": " + title;
            MessageBox.Show(owner, message, dialogTitle, MessageBoxButtons.OK, icon);
        }

        public static DialogResult ShowOkCancel(IWin32Window owner, string message, MessageBoxIcon icon)
        {
            string title = Settings.Default.DialogTitle;
            return MessageBox.Show(owner, message, title, MessageBoxButtons.OKCancel, icon);
        }

        public static DialogResult ShowYesNo(string message, MessageBoxIcon icon)
        {
            return ShowYesNo(null, message, icon);
        }

        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No, whichever button was pressed.
        /// </summary>
        public static DialogResult ShowYesNo(IWin32Window owner, string message, MessageBoxIcon icon)
        {
            string title = Settings.Default.DialogTitle;
            return MessageBox.Show(owner, message, title, MessageBoxButtons.YesNo, icon);
        }

        /// <summary>
        /// Returns Yes, No or Cancel; closing the box with Escape also gives Cancel.
        /// </summary>
        public static DialogResult ShowYesNoCancel(IWin32Window owner, string message, MessageBoxIcon icon)
        {
            string title = Settings.Default.DialogTitle;
            return MessageBox.Show(owner, message, title, MessageBoxButtons.YesNoCancel, icon);
        }

        public static DialogResult ShowYesNoCancel(string message, MessageBoxIcon icon)
        {
            return ShowYesNoCancel(null, message, icon);
        }
    }
}
