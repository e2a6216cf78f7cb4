using System.Drawing;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC
{
    /// <summary>
    /// Tells the user that the controller reboots with its new IP configuration.
    /// </summary>
    internal class RebootForm : Form
    {
        public RebootForm()
        {
            Text = "Reboot";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 90);
            Controls.Add(new Label { Text = "The controller reboots with the new IP configuration. Rescan when it is back.", Location = new Point(12, 12), Size = new Size(296, 40) });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(233, 58) };
            Controls.Add(ok);
            AcceptButton = CancelButton = ok;
        }
    }
}
