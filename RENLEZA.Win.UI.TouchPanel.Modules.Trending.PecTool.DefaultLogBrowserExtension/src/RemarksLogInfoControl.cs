using System.Drawing;
using System.Windows.Forms;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending.PecTool.DefaultLogBrowserExtension
{
    /// <summary>
    /// Read-only text box showing the remarks (description) of the selected log group.
    /// </summary>
    public class RemarksLogInfoControl : UserControl, IRemarksLogInfoControlView
    {
        private readonly TextBox _text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

        public RemarksLogInfoControl(Color backColor, Color foreColor)
        {
            _text.BackColor = backColor;
            _text.ForeColor = foreColor;
            Controls.Add(_text);
        }

        public void SetDescription(string content)
        {
            _text.Text = content;
        }
    }
}
