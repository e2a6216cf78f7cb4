#region

using System.Data;
using System.Windows.Forms;

#endregion

namespace RENLEZA.Win.UI.Modules.Configurator
{
    /// <summary>
    /// Dialog that lets the user pick the links (bits) of a link value
    /// </summary>
    public class LinkForm : Form
    {
        private readonly LinkDataGridView _linkDataGridView;

        public LinkForm(uint link)
        {
            var grid = new DataGridView();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
            _linkDataGridView = new LinkDataGridView(grid);
            _linkDataGridView.Update(link);
        }

        public uint GetLink()
        {
            uint link = 0;
            foreach (DataRow row in _linkDataGridView.DataTable.Rows)
            {
                if ((bool)row["Enable"])
                {
                    link |= 1u << (int)row["Link"];
                }
            }
            return link;
        }
    }
}
