/*
 * Builds a two-column Description/Value table from an open PEC target and shows it as a read-only
 * grid. The rows are controller type, release, and the M/S application name and release.
 * SetupDataTable stores the target, adds both columns, and adds the four rows only when the target
 * is non-null and open. SetupGridView then hides the grid when there are no rows. Otherwise it
 * fits the description column to its content and lets the value column fill the remaining width.
 */
#region

using System.Data;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common.GridView;
using PECConfigurator.BL.Core.Target;
using LansaLin.DA.PeldaTra;

#endregion

namespace RENLEZA.Win.UI.Modules.Configurator
{
    /// <summary>
    /// Displays controller information about the currently loaded PEC target
    /// </summary>
    public class ControllerInfoDataGridView : AbstractDataGridView<IPecTarget>
    {
        /// <summary>
        /// Both column keys are shared by AddRow and SetupGridView, so a key renamed here stays
        /// consistent in both places.
        /// </summary>
        private const string ValueColumnKey = "Value";
        private const string DescriptionColumnKey = "Description";
        private IPecTarget _currentPecTarget;

        public ControllerInfoDataGridView(DataGridView gridView) : base(gridView)
        {
            _currentPecTarget = null;
        }

        private void AddColumns()
        {
            AddColumnToDataTable(DescriptionColumnKey, typeof(string));
            AddColumnToDataTable(ValueColumnKey, typeof(string));
        }

        protected override bool SetupDataTable(IPecTarget obj)
        {
            // The columns are added before the open check, so a null or closed target still gets a
            // table with columns but no rows, and the method returns false.
            _currentPecTarget = obj;
            
            AddColumns();

            if (_currentPecTarget == null || !_currentPecTarget.IsOpen)
            {
                return false;
            }
            IPecTargetAccess pecTargetAccess = _currentPecTarget.TargetAccess;
            // Every null value is shown as the text "NA" rather than as an empty cell.
            AddRow("Controller type", (pecTargetAccess.ControllerType != null) ? pecTargetAccess.ControllerType : "NA");
            AddRow("Release", (pecTargetAccess.ReleaseWithRevision != null) ? pecTargetAccess.ReleaseWithRevision : "NA");
            // Falling back to MsReleaseInfo.Undefined lets the next two rows read Description and
            // Release without a separate null check on ReleaseInfo. A null in either field still
            // maps to "NA".
            MsReleaseInfo msReleaseInfo = (pecTargetAccess.ReleaseInfo != null) ? pecTargetAccess.ReleaseInfo : MsReleaseInfo.Undefined;
            AddRow("M/S application name", (msReleaseInfo.Description != null) ? msReleaseInfo.Description : "NA");
            AddRow("M/S application release", (msReleaseInfo.Release != null) ? msReleaseInfo.Release : "NA");
            return true;
        }

        private void AddRow(string description, string value)
        {
            DataRow row = NewRowDataTable();
            row[DescriptionColumnKey] = description;
            row[ValueColumnKey] = value;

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
            GridView.ReadOnly = true;
            GridView.DefaultCellStyle = CellStyleReadOnly;
            // The description column is sized to its widest cell once, at setup time.
            GridView.AutoResizeColumn(GridView.Columns[DescriptionColumnKey].Index, DataGridViewAutoSizeColumnMode.AllCells);
            GridView.Columns[GridView.Columns[ValueColumnKey].Index].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
    }
}
