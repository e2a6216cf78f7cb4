using System.Windows.Forms;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.MyGroups
{
    /// <summary>
    /// Asks for the name and the comment of a user group.
    /// </summary>
    internal class GroupEditorDialog : Form
    {
        private readonly TextBox _name = new TextBox { Left = 90, Top = 12, Width = 220 };
        private readonly TextBox _comment = new TextBox { Left = 90, Top = 42, Width = 220, Height = 60, Multiline = true };

        public GroupEditorDialog()
        {
            Text = "Group";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(325, 150);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 154, Top = 114 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 235, Top = 114 };
            Controls.AddRange(new Control[] { new Label { Text = "Name", Left = 12, Top = 15 }, _name,
                                              new Label { Text = "Comment", Left = 12, Top = 45 }, _comment, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string GroupName
        {
            get { return _name.Text; }
            set { _name.Text = value; }
        }

        public string GroupComment
        {
            get { return _comment.Text; }
            set { _comment.Text = value; }
        }
    }
}
