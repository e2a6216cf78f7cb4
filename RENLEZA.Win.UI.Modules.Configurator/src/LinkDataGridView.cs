/*
 * Expands a 32-bit link mask into 32 rows, one per bit, with Enable checked where that bit is set.
 * In the grid only Enable is editable: the Link column, which shows the bit index, is read-only,
 * and Description is hidden.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common.GridView;

#endregion

namespace RENLEZA.Win.UI.Modules.Configurator
{
    /// <summary>
    /// Displays the bits of a link value, one row per bit
    /// </summary>
    internal class LinkDataGridView : AbstractDataGridView<uint>
    {
        /// <summary>
        /// One row for each bit of a uint.
        /// </summary>
        private const int MaxLinks = 32;
        private const string EnableColumnKey = "Enable";
        private const string LinkColumnKey = "Link";
        private const string DescriptionColumnKey = "Description";

        public LinkDataGridView(DataGridView gridView)
            : base(gridView)
        {
        }

        private void AddColumns()
        {
            AddColumnToDataTable(EnableColumnKey, typeof(bool));
            AddColumnToDataTable(LinkColumnKey, typeof(int));
            AddColumnToDataTable(DescriptionColumnKey, typeof(string));
        }

        protected override bool SetupDataTable(uint obj)
        {
            uint current = obj;

            AddColumns();

            // For example, mask 5 (binary 101) checks Enable on rows 0 and 2 and leaves the other
            // 30 unchecked.
            for (int i = 0; i < MaxLinks; i++)
            {
                // 2 to the power i is exact in double for i up to 31 and fits in a uint, so the
                // cast loses nothing; the largest value is 2147483648.
                var power = (uint)Math.Pow(2, i);
                AddRow(i, (current & power) == power);
            }
            return true;
        }

        private void AddRow(int link, bool enable)
        {
            DataRow row = NewRowDataTable();
            row[LinkColumnKey] = link;
            row[EnableColumnKey] = enable;
            // The Description column is filled only to keep its cells non-null; SetupGridView
            // hides it.
            row[DescriptionColumnKey] = string.Empty;

            AddRowToDataTable(row);
        }

        protected override void SetupGridView()
        {
            if (GetNumDataTableRows() == 0)
            {
                GridView.Visible = false;
                return;
            }

            GridView.Visible = true;
            GridView.Columns[DescriptionColumnKey].Visible = false;
            GridView.Columns[LinkColumnKey].ReadOnly = true;
            GridView.Columns[LinkColumnKey].DefaultCellStyle = CellStyleReadOnly;
            GridView.AutoResizeColumn(GridView.Columns[EnableColumnKey].Index,
                                      DataGridViewAutoSizeColumnMode.AllCells);
            // The bit-index column takes the width left over after Enable is fitted to its
            // content.
            GridView.Columns[LinkColumnKey].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
    }
}
