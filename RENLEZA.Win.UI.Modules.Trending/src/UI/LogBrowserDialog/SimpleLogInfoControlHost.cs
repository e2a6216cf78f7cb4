using System.Windows.Forms;

namespace RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog
{
    /// <summary>
    /// Shows an additional log-info control under a caption with its description.
    /// </summary>
    public class SimpleLogInfoControlHost : UserControl
    {
        public SimpleLogInfoControlHost(Control control, string description)
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            Controls.Add(new Label { Text = description, Dock = DockStyle.Top, AutoSize = true });
        }
    }
}
