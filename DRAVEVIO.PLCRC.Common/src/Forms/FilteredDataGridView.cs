/*
 * Extends a DataGridView with per-column filter editors in the column headers, viewport-relative
 * row striping, sorting and paging through a DataGridViewConnection, and a popup shown while the
 * vertical scroll thumb is dragged. Columns implementing IFilteredColumnInfo are wired up as they
 * are added: their FilterChanged events go to the connection, the header grows to fit the filter,
 * and a ColumnPainter is created for them. Key handling moves focus between the filter editors and
 * the cells with Tab, Shift+Tab, Up and Down. Filtered and ColumnHeadersHeight move together:
 * turning filters on or off adds or subtracts the tallest filter height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class FilteredDataGridView : DataGridView, IPopupHostInfo
    {
        /// <summary>
        /// Binding, sorting, filtering and paging calls all go through this object, and each column
        /// painter is given the same instance.
        /// </summary>
        private DataGridViewConnection _dataGridViewConnection;
        /// <summary>
        /// Set to true in the constructor through the field rather than the property, so
        /// construction neither resizes the header nor raises FilterVisibilityChanged.
        /// </summary>
        private bool _filtered;
        /// <summary>
        /// One painter per filtered column added outside design mode; entries are removed together
        /// with their column in OnColumnRemoved.
        /// </summary>
        private readonly List<ColumnPainter> _columnPainters = new List<ColumnPainter>();
        /// <summary>
        /// Text popup shown near the grid while the scroll thumb is dragged; its text comes from
        /// PopupInfoNeeded handlers.
        /// </summary>
        private Popup _popup;

        private bool _showPopupInfo = true;

        public FilteredDataGridView()
        {
            //Attach event for text popup info
            _dataGridViewConnection = new DataGridViewConnection(this);

            //Init properties
            _filtered = true;
            IsSortable = true;
            AlternateBackgroundColor = Color.Beige;
            BaseBackgroundColor = Color.White;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            _popup = new Popup(this);
            _popup.TopMost = true;
            _popup.FormBorderStyle = FormBorderStyle.None;
            _popup.Size = new Size(100, 50);
            // Must be set to true
            _popup.ShowInTaskbar = false;

            // Only the vertical scroll bar drives the info popup; horizontal scrolling does not.
            VerticalScrollBar.Scroll += VerticalScrollBarScroll;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }


        /// <summary>
        /// Colours for the striping applied in OnRowPrePaint; they are set only in the constructor.
        /// </summary>
        private Color AlternateBackgroundColor { get; set; }
        private Color BaseBackgroundColor { get; set; }

        [DefaultValue(true)]
        public bool ShowPopupInfo
        {
            get { return _showPopupInfo; }
            set { _showPopupInfo = value; }
        }

        /// <summary>
        /// Builds a new list on every read, in Columns order, so callers may sort or keep the copy
        /// without touching Columns.
        /// </summary>
        private List<IFilteredColumnInfo> FilteredColumns
        {
            get { return Columns.OfType<IFilteredColumnInfo>().ToList(); }
        }

        public event EventHandler<PopupInfoEventArgs> PopupInfoNeeded;

        public event EventHandler FilterVisibilityChanged;

        public bool Filtered
        {
            get { return _filtered; }
            // Pushes the value to every filtered column even when it is unchanged, but adjusts the
            // header height and raises FilterVisibilityChanged only on a real change. Example:
            // header 23 px and tallest filter 24 px; turning filters on gives 47, turning them off
            // returns to 23.
            set
            {
                var changed = _filtered != value;
                _filtered = value;
                FilteredColumns.ForEach(x => x.Filtered = value);
                if (changed && value)
                {
                    ColumnHeadersHeight += GetMaxFilteredInfoColumHeight();
                }
                else if (changed)
                {
                    ColumnHeadersHeight -= GetMaxFilteredInfoColumHeight();
                }

                if (changed && !IsDesignMode())
                {
                    OnFilterVisibilityChanged(EventArgs.Empty);
                }
            }
        }

        [DefaultValue(true)]
        public bool IsSortable { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFilteredColumnInfo FirstDisplaedFilteredColumn
        {
            get { return GetFirstFilteredColumn(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewCell LastDisplayedCell
        {
            // Adds the counts of fully displayed rows and columns to the first scrolling indexes;
            // first row 10 with 5 displayed rows gives row 14. Returns null when nothing is
            // displayed (a first index of -1) or the computed cell does not exist.
            get
            {
                int rows = DisplayedRowCount(false);
                int cols = DisplayedColumnCount(false);

                int lastRow = FirstDisplayedScrollingRowIndex + rows - 1;
                int lastCol = FirstDisplayedScrollingColumnIndex + cols - 1;

                if (lastRow < 0 || lastCol < 0 || Rows.Count <= lastRow || Rows[lastRow].Cells.Count <= lastCol) return null;

                return Rows[lastRow].Cells[lastCol];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewRow LastDisplayedRow
        {
            // Same row arithmetic as LastDisplayedCell; null when no row is displayed.
            get
            {
                var rows = DisplayedRowCount(false);
                var lastRow = FirstDisplayedScrollingRowIndex + rows - 1;
                if (lastRow >= 0 && Rows.Count > lastRow)
                    return Rows[lastRow];

                return null;
            }
        }

        public new bool ColumnHeadersVisible
        {
            get { return base.ColumnHeadersVisible; }
            // Hides the filter editors together with the headers, going through Filtered so the
            // header height and FilterVisibilityChanged follow. Being a new member, it runs only
            // when the grid is accessed as FilteredDataGridView.
            set
            {
                base.ColumnHeadersVisible = value;
                Filtered = value;
            }
        }

        /// <summary>
        /// Reassigns the stripe colours each time the first visible row is painted, so striping
        /// follows the viewport and the first visible row always gets the base colour. With first
        /// row 4, rows 4 and 6 use RowsDefaultCellStyle (White) and 5 the alternating style
        /// (Beige); with first row 5 the two styles swap colours, so row 5 is again White.
        /// </summary>
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            base.OnRowPrePaint(e);

            if (e.RowIndex != FirstDisplayedScrollingRowIndex)
                return;

            bool alternateRow = FirstDisplayedScrollingRowIndex % 2 == 0;
            AlternatingRowsDefaultCellStyle.BackColor = alternateRow ? AlternateBackgroundColor : BaseBackgroundColor;
            RowsDefaultCellStyle.BackColor = alternateRow ? BaseBackgroundColor : AlternateBackgroundColor;

        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);

            var columnInfo = e.Column as IFilteredColumnInfo;
            // Skipped in design mode, so designer-added columns get no handler, header growth or
            // painter at design time.
            if (columnInfo == null || IsDesignMode())
                return;

            columnInfo.FilterChanged += FilterChanged;
            // Each added column whose filter is shown adds the current tallest filter height to
            // the header.
            UpdateColumnHeaderHeight(columnInfo);
            _columnPainters.Add(CreateColumnPainter(e.Column));

        }

        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            base.OnColumnRemoved(e);

            // Mirrors OnColumnAdded: unhooks the handler, shrinks the header when the column's
            // filter was shown, and drops its painter.
            var columnInfo = e.Column as IFilteredColumnInfo;
            if (columnInfo == null || IsDesignMode())
                return;

            columnInfo.FilterChanged -= FilterChanged;
            if (Filtered && columnInfo.Filtered)
                ColumnHeadersHeight -= Math.Max(GetMaxFilteredInfoColumHeight(), columnInfo.FilterHeight);
            _columnPainters.RemoveAll(x => x.Column == e.Column);
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);

            if (IsDesignMode())
                return;

            // Hands the current DataSource and DataMember to the connection each time the binding
            // context changes.
            _dataGridViewConnection.SetDataConnection(DataSource, DataMember);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            var column = Columns[e.ColumnIndex];

            // For sortable clicks the base handler is not called, so the grid's own header-click
            // handling is bypassed and the connection orders the data instead; other clicks go to
            // the base as usual.
            if (!CanSort(e.Button, column))
            {
                base.OnColumnHeaderMouseClick(e);
                return;
            }

            _dataGridViewConnection.SetSortingColumn(column);
            Sort();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painters get one call before and one after the base paint, so they can draw both
            // under and over the grid's own drawing.
            _columnPainters.ForEach(x => x.PrePaint(e.Graphics));
            base.OnPaint(e);
            _columnPainters.ForEach(x => x.PostPaint(e.Graphics));
        }

        public void InvalidateHeaders()
        {
            // Runs the painters against a fresh Graphics from CreateGraphics without a base paint
            // or invalidation; the Graphics is disposed when the block ends.
            using (var graigs = this.CreateGraphics())
            {
                _columnPainters.ForEach(x => x.PrePaint(graigs));
                _columnPainters.ForEach(x => x.PostPaint(graigs));
            }
        }

        /// <summary>
        /// Virtual so subclasses can change how a header click sorts; by default the connection
        /// sorts.
        /// </summary>
        public virtual void Sort()
        {
            _dataGridViewConnection.Sort();
        }

        /// <summary>
        /// Called once per filtered column as it is added outside design mode; override to supply
        /// another painter.
        /// </summary>
        protected virtual ColumnPainter CreateColumnPainter(DataGridViewColumn column)
        {
            return new ColumnPainterInternal(column,  _dataGridViewConnection);
        }

        /// <summary>
        /// Checks in order: column not sortable; a button other than left or a column-selection
        /// mode; an unbound column when the column is not Automatic or the grid is virtual; then,
        /// for a bound grid, a connection list that is not a sorting IBindingListView, or an
        /// unbound column. Only when all pass does IsSortable decide.
        /// </summary>
        private bool CanSort(MouseButtons buttons, DataGridViewColumn dataGridViewColumn)
        {
            if (dataGridViewColumn.SortMode == DataGridViewColumnSortMode.NotSortable)
                return false;

            if (buttons != MouseButtons.Left
                || SelectionMode == DataGridViewSelectionMode.FullColumnSelect
                || SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
                return false;

            if ((dataGridViewColumn.SortMode != DataGridViewColumnSortMode.Automatic || VirtualMode)
                && !dataGridViewColumn.IsDataBound)
                return false;

            if (DataSource != null)
            {
                if (!(_dataGridViewConnection.List is IBindingListView) || !((IBindingListView) _dataGridViewConnection.List).SupportsSorting
                    || !dataGridViewColumn.IsDataBound)
                {
                    return false;
                }
            }
            return IsSortable;
        }

        public override void Refresh()
        {
            base.Refresh();
            // Also hides the scroll popup, so a refresh leaves no stale info on screen.
            _popup.Hide();
        }

        protected virtual void OnFilterVisibilityChanged(EventArgs e)
        {
            if (FilterVisibilityChanged != null)
                FilterVisibilityChanged(this, e);
        }

        protected virtual void OnPopupInfoNeeded(PopupInfoEventArgs e)
        {
            if (PopupInfoNeeded != null)
                PopupInfoNeeded(this, e);
        }
        
        /// <summary>
        /// The grid's own key preview is skipped whenever any column shows its filter, not only
        /// when a filter has focus; false then tells the caller the message was not handled.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            var focus = FilteredColumns.Any(x => x.Filtered);
            return !focus && base.ProcessKeyPreview(ref m);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Down pressed while a filter editor has focus is routed to ProcessFilteredDownKey;
            // that handler returns false for modified Down presses, which then do not reach the
            // base.
            if (IsKeyPress(keyData, Keys.Down) && IsFilteredColumnFocused())
                return ProcessFilteredDownKey(keyData);

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Plain Tab and Shift+Tab go through the filter-aware tab handling; Ctrl+Tab keeps the
            // default behaviour.
            if (((keyData & Keys.KeyCode) == Keys.Tab) && ((keyData & Keys.Control) != Keys.Control))
                return ProcessFilteredTabKey(keyData);

            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Up with or without modifiers is taken here; ProcessFilteredUpKey acts only on plain
            // Up and returns false for the rest, so modified Up does not reach the base handler.
            if ((e.KeyData & Keys.KeyCode) == Keys.Up)
                return ProcessFilteredUpKey(e.KeyData);

            return base.ProcessDataGridViewKey(e);
        }

        protected override void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseMove(e);
            // Moving over the header row (row index -1) refreshes every filtered column's header
            // while filters are shown.
            if (e.RowIndex < 0 && Filtered)
                FilteredColumns.ForEach(x=>x.Refresh());
        }

        private void UpdateColumnHeaderHeight(IFilteredColumnInfo columnInfo)
        {
            if (Filtered && columnInfo.Filtered)
                ColumnHeadersHeight += GetMaxFilteredInfoColumHeight();
        }

        private bool ProcessFilteredUpKey(Keys keyData)
        {
            // On the top row, plain Up leaves the cells and focuses the filter of the current
            // cell's column; when that column has no filter the key is reported unhandled.
            // Elsewhere normal Up handling applies.
            if (keyData != Keys.Up)
                return false;

            if (CurrentCell != null && CurrentCell.RowIndex == 0)
                return this.FocusFilteredColumn(GetFilteredColumn, CurrentCell.ColumnIndex);
            return ProcessUpKey(keyData);
        }

        private bool ProcessFilteredDownKey(Keys keyData)
        {
            // Moves from the focused filter to the first displayed row in the same column and
            // gives the grid focus; with no displayed row (index -1) it falls back to the grid's
            // Down handling.
            if (keyData != Keys.Down)
                return false;

            var column = GetFocusedFilteredColumn();
            if (column == null)
                return false;

            var columnIndex = ((DataGridViewColumn)column).Index;
            if (FirstDisplayedScrollingRowIndex >= 0 && Rows[FirstDisplayedScrollingRowIndex].Cells.Count > columnIndex)
            {
                CurrentCell = Rows[FirstDisplayedScrollingRowIndex].Cells[columnIndex];
                Focus();
                return true;
            }
            return ProcessDownKey(keyData);
        }

        private bool ProcessFilteredTabKey(Keys keyData)
        {
            if (IsKeyPress(keyData, Keys.Control) && IsKeyPress(keyData, Keys.Tab))
                return ProcessTabKey(keyData);

            // Moving between filters comes first; only when there is no next or previous filter
            // does focus cross between filters and cells. With rows, Tab on the last filter goes
            // to FirstDisplayedCell, Shift+Tab on the first filter goes to LastDisplayedCell,
            // Shift+Tab from the grid's first cell goes to the last filter, and Tab from its last
            // cell goes to the first filter. With no rows, Tab and Shift+Tab wrap around among the
            // filters. Otherwise ordinary tab processing applies.
            IFilteredColumnInfo destinationFilteredColumn = GetMovingFilteredColumn(keyData);

            if (destinationFilteredColumn == null)
            {
                if (IsFilteredColumnFocused() && RowCount > 0)
                {
                    CurrentCell = (keyData & Keys.Shift) == Keys.Shift ? LastDisplayedCell : FirstDisplayedCell;
                    Focus();

                    return true;
                }
                if (IsFirtstDisplayedCell() && !IsFilteredColumnFocused() && IsKeyPress(keyData, Keys.Shift)
                    && RowCount > 0)
                {
                    return FocusFilteredColumn(GetLastFilteredColumn);
                }
                if (IsLastDisplayedCell() && !IsFilteredColumnFocused() && !IsKeyPress(keyData, Keys.Shift)
                    && RowCount > 0)
                {
                    return FocusFilteredColumn(GetFirstFilteredColumn);
                }
                if (IsFilteredColumnFocused() && IsLastDisplayeFilteredColumn() && RowCount == 0)
                {
                    return FocusFilteredColumn(GetFirstFilteredColumn);
                }
                if (IsFilteredColumnFocused() && IsFirstDisplayeFilteredColumn() && RowCount == 0)
                {
                    return FocusFilteredColumn(GetLastFilteredColumn);
                }
                return ProcessTabKey(keyData);
            }
            destinationFilteredColumn.FocusFilter();
            return true;
        }

        /// <summary>
        /// These overloads pick a column through a selector and focus its filter.
        /// </summary>
        private bool FocusFilteredColumn(Func<IFilteredColumnInfo> columnSelector)
        {
            return FocusFilteredColumn(columnSelector());
        }

        private bool FocusFilteredColumn<T>(Func<T, IFilteredColumnInfo> columnSelector, T args)
        {
            return FocusFilteredColumn(columnSelector(args));
        }

        private bool FocusFilteredColumn(IFilteredColumnInfo filteredColumn)
        {
            // Clearing CurrentCell leaves the grid with no current cell while the filter is
            // edited; returns false, doing nothing, when no column was found.
            if (filteredColumn != null)
            {
                filteredColumn.FocusFilter();
                CurrentCell = null;
                return true;
            }

            return false;
        }

        private bool IsKeyPress(Keys keyData, Keys testKey)
        {
            // True when every bit of testKey is set in keyData, so extra modifiers still match:
            // Shift+Tab matches Keys.Tab.
            return (keyData & testKey) == testKey;
        }

        private IFilteredColumnInfo GetFocusedFilteredColumn()
        {
            return FilteredColumns.FirstOrDefault(x => x.Focused);
        }

        private IFilteredColumnInfo GetMovingFilteredColumn(Keys keyData)
        {
            if ((keyData & Keys.Shift) != Keys.Shift)
                return GetNextFilteredColumn();

            return GetPreviusFilteredColumn();
        }

        private IFilteredColumnInfo GetNextFilteredColumn()
        {
            // Works on a sorted copy; null when no filter has focus or no filter has a larger
            // DisplayIndex than the focused one.
            var list = new List<IFilteredColumnInfo>(FilteredColumns);
            var focusedColumn = list.FirstOrDefault(x => x.Focused);
            if (focusedColumn == null)
                return null;

            list.Sort(new IndexComparer(IndexComparer.SortDirection.Ascending));
            return list.FirstOrDefault(x => x.DisplayIndex > focusedColumn.DisplayIndex);
        }

        private IFilteredColumnInfo GetPreviusFilteredColumn()
        {
            // Mirror of GetNextFilteredColumn: descending copy, first filter with a smaller
            // DisplayIndex.
            var list = new List<IFilteredColumnInfo>(FilteredColumns);
            var focusedColumn = list.FirstOrDefault(x => x.Focused);
            if (focusedColumn == null)
                return null;

            list.Sort(new IndexComparer(IndexComparer.SortDirection.Descending));
            return list.FirstOrDefault(x => x.DisplayIndex < focusedColumn.DisplayIndex);
        }

        private IFilteredColumnInfo GetFirstFilteredColumn()
        {
            var list = new List<IFilteredColumnInfo>(FilteredColumns);
            list.Sort(new IndexComparer(IndexComparer.SortDirection.Ascending));
            return list.FirstOrDefault();
        }

        private IFilteredColumnInfo GetLastFilteredColumn()
        {

            var list = new List<IFilteredColumnInfo>(FilteredColumns);
            list.Sort(new IndexComparer(IndexComparer.SortDirection.Ascending));
            return list.LastOrDefault();
        }

        private IFilteredColumnInfo GetFilteredColumn(int columnIndex)
        {
            // Matches on the column's Index in Columns, not its DisplayIndex; the cast holds
            // because every entry comes from Columns.
            return FilteredColumns.FirstOrDefault(x => ((DataGridViewColumn)x).Index == columnIndex);
        }


        private bool IsFirstDisplayeFilteredColumn()
        {
            // Compares references with the first or last column in IndexComparer order; with no
            // filtered columns at all both sides are null and the result is true.
            return GetFocusedFilteredColumn() == GetFirstFilteredColumn();
        }

        private bool IsLastDisplayeFilteredColumn()
        {
            return GetFocusedFilteredColumn() == GetLastFilteredColumn();
        }

        private bool IsFirtstDisplayedCell()
        {
            // True only for the cell with no visible column before it in display order and no
            // visible row above it; false without a current cell.
            if (CurrentCell == null)
                return false;

            var columns = Columns.GetPreviousColumn(Columns[CurrentCell.ColumnIndex], DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            var rows = Rows.GetPreviousRow(CurrentCell.RowIndex, DataGridViewElementStates.Visible);

            return columns == null && rows == -1;
        }

        private bool IsLastDisplayedCell()
        {
            // True only for the cell with no visible column after it and no visible row below it;
            // false without a current cell.
            if (CurrentCell == null)
                return false;

            var columns = Columns.GetNextColumn(Columns[CurrentCell.ColumnIndex], DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            var rows = Rows.GetNextRow(CurrentCell.RowIndex, DataGridViewElementStates.Visible);

            return columns == null && rows == -1;
        }

        private bool IsFilteredColumnFocused()
        {
            return FilteredColumns.Any(x => x.Focused);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);

            // On each scroll, after the base handling, the connection may load its next page,
            // given the first displayed row index.
            if (!_dataGridViewConnection.CanLoadNextPage())
                return;

            _dataGridViewConnection.LoadNextPage(FirstDisplayedScrollingRowIndex);

        }

        private void VerticalScrollBarScroll(object sender, ScrollEventArgs e)
        {
            // The popup is shown only while the thumb is dragged: ThumbTrack shows it with
            // handler-supplied text, and EndScroll hides it. Empty text on a drag step leaves a
            // shown popup unchanged until EndScroll.
            if (!CanShowPopupInfo(e.Type))
                return;

            var args = new PopupInfoEventArgs();
            OnPopupInfoNeeded(args);

            if (String.IsNullOrEmpty(args.Info))
            {
                if (e.Type == ScrollEventType.EndScroll)
                    _popup.Hide();
                return;
            }

            _popup.Text = args.Info;

            if (!_popup.Visible)
                _popup.Show();

            if (e.Type == ScrollEventType.EndScroll)
                _popup.Hide();

        }

        private bool CanShowPopupInfo(ScrollEventType eventType)
        {
            if (!ShowPopupInfo)
                return false;
            
            return eventType == ScrollEventType.ThumbTrack || eventType == ScrollEventType.EndScroll;
        }

        private void FilterChanged(object sender, FilterEventArgs e)
        {
            // A field with an empty name is ignored; a null field still goes to the connection.
            if (e.FilterField != null && String.IsNullOrEmpty(e.FilterField.Name))
                return;

            _dataGridViewConnection.ChangeFilter(e.FilterField);
        }

        private bool IsDesignMode()
        {
            // DesignMode only has meaning once the control is sited, so both are checked.
            return Site != null && DesignMode;
        } 
 
        private int GetMaxFilteredInfoColumHeight()
        {
            // Tallest FilterHeight over all filtered columns, shown or not, and 0 with none;
            // heights 20 and 24 give 24.
            return FilteredColumns.Any() ? FilteredColumns.Max(x => x.FilterHeight) : 0 ; 
        }

        #region IPopupHostInfo

        int IPopupHostInfo.HorizontalOffset
        {
            // Scroll bar width plus 10; a width of 17 gives 27.
            get { return VerticalScrollBar.Width + 10; }
        }

        int IPopupHostInfo.VerticalOffset
        {
            // Header height plus 10 when headers are visible, so 47 gives 57; otherwise 10.
            get { return ColumnHeadersVisible ? ColumnHeadersHeight + 10 : 10; }
        }

        Size IPopupHostInfo.Size
        {
            get { return Size; }
        }

        Point IPopupHostInfo.PointToScreen(Point p)
        {
            return base.PointToScreen(p);
        }

        #endregion
    }
}
