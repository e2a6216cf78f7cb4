using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Editors.TouchPanel
{
    /// <summary>
    /// Base of the editor dialogs: a modal dialog with OK and Cancel at the bottom; the derived dialog adds its
    /// editor control. OK closes the dialog only when <see cref="CanAccept"/> agrees.
    /// </summary>
    public class EditorDialogBase : CTDialog
    {
        private readonly Button _ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
        private readonly Button _cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };

        public EditorDialogBase()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(_cancel);
            buttons.Controls.Add(_ok);
            Controls.Add(buttons);
            AcceptButton = _ok;
            CancelButton = _cancel;
        }

        /// <summary>
        /// Whether the edited value may be accepted; a derived dialog tells the user why not.
        /// </summary>
        protected virtual bool CanAccept()
        {
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && !CanAccept())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}
