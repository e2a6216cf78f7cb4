using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC
{
    /// <summary>
    /// Asks for the name of a new offline controller; OK only with a name no target of the project has.
    /// </summary>
    internal class OfflineControllerForm : Form
    {
        private readonly TextBox _textBox;

        public OfflineControllerForm(IReadOnlyPecTargetList pecTargetList)
        {
            Text = "Add offline controller";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 80);
            Controls.Add(new Label { Text = "Name:", Location = new Point(12, 15), AutoSize = true });
            _textBox = new TextBox { Location = new Point(90, 12), Width = 198 };
            var ok = new Button { Text = "OK", Location = new Point(132, 45) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 45) };
            ok.Click += (sender, e) =>
            {
                string id = _textBox.Text.Trim();
                if (id.Length > 0 && pecTargetList.Find(id) == null)
                {
                    OfflineControllerId = id;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(this, "Enter a name that no controller of the project has.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            Controls.AddRange(new Control[] { _textBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string OfflineControllerId { get; private set; }
    }
}
