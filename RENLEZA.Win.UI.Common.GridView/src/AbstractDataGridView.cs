/*
 * Wraps a WinForms DataGridView bound to an owned DataTable and lets subclasses fill both from a
 * source object. The constructor styles the grid and binds the empty table. Each Update clears the
 * table and grid and unhooks handlers, then calls SetupDataTable to fill the table, accepts
 * changes and rebinds. It then re-attaches handlers, calls SetupGridView to adjust the generated
 * columns, and disables sorting. Dispose runs the same two resets without refilling.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.GridView
{
    public abstract class AbstractDataGridView<TSource> : IDataGridView<TSource>, IDisposable
    {
        private readonly DataTable _dataTable = new DataTable();

        public System.Windows.Forms.DataGridView GridView { get; private set; }

        public DataTable DataTable
        {
            get { return _dataTable; }
        }

        /// <summary>
        /// Returns a fresh copy of the grid's default style on each call, so assigning it to
        /// read-only cells leaves the default untouched; only the background differs.
        /// </summary>
        protected DataGridViewCellStyle CellStyleReadOnly
        {
            get
            {
                return new DataGridViewCellStyle(GridView.DefaultCellStyle) { BackColor = SystemColors.ActiveBorder };
            }
        }

        protected AbstractDataGridView(DataGridView gridView)
        {
            if (gridView == null)
            {
                throw new ArgumentNullException("gridView");
            }

            GridView = gridView;

            // Tag points back to this wrapper, so code holding only the control can reach it.
            GridView.Tag = this;

            GridView.BackgroundColor = SystemColors.ActiveBorder;
            GridView.BorderStyle = BorderStyle.None;
            GridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridView.RowHeadersVisible = false;
            GridView.Dock = DockStyle.Fill;
            GridView.AllowUserToAddRows = false;
            GridView.AllowUserToDeleteRows = false;
            GridView.AllowUserToOrderColumns = false;
            GridView.AllowUserToResizeColumns = true;
            GridView.AllowUserToResizeRows = false;
            GridView.TabIndex = 1;
            GridView.ReadOnly = false;

            BindSourceToGridView();
        }

        protected abstract void SetupGridView();

        protected abstract bool SetupDataTable(TSource obj);

        public virtual void Dispose()
        {
            ResetDataTable();
            ResetGridView();
        }

        /// <summary>
        /// Returns whatever SetupDataTable reports; the grid is still rebound and set up when that
        /// is false.
        /// </summary>
        public bool Update(TSource obj)
        {
            ResetDataTable();
            ResetGridView();

            bool succesfullySetup = SetupDataTable(obj);
            // Marks every row loaded during setup as Unchanged, so only later edits count as
            // changes.
            DataTable.AcceptChanges();
            GridView.DataSource = null; BindSourceToGridView(); // bound anew: Mono's grid makes no columns for the table's columns added after binding

            // Both resets removed these handlers first, so re-attaching here leaves one
            // subscription each however often Update runs.
            InstallDataTableChangedEventHandler();
            InstallGridViewEventHandlers();

            SetupGridView();
            // Runs after SetupGridView, so columns the subclass added are covered too.
            SetColumnsNotSortable();

            return succesfullySetup;
        }

        protected DataRow NewRowDataTable()
        {
            return DataTable.NewRow();
        }

        protected void AddColumnToDataTable(string description, Type type)
        {
            DataTable.Columns.Add(description, type);
        }

        protected void AddRowToDataTable(DataRow row)
        {
            DataTable.Rows.Add(row);
        }

        protected int GetNumDataTableRows()
        {
            return DataTable.Rows.Count;
        }

        protected virtual void DataTableColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
        }

        protected virtual void ResetDataTable()
        {
            // Removing a handler that is not attached does nothing, so the first Update and
            // Dispose need no check.
            DataTable.ColumnChanged -= DataTableColumnChanged;

            if (DataTable.Columns.Count > 0)
            {
                DataTable.Columns.Clear();
            }

            DataTable.Clear();
        }

        private void ResetGridView()
        {
            GridView.DataError -= GridViewDataError;
            GridView.CellContentClick -= GridViewCellContentClick;

            if (GridView.Columns.Count > 0)
            {
                GridView.Columns.Clear();
            }
        }

        private void InstallDataTableChangedEventHandler()
        {
            DataTable.ColumnChanged += DataTableColumnChanged;
        }

        private void InstallGridViewEventHandlers()
        {
            GridView.DataError += GridViewDataError;
            GridView.CellContentClick += GridViewCellContentClick;
        }

        private void BindSourceToGridView()
        {
            GridView.DataSource = DataTable;
        }

        protected void GridViewDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only commit and parsing failures, or a failure while changing the current cell, are
            // reported; other contexts are ignored silently.
            if (((e.Context & (DataGridViewDataErrorContexts.Commit | DataGridViewDataErrorContexts.Parsing)) == 0)
                && (e.Context != DataGridViewDataErrorContexts.CurrentCellChange))
            {
                return;
            }

            string errorMessage = e.Exception.Message;

            // The cell lookup throws for indices outside the grid; the plain exception message is
            // then shown.
            try
            {
                errorMessage = errorMessage + "\nColumn: " + e.ColumnIndex
                               + @", Row: " + e.RowIndex
                               + @", Value: " + GridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
            catch { }

            MessageBox.Show(errorMessage, @"Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Puts the user back into the offending cell with its text selected, so the value can
            // be corrected.
            GridView.CurrentCell = GridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            GridView.BeginEdit(true);
        }

        private void GridViewCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks carry negative indices and have no cell to inspect.
            if (e.RowIndex < 0
                || e.ColumnIndex < 0)
            {
                return;
            }

            var cellType = GridView.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType();
            if (cellType != typeof(DataGridViewCheckBoxCell))
            {
                return;
            }

            // A check box toggle stays pending until the edit ends; ending it here pushes the new
            // value to the DataTable at once, instead of when the cell loses focus.
            GridView.EndEdit();
        }

        private void SetColumnsNotSortable()
        {
            foreach (DataGridViewColumn column in GridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
    }
}
