// Stand-in for the Infragistics UltraGrid (Infragistics.Win.UltraWinGrid), built on DataGridView: the grid binds its
// DataSource as DataGridView does (an UltraDataSource or any list), band 0's designer columns set caption, order, width,
// hiding and read-only of the bound columns (or add unbound ones), and rows/cells are thin wrappers of DataGridView rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum AllowAddNew { Default, No }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum AllowColMoving { Default, NotAllowed }
    public enum AllowColSwapping { Default, NotAllowed }
    public enum HeaderClickAction { Default, SortSingle, SortMulti }
    public enum SelectType { Default, None, Single, Extended, ExtendedAutoDrag }
    public enum ScrollStyle { Default, Immediate }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
    public enum ViewStyle { SingleBand }
    public enum SortIndicator { Default, Ascending, Descending }
    public enum FixedRowSortOrder { Default, Sorted, FixOrder }
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum RefreshRow { RefreshDisplay, FireInitializeRow, ReloadData }
    public enum SiblingRow { First, Last, Next }
    public enum SortComparisonType { Default, CaseInsensitive }
    public enum UltraGridAction { AboveRow, BelowRow, FirstRowInGrid, LastRowInGrid, FirstRowInBand, LastRowInBand, NextRow, PrevRow, PageDownRow, PageUpRow, ToggleRowSelection }
    public enum GridEventIds { BeforeSelectChange, AfterSelectChange, AfterSortChange, InitializeRow, AfterRowActivate, DoubleClickRow, ClickCell }
    public enum ColumnStyle { Default }

    public class UltraGridOverride
    {
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public int CellPadding { get; set; }
        public int CellSpacing { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public int DefaultRowHeight { get; set; }
        public int MaxSelectedRows { get; set; }
        public FixedRowSortOrder FixedRowSortOrder { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public DefaultableBoolean WrapHeaderText { get; set; }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance RowAlternateAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance SelectedRowAppearance { get; set; } = new Appearance();
    }

    public class GroupByBox
    {
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; } = true;
        public string Prompt { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public Appearance PromptAppearance { get; set; } = new Appearance();
    }

    public class ColScrollRegion { public ColScrollRegion(int width) { Width = width; } public int Width { get; set; } }
    public class ColScrollRegionsCollection : List<ColScrollRegion> { }

    public class VisibleRow { internal VisibleRow(UltraGridRow row) { Row = row; } public UltraGridRow Row { get; } }

    /// <summary>The rows on screen.</summary>
    public class RowScrollRegion
    {
        readonly UltraGrid _grid;
        internal RowScrollRegion(UltraGrid grid) { _grid = grid; }
        public List<VisibleRow> VisibleRows
        {
            get
            {
                var list = new List<VisibleRow>();
                int first = _grid.FirstDisplayedScrollingRowIndex;
                if (first < 0) return list;
                for (int i = first, n = 0; i < _grid.BaseRows.Count && n <= _grid.DisplayedRowCount(true); i++, n++)
                    if (!_grid.BaseRows[i].IsNewRow) list.Add(new VisibleRow(_grid.Wrap(_grid.BaseRows[i])));
                return list;
            }
        }
    }

    /// <summary>The whole grid as one element; a point maps to the row under it.</summary>
    public class UltraGridUIElement : UIElement
    {
        readonly UltraGrid _grid;
        internal UltraGridUIElement(UltraGrid grid) : base(null, grid, grid) { _grid = grid; }
        public override UIElement ElementFromPoint(Point point)
        {
            var hit = _grid.HitTest(point.X, point.Y);
            return hit.RowIndex >= 0 && !_grid.BaseRows[hit.RowIndex].IsNewRow ? new RowUIElement(this, _grid.Wrap(_grid.BaseRows[hit.RowIndex])) : (UIElement)this;
        }
        public override UIElement LastElementEntered { get { return ElementFromPoint(_grid.PointToClient(Control.MousePosition)); } }
    }
    public class RowUIElement : UIElement { internal RowUIElement(UIElement parent, UltraGridRow row) : base(parent, parent.Control, row) { } }

    /// <summary>Layout of the grid: the band(s) with their columns and the settings the designer sets.</summary>
    public class UltraGridLayout
    {
        readonly UltraGrid _grid;
        public UIElementBorderStyle BorderStyle { get; set; }
        internal UltraGridLayout(UltraGrid grid) { _grid = grid; Bands = new BandsCollection(grid); UIElement = new UltraGridUIElement(grid); RowScrollRegions = new List<RowScrollRegion> { new RowScrollRegion(grid) }; }
        public UltraGrid Grid { get { return _grid; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public UltraGridOverride Override { get; set; } = new UltraGridOverride();
        public BandsCollection Bands { get; }
        public BandsCollection BandsSerializer { get { return Bands; } }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public AutoFitStyle AutoFitStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public int InterBandSpacing { get; set; }
        public ValueListsCollection ValueLists { get; } = new ValueListsCollection();
        public ColScrollRegionsCollection ColScrollRegions { get; } = new ColScrollRegionsCollection();
        public List<RowScrollRegion> RowScrollRegions { get; }
        public UltraGridUIElement UIElement { get; }
        public ScrollBarLook ScrollBarLook { get; set; } = new ScrollBarLook();
        /// <summary>Saves column widths, order and hiding of band 0.</summary>
        public void Save(System.IO.Stream stream) { var w = new System.IO.StreamWriter(stream); foreach (var c in Bands[0].Columns) w.WriteLine(c.Key + "\t" + c.Width + "\t" + c.Header.VisiblePosition + "\t" + c.Hidden); w.Flush(); }
        public void Save(string file) { using (var f = System.IO.File.Create(file)) Save(f); }
        public void Load(string file) { using (var f = System.IO.File.OpenRead(file)) Load(f); }
        public void Load(System.IO.Stream stream)
        {
            var r = new System.IO.StreamReader(stream); string line;
            while ((line = r.ReadLine()) != null)
            {
                var p = line.Split('\t');
                if (p.Length == 4 && Bands[0].Columns.Exists(p[0])) { var c = Bands[0].Columns[p[0]]; c.Width = int.Parse(p[1]); c.Header.VisiblePosition = int.Parse(p[2]); c.Hidden = bool.Parse(p[3]); }
            }
            _grid.ApplyLayout();
        }
    }

    public class BandsCollection : KeyedCollection<UltraGridBand>
    {
        readonly UltraGrid _grid;
        internal BandsCollection(UltraGrid grid) : base(b => b.Key) { _grid = grid; }
        UltraGridBand _auto;
        public new UltraGridBand this[int index] { get { if (index == 0 && Count == 0) base.Add(_auto = new UltraGridBand("Band 0", -1)); return Items[index]; } }
        /// <summary>A designer band replaces the band made on first use.</summary>
        public override UltraGridBand Add(UltraGridBand band) { if (_auto != null) { Items.Remove(_auto); _auto = null; } Items.Add(band); OnAdded(band); return band; }
        protected override void OnAdded(UltraGridBand band) { band.Grid = _grid; band.Index = Items.IndexOf(band); }
    }

    public class BandHeader { public int Height { get { return 22; } } public string Caption { get; set; } public Appearance Appearance { get; set; } = new Appearance(); }

    public class CardSettings { public string CaptionField { get; set; } public int Width { get; set; } }

    public class UltraGridBand : KeyedSubObjectBase
    {
        public UltraGridBand(string key, int parentIndex) { Key = key; Columns = new ColumnsCollection(this); }
        internal UltraGrid Grid;
        public int Index { get; internal set; }
        public ColumnsCollection Columns { get; }
        public UltraGridOverride Override { get; set; } = new UltraGridOverride();
        public CardSettings CardSettings { get; } = new CardSettings();
        public bool CardView { get; set; }
        public bool ColHeadersVisible { get { return Grid == null || Grid.ColumnHeadersVisible; } set { _colHeaders = value; if (Grid != null) Grid.ColumnHeadersVisible = value; } }
        internal bool _colHeaders = true;
        public bool Hidden { get; set; }
        public BandHeader Header { get; } = new BandHeader();
        public ColumnsCollection SortedColumns { get { return Columns; } }
        public UltraGridLayout Layout { get { return Grid?.DisplayLayout; } }
    }

    public class ColumnsCollection : KeyedCollection<UltraGridColumn>
    {
        readonly UltraGridBand _band;
        internal ColumnsCollection(UltraGridBand band) : base(c => c.Key) { _band = band; }
        public UltraGridColumn Add(string key) { return Add(new UltraGridColumn(key)); }
        public UltraGridColumn Add(string key, string caption) { var c = Add(new UltraGridColumn(key)); c.Header.Caption = caption; return c; }
        protected override void OnAdded(UltraGridColumn c) { c.Band = _band; _band.Grid?.ApplyColumn(c); }
        public override void Remove(UltraGridColumn c) { base.Remove(c); if (c.Column != null && c.Unbound) _band.Grid?.Columns.Remove(c.Column); }
        /// <summary>Removes the columns that the data source does not have.</summary>
        public void ClearUnbound() { foreach (var c in this.ToArrayOf()) if (c.Unbound) Remove(c); }
        public void RefreshSort(bool regroup) { _band.Grid?.ApplyLayout(); }
        internal UltraGridColumn[] ToArrayOf() { return Items.ToArray(); }
    }

    public class ColumnHeader
    {
        readonly UltraGridColumn _col; string _caption; int _pos = -1;
        internal ColumnHeader(UltraGridColumn col) { _col = col; }
        public string Caption { get { return _caption ?? _col.Column?.HeaderText ?? _col.Key; } set { _caption = value; _col.Apply(); } }
        public int VisiblePosition { get { return _pos >= 0 || _col.Column == null ? _pos : _col.Column.DisplayIndex; } set { _pos = value; _col.Apply(); } }
        public string ToolTipText { get { return _col.Column?.ToolTipText; } set { if (_col.Column != null) _col.Column.ToolTipText = value; _tip = value; } }
        internal string _tip;
        internal bool HasCaption { get { return _caption != null; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public bool Fixed { get; set; }
    }

    /// <summary>A column of band 0, applied to the DataGridView column bound to the property of the same name.</summary>
    public class UltraGridColumn : KeyedSubObjectBase
    {
        bool _hidden; int _width; Activation _act;
        public UltraGridColumn(string key) { Key = key; Header = new ColumnHeader(this); CellAppearance.Changed += (s, e) => Apply(); }
        public UltraGridColumn(string key, int index) : this(key) { }
        public UltraGridColumn(string key, int index, int valueList) : this(key) { }
        public UltraGridColumn(string key, int index, object valueList, int sortIndex, SortIndicator sort, bool groupBy) : this(key) { SortIndicator = sort; }
        internal DataGridViewColumn Column;
        internal bool Unbound;
        public UltraGridBand Band { get; internal set; }
        public ColumnHeader Header { get; }
        public int Index { get { return Column?.Index ?? Band?.Columns.IndexOf(this) ?? -1; } }
        public bool Hidden { get { return _hidden; } set { _hidden = value; Apply(); } }
        public int Width { get { return Column?.Width ?? _width; } set { _width = value; Apply(); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public Activation CellActivation { get { return _act; } set { _act = value; Apply(); } }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Type DataType { get; set; }
        public string Format { get; set; }
        public object DefaultCellValue { get; set; }
        public Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public SortComparisonType SortComparisonType { get; set; }
        public SortIndicator SortIndicator { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public ColumnStyle Style { get; set; }
        public ValueList ValueList { get; set; }
        public EmbeddableEditorBase Editor { get; set; }
        public bool IsBound { get { return !Unbound; } }
        public string ForceApplyResources { get; set; }

        internal void Apply()
        {
            var c = Column; if (c == null) return;
            c.Visible = !_hidden;
            if (_width > 0 && c.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) c.FillWeight = _width; // fitted columns share the width as their widths do
            else if (_width > 0) c.Width = _width;
            if (MinWidth > 0) c.MinimumWidth = Math.Min(MinWidth, c.Width);
            if (Header.HasCaption) c.HeaderText = Header.Caption;
            if (Header._tip != null) c.ToolTipText = Header._tip;
            if (Header.VisiblePosition >= 0 && c.DataGridView != null) c.DisplayIndex = Math.Min(Header.VisiblePosition, c.DataGridView.Columns.Count - 1);
            c.ReadOnly = _act == Activation.NoEdit || _act == Activation.Disabled || _act == Activation.ActivateOnly;
            if (Format != null) c.DefaultCellStyle.Format = Format;
            if (!CellAppearance.BackColor.IsEmpty) c.DefaultCellStyle.BackColor = CellAppearance.BackColor;
            if (!CellAppearance.ForeColor.IsEmpty) c.DefaultCellStyle.ForeColor = CellAppearance.ForeColor;
            if (CellAppearance.TextHAlign != HAlign.Default) c.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)Appearance.Align(CellAppearance.TextHAlign, VAlign.Middle);
        }
    }

    /// <summary>A cell of a row: its value and appearance.</summary>
    public class UltraGridCell
    {
        readonly DataGridViewCell _cell; Appearance _app;
        internal UltraGridCell(UltraGridRow row, DataGridViewCell cell) { Row = row; _cell = cell; }
        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get { return Row.Band.Columns.Exists(_cell.OwningColumn.Name) ? Row.Band.Columns[_cell.OwningColumn.Name] : null; } }
        public object Value { get { return _cell.Value; } set { _cell.Value = value; } }
        public string Text { get { return Convert.ToString(_cell.FormattedValue); } }
        public string GetText(MaskMode mode) { return Text; }
        public Activation Activation { get { return _cell.ReadOnly ? Activation.NoEdit : Activation.AllowEdit; } set { _cell.ReadOnly = value != Activation.AllowEdit; } }
        public object Tag { get { return _cell.Tag; } set { _cell.Tag = value; } }
        public string ToolTipText { get { return _cell.ToolTipText; } set { _cell.ToolTipText = value; } }
        public bool Selected { get { return _cell.Selected; } set { _cell.Selected = value; } }
        public void Activate() { _cell.DataGridView.CurrentCell = _cell; }
        public Appearance Appearance
        {
            get
            {
                if (_app == null) { _app = new Appearance(); _app.Changed += (s, e) => UltraGridRow.Style(_cell.Style, _app); }
                return _app;
            }
            set { _app = value; UltraGridRow.Style(_cell.Style, value); }
        }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        readonly UltraGridRow _row;
        internal CellsCollection(UltraGridRow row) { _row = row; }
        public int Count { get { return _row.GridRow.Cells.Count; } }
        public UltraGridCell this[int index] { get { return new UltraGridCell(_row, _row.GridRow.Cells[index]); } }
        public UltraGridCell this[string key] { get { return new UltraGridCell(_row, _row.GridRow.Cells[_row.Grid.ColumnFor(key).Index]); } }
        public UltraGridCell this[UltraGridColumn column] { get { return this[column.Key]; } }
        public bool Exists(string key) { return _row.Grid.Columns.Contains(key); }
        public IEnumerator<UltraGridCell> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A row: wraps the DataGridView row; ListObject is the bound item.</summary>
    public class UltraGridRow
    {
        Appearance _app;
        internal UltraGridRow(UltraGrid grid, DataGridViewRow row) { Grid = grid; GridRow = row; Cells = new CellsCollection(this); }
        internal UltraGrid Grid;
        internal DataGridViewRow GridRow;
        public CellsCollection Cells { get; }
        public object ListObject { get { return GridRow.DataBoundItem; } }
        public int ListIndex { get { return GridRow.Index; } }
        public int Index { get { return GridRow.Index; } }
        public UltraGridBand Band { get { return Grid.DisplayLayout.Bands[0]; } }
        public bool IsDataRow { get { return !GridRow.IsNewRow; } }
        public object Tag { get; set; }
        public string Description { get; set; }
        public bool Selected { get { return GridRow.Selected; } set { GridRow.Selected = value; } }
        public bool Hidden { get { return !GridRow.Visible; } set { if (Grid.CurrentCell != null && Grid.CurrentCell.RowIndex == GridRow.Index && value) Grid.CurrentCell = null; GridRow.Visible = !value; } }
        public bool Fixed { get { return GridRow.Frozen; } set { GridRow.Frozen = value; } }
        public int Height { get { return GridRow.Height; } set { GridRow.Height = value; } }
        public bool Activated { get { return Grid.CurrentRow == GridRow; } set { if (value) Activate(); } }
        public Activation Activation { get { return GridRow.ReadOnly ? Activation.NoEdit : Activation.AllowEdit; } set { GridRow.ReadOnly = value != Activation.AllowEdit; } }
        public bool Activate()
        {
            foreach (DataGridViewCell c in GridRow.Cells) if (c.Visible) { Grid.CurrentCell = c; return true; }
            return false;
        }
        public void Refresh() { Grid.InvalidateRow(GridRow.Index); }
        public void Refresh(RefreshRow action) { if (action == RefreshRow.FireInitializeRow) Grid.FireInitializeRow(this, true); else Refresh(); }
        public UltraGridRow GetSibling(SiblingRow which)
        {
            var rows = Grid.Rows; int i = Index;
            int j = which == SiblingRow.First ? 0 : which == SiblingRow.Last ? rows.Count - 1 : which == SiblingRow.Next ? i + 1 : i - 1;
            return j >= 0 && j < rows.Count && j != i ? rows[j] : null;
        }
        public Appearance Appearance
        {
            get
            {
                if (_app == null) { _app = new Appearance(); _app.Changed += (s, e) => Style(GridRow.DefaultCellStyle, _app); }
                return _app;
            }
            set { _app = value; Style(GridRow.DefaultCellStyle, value); }
        }
        internal static void Style(DataGridViewCellStyle style, Appearance a)
        {
            style.BackColor = a.BackColor; style.ForeColor = a.ForeColor;
            if (a.TextHAlign != HAlign.Default) style.Alignment = (DataGridViewContentAlignment)Appearance.Align(a.TextHAlign, a.TextVAlign);
        }
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        readonly UltraGrid _grid;
        internal RowsCollection(UltraGrid grid) { _grid = grid; }
        IEnumerable<DataGridViewRow> Data() { foreach (DataGridViewRow r in _grid.BaseRows) if (!r.IsNewRow) yield return r; }
        public int Count { get { return _grid.BaseRows.Count - (_grid.AllowUserToAddRows ? 1 : 0); } }
        public UltraGridRow this[int index] { get { return _grid.Wrap(_grid.BaseRows[index]); } }
        public UltraGridBand Band { get { return _grid.DisplayLayout.Bands[0]; } }
        public UltraGridRow GetRowWithListIndex(int listIndex) { return listIndex >= 0 && listIndex < Count ? this[listIndex] : null; }
        public void Refresh(RefreshRow action)
        {
            if (action == RefreshRow.ReloadData) _grid.DataBind();
            else if (action == RefreshRow.FireInitializeRow) foreach (var r in this) _grid.FireInitializeRow(r, true);
            else _grid.Invalidate();
        }
        public UltraGridRow[] All { get { var l = new List<UltraGridRow>(this); return l.ToArray(); } }
        public IEnumerator<UltraGridRow> GetEnumerator() { foreach (var r in Data()) yield return _grid.Wrap(r); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        readonly UltraGrid _grid;
        internal SelectedRowsCollection(UltraGrid grid) { _grid = grid; }
        List<UltraGridRow> List() { var l = new List<UltraGridRow>(); foreach (DataGridViewRow r in _grid.SelectedRows) if (!r.IsNewRow) l.Add(_grid.Wrap(r)); l.Sort((a, b) => a.Index.CompareTo(b.Index)); return l; }
        public int Count { get { return List().Count; } }
        public UltraGridRow this[int index] { get { return List()[index]; } }
        public void Clear() { _grid.ClearSelection(); }
        public void Add(UltraGridRow row) { row.Selected = true; }
        public IEnumerator<UltraGridRow> GetEnumerator() { return List().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Selected
    {
        internal Selected(UltraGrid grid) { Rows = new SelectedRowsCollection(grid); }
        public SelectedRowsCollection Rows { get; }
    }

    /// <summary>Switches grid events off and on (a disabled event is not raised).</summary>
    public class GridEventManager
    {
        readonly HashSet<GridEventIds> _off = new HashSet<GridEventIds>();
        public void SetEnabled(GridEventIds id, bool enabled) { if (enabled) _off.Remove(id); else _off.Add(id); }
        public bool IsEnabled(GridEventIds id) { return !_off.Contains(id); }
    }

    public class InitializeRowEventArgs : EventArgs { public InitializeRowEventArgs(UltraGridRow row, bool re) { Row = row; ReInitialize = re; } public UltraGridRow Row { get; } public bool ReInitialize { get; } }
    public class DoubleClickRowEventArgs : EventArgs { public DoubleClickRowEventArgs(UltraGridRow row) { Row = row; } public UltraGridRow Row { get; } }
    public class ClickCellEventArgs : EventArgs { public ClickCellEventArgs(UltraGridCell cell) { Cell = cell; } public UltraGridCell Cell { get; } }
    public class InitializeLayoutEventArgs : EventArgs { public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; } public UltraGridLayout Layout { get; } }
    public class FilterRowEventArgs : EventArgs { public FilterRowEventArgs(UltraGridRow row) { Row = row; } public UltraGridRow Row { get; } public bool RowFilteredOut { get; set; } }
    public class RowScrollRegionEventArgs : EventArgs { public RowScrollRegionEventArgs(RowScrollRegion r) { RowScrollRegion = r; } public RowScrollRegion RowScrollRegion { get; } }
    public class RowEventArgs : EventArgs { public RowEventArgs(UltraGridRow row) { Row = row; } public UltraGridRow Row { get; } }
    public class BandEventArgs : EventArgs { public BandEventArgs(UltraGridBand band) { Band = band; } public UltraGridBand Band { get; } }
    public class CellEventArgs : EventArgs { public CellEventArgs(UltraGridCell cell) { Cell = cell; } public UltraGridCell Cell { get; } }
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void FilterRowEventHandler(object sender, FilterRowEventArgs e);
    public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void BandEventHandler(object sender, BandEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    /// <summary>The grid: a DataGridView with the band/row/cell model and events of the code.</summary>
    public class UltraGrid : DataGridView
    {
        readonly Dictionary<DataGridViewRow, UltraGridRow> _rows = new Dictionary<DataGridViewRow, UltraGridRow>();
        int _activeIndex = -1; bool _layoutDone, _bound;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            Selected = new Selected(this);
            AllowUserToAddRows = false; AllowUserToDeleteRows = false; AllowUserToResizeRows = false;
            RowHeadersVisible = false; SelectionMode = DataGridViewSelectionMode.FullRowSelect; MultiSelect = false;
            BackgroundColor = SystemColors.Window; ReadOnly = false;
        }

        public UltraGridLayout DisplayLayout { get; }
        public new RowsCollection Rows { get; }
        // The rows exist as soon as the data source is bound, shown or not: asked for before, the grid binds in a context of its own.
        internal DataGridViewRowCollection BaseRows { get { if (!_bound && DataSource != null && !IsHandleCreated) { _bound = true; BindingContext = new BindingContext(); } return base.Rows; } }
        public Selected Selected { get; }
        public GridEventManager EventManager { get; } = new GridEventManager();
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public UltraGridRow ActiveRow { get { return CurrentRow == null || CurrentRow.IsNewRow ? null : Wrap(CurrentRow); } set { if (value == null) CurrentCell = null; else value.Activate(); } }

        public event InitializeRowEventHandler InitializeRow;
        public event InitializeLayoutEventHandler InitializeLayout;
        public event EventHandler AfterRowActivate;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event ClickCellEventHandler ClickCell;
        public event FilterRowEventHandler FilterRow;
        public event RowScrollRegionEventHandler AfterRowRegionScroll;
        public event RowScrollRegionEventHandler AfterRowRegionSize;
        public event EventHandler AfterRowsDeleted;
        public event RowEventHandler AfterRowInsert;
        public event BandEventHandler AfterSortChange;
        public event EventHandler AfterSelectChange;
        public event CellEventHandler AfterCellUpdate;

        internal UltraGridRow Wrap(DataGridViewRow row)
        {
            if (!_rows.TryGetValue(row, out var w)) _rows[row] = w = new UltraGridRow(this, row);
            return w;
        }
        bool On(GridEventIds id) { return EventManager.IsEnabled(id); }

        internal void FireInitializeRow(UltraGridRow row, bool re)
        {
            if (On(GridEventIds.InitializeRow)) InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, re));
            if (FilterRow != null) { var e = new FilterRowEventArgs(row); FilterRow(this, e); row.Hidden = e.RowFilteredOut; }
        }

        /// <summary>Binds the data source again (list contents changed).</summary>
        public void DataBind()
        {
            if (DataSource == null) return;
            if (BindingContext != null && BindingContext[DataSource, DataMember] is CurrencyManager cm) cm.Refresh();
            else { var ds = DataSource; DataSource = null; DataSource = ds; }
        }
        public void UpdateData() { EndEdit(); }
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { EndUpdate(true); }
        public void EndUpdate(bool invalidate) { ResumeLayout(); if (invalidate) Invalidate(); }
        public UltraGridRow GetSelectedRow() { return Selected.Rows.Count > 0 ? Selected.Rows[0] : null; }
        protected override void OnCreateControl() { base.OnCreateControl(); ApplyLayout(); }

        /// <summary>Moves the active row; false if there is no row to move to.</summary>
        public bool PerformAction(UltraGridAction action)
        {
            int n = Rows.Count; if (n == 0) return false;
            int cur = CurrentRow?.Index ?? -1, to;
            switch (action)
            {
                case UltraGridAction.AboveRow: case UltraGridAction.PrevRow: to = cur - 1; break;
                case UltraGridAction.BelowRow: case UltraGridAction.NextRow: to = cur < 0 ? -1 : cur + 1; break;
                case UltraGridAction.FirstRowInGrid: case UltraGridAction.FirstRowInBand: to = 0; break;
                case UltraGridAction.LastRowInGrid: case UltraGridAction.LastRowInBand: to = n - 1; break;
                case UltraGridAction.PageDownRow: to = Math.Min(n - 1, cur + Math.Max(1, DisplayedRowCount(false))); break;
                case UltraGridAction.PageUpRow: to = Math.Max(0, cur - Math.Max(1, DisplayedRowCount(false))); break;
                case UltraGridAction.ToggleRowSelection: if (cur < 0) return false; base.Rows[cur].Selected = !base.Rows[cur].Selected; return true;
                default: return false;
            }
            if (to < 0 || to >= n || to == cur) return false;
            ClearSelection(); Rows[to].Activate(); Rows[to].Selected = true;
            return true;
        }

        internal DataGridViewColumn ColumnFor(string key)
        {
            foreach (DataGridViewColumn c in Columns) if (c.DataPropertyName == key) return c;
            return Columns[key] ?? throw new ArgumentException("No column " + key, nameof(key));
        }

        /// <summary>Joins a band column to its DataGridView column (adds an unbound one if the data has none).</summary>
        internal void ApplyColumn(UltraGridColumn col)
        {
            DataGridViewColumn dc = null;
            foreach (DataGridViewColumn c in Columns) if (c.DataPropertyName == col.Key) { dc = c; break; }
            // the column made for the key before the data was bound gives way to the data's own
            if (dc != null && col.Unbound && col.Column != null && col.Column != dc) { Columns.Remove(col.Column); col.Unbound = false; }
            if (dc == null) foreach (DataGridViewColumn c in Columns) if (c.Name == col.Key) { dc = c; break; }
            if (dc == null)
            {
                if (DataSource != null && col.Band != null && col.Band.Columns.Count > 0 && !IsHandleCreated && Columns.Count == 0) return;
                if (DisplayLayout.Bands.Exists(col.Key)) return; // a child band's column shows as that band's rows, not as a column
                dc = col.DataType == typeof(bool) ? new DataGridViewCheckBoxColumn() : col.DataType != null && typeof(Image).IsAssignableFrom(col.DataType) ? new DataGridViewImageColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                dc.Name = col.Key; dc.HeaderText = col.Key; col.Unbound = true;
                Columns.Add(dc);
            }
            dc.Name = col.Key;
            col.Column = dc;
            col.Apply();
        }

        /// <summary>Applies the layout (band 0 columns and overrides) to the DataGridView.</summary>
        internal void ApplyLayout()
        {
            var band = DisplayLayout.Bands[0];
            foreach (DataGridViewColumn c in Columns)
            {
                string key = string.IsNullOrEmpty(c.DataPropertyName) ? c.Name : c.DataPropertyName;
                if (!band.Columns.Exists(key)) band.Columns.Add(new UltraGridColumn(key) { DataType = c.ValueType });
            }
            AutoSizeColumnsMode = DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            foreach (var c in band.Columns.ToArrayOf()) ApplyColumn(c);
            var o = DisplayLayout.Override; var bo = band.Override;
            if (o.SelectTypeRow != SelectType.Default) MultiSelect = o.SelectTypeRow == SelectType.Extended || o.SelectTypeRow == SelectType.ExtendedAutoDrag;
            var click = bo.CellClickAction != CellClickAction.Default ? bo.CellClickAction : o.CellClickAction;
            SelectionMode = click == CellClickAction.CellSelect || click == CellClickAction.Edit || click == CellClickAction.EditAndSelectText ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            if (click == CellClickAction.RowSelect) ReadOnly = true;
            if (o.AllowUpdate == DefaultableBoolean.False) ReadOnly = true;
            AllowUserToDeleteRows = o.AllowDelete == DefaultableBoolean.True;
            AllowUserToOrderColumns = o.AllowColMoving != AllowColMoving.NotAllowed && o.AllowColMoving != AllowColMoving.Default;
            RowHeadersVisible = o.RowSelectors == DefaultableBoolean.True;
            ColumnHeadersVisible = band._colHeaders;
            if (o.DefaultRowHeight > 0) RowTemplate.Height = o.DefaultRowHeight;
            var sort = o.HeaderClickAction == HeaderClickAction.SortMulti || o.HeaderClickAction == HeaderClickAction.SortSingle ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            foreach (DataGridViewColumn c in Columns) c.SortMode = sort;
            ShowBackColor();
            UltraGridRow.Style(DefaultCellStyle, o.CellAppearance.BackColor.IsEmpty ? new Appearance { BackColor = SystemColors.Window, ForeColor = SystemColors.ControlText } : o.CellAppearance);
            if (DefaultCellStyle.ForeColor.IsEmpty) DefaultCellStyle.ForeColor = SystemColors.ControlText; // Mono paints an empty colour as none
            if (!o.RowAlternateAppearance.BackColor.IsEmpty) AlternatingRowsDefaultCellStyle.BackColor = o.RowAlternateAppearance.BackColor;
            var sel = o.SelectedRowAppearance; // a gradient shows as the mean of its two colours
            if (!sel.BackColor.IsEmpty) DefaultCellStyle.SelectionBackColor = sel.BackGradientStyle <= GradientStyle.None || sel.BackColor2.IsEmpty ? sel.BackColor
                : Color.FromArgb((sel.BackColor.R + sel.BackColor2.R) / 2, (sel.BackColor.G + sel.BackColor2.G) / 2, (sel.BackColor.B + sel.BackColor2.B) / 2);
            if (!o.SelectedRowAppearance.ForeColor.IsEmpty) DefaultCellStyle.SelectionForeColor = o.SelectedRowAppearance.ForeColor;
            if (AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill) PerformLayout(); // Mono fits the columns when it lays the grid out
        }

        /// <summary>The layout's background as it shows: a see-through one (Transparent) lets the colour of the controls behind show.</summary>
        void ShowBackColor()
        {
            var color = DisplayLayout.Appearance.BackColor; if (color.IsEmpty) return;
            for (Control p = Parent; color.A < 255 && p != null; p = p.Parent) color = p.BackColor;
            BackgroundColor = color.A < 255 ? SystemColors.Window : color;
        }
        protected override void OnParentBackColorChanged(EventArgs e) { base.OnParentBackColorChanged(e); ShowBackColor(); }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            ApplyLayout();
            if (!_layoutDone) { _layoutDone = true; InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout)); }
            if (e.ListChangedType == ListChangedType.Reset) { _rows.Clear(); foreach (var r in Rows) FireInitializeRow(r, false); }
        }
        protected override void OnDataSourceChanged(EventArgs e) { _layoutDone = false; _rows.Clear(); _activeIndex = -1; _bound = false; base.OnDataSourceChanged(e); }
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            if (DataSource == null || e.RowCount != 1 || e.RowIndex >= base.Rows.Count || base.Rows[e.RowIndex].IsNewRow) return;
            var row = Wrap(base.Rows[e.RowIndex]);
            FireInitializeRow(row, false); AfterRowInsert?.Invoke(this, new RowEventArgs(row));
        }
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e) { base.OnRowsRemoved(e); _rows.Clear(); AfterRowsDeleted?.Invoke(this, EventArgs.Empty); }
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            int i = CurrentCell?.RowIndex ?? -1;
            if (i != _activeIndex) { _activeIndex = i; if (i >= 0 && On(GridEventIds.AfterRowActivate)) AfterRowActivate?.Invoke(this, EventArgs.Empty); }
        }
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (DisplayLayout.Override.SelectTypeRow == SelectType.None && SelectedCells.Count > 0) { ClearSelection(); return; } // rows that can't be selected
            base.OnSelectionChanged(e);
            if (On(GridEventIds.AfterSelectChange)) AfterSelectChange?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex >= 0 && On(GridEventIds.DoubleClickRow)) DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(Wrap(base.Rows[e.RowIndex])));
        }
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && On(GridEventIds.ClickCell)) ClickCell?.Invoke(this, new ClickCellEventArgs(new UltraGridCell(Wrap(base.Rows[e.RowIndex]), base.Rows[e.RowIndex].Cells[e.ColumnIndex])));
        }
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) AfterCellUpdate?.Invoke(this, new CellEventArgs(new UltraGridCell(Wrap(base.Rows[e.RowIndex]), base.Rows[e.RowIndex].Cells[e.ColumnIndex])));
        }
        protected override void OnSorted(EventArgs e) { base.OnSorted(e); _rows.Clear(); if (On(GridEventIds.AfterSortChange)) AfterSortChange?.Invoke(this, new BandEventArgs(DisplayLayout.Bands[0])); }
        protected override void OnScroll(ScrollEventArgs e) { base.OnScroll(e); AfterRowRegionScroll?.Invoke(this, new RowScrollRegionEventArgs(DisplayLayout.RowScrollRegions[0])); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); AfterRowRegionSize?.Invoke(this, new RowScrollRegionEventArgs(DisplayLayout.RowScrollRegions[0])); }
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }
    }
}
