using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC
{
    /// <summary>
    /// Asks for an IP address (a controller to add, a floating licence server); OK only with a valid address.
    /// </summary>
    internal class IpAddressForm : Form
    {
        private readonly TextBox _textBox;

        public IpAddressForm()
        {
            Text = "IP address";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 80);
            Controls.Add(new Label { Text = "IP address:", Location = new Point(12, 15), AutoSize = true });
            _textBox = new TextBox { Location = new Point(90, 12), Width = 198 };
            var ok = new Button { Text = "OK", Location = new Point(132, 45) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 45) };
            ok.Click += (sender, e) =>
            {
                IPAddress address;
                if (IPAddress.TryParse(_textBox.Text.Trim(), out address))
                {
                    IpAddress = address;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(this, "Invalid IP address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            Controls.AddRange(new Control[] { _textBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public IPAddress IpAddress { get; private set; }
    }
}
