using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC
{
    /// <summary>
    /// Help > About: the program's name and version.
    /// </summary>
    internal class AboutBox : Form
    {
        public AboutBox()
        {
            Text = "About AC 800PEC Tool";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);
            var label = new Label
            {
                Text = "AC 800PEC Tool" + System.Environment.NewLine + "Version " + Assembly.GetExecutingAssembly().GetName().Version,
                Location = new Point(12, 12),
                Size = new Size(296, 50)
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(233, 75) };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = CancelButton = ok;
        }
    }
}
