using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.Installer
{
    /// <summary>
    /// Shows the comparison of an archive with a controller, one row per compared item; rows whose
    /// values differ are marked.
    /// </summary>
    internal class CompareForm : Form
    {
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public CompareForm()
        {
            Text = "Compare";
            ClientSize = new Size(700, 400);
            _grid.Columns.Add("Item", "Item");
            _grid.Columns.Add("Archive", "Archive");
            _grid.Columns.Add("Target", "Target");
            _grid.Columns.Add("Comment", "Comment");
            Controls.Add(_grid);
        }

        public void FillTable(IEnumerable<CompareData> compareData)
        {
            _grid.Rows.Clear();
            foreach (var data in compareData)
            {
                int index = _grid.Rows.Add(data.ItemToCompare, data.ArchiveValue, data.TargetValue, data.Comment);
                if (!data.EqualArchive)
                {
                    _grid.Rows[index].DefaultCellStyle.BackColor = Color.LightSalmon;
                }
            }
        }
    }
}
