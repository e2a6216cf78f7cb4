// Stand-in for the Infragistics list view (Infragistics.Win.UltraWinListView, on ListView in Details view), tree
// (Infragistics.Win.UltraWinTree, on TreeView) and data source (Infragistics.Win.UltraWinDataSource: a bindable list of
// rows whose columns are given by the band, so that a grid or any WinForms list binding shows them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle { Details }
    public enum SelectionType { Default, Single, Extended }
    public enum Sorting { None, Ascending, Descending }
    public enum CheckBoxStyle { None, CheckBox }
    public enum UltraListViewAction { SelectSingleItem, SelectNextItem, SelectPreviousItem, SelectFirstItem }

    public class UltraListViewSubItem
    {
        public UltraListViewSubItem() { }
        public UltraListViewSubItem(object value) { Value = value; }
        public object Value { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public override string ToString() { return Convert.ToString(Value); }
    }

    /// <summary>An item: its value is the main column text, the sub items fill the other columns.</summary>
    public class UltraListViewItem : ListViewItem
    {
        object _value; string _key;
        public UltraListViewItem(string key) : this(key, null, null) { }
        public UltraListViewItem(object value, UltraListViewSubItem[] subItems) : this(null, value, subItems) { }
        public UltraListViewItem(string key, object value, UltraListViewSubItem[] subItems)
        {
            _key = key; Value = value ?? key;
            if (subItems != null) foreach (var s in subItems) SubItems.Add(Convert.ToString(s?.Value)).Tag = s;
            Appearance.Changed += (s, e) => { if (Appearance.Image is Image img && ListView?.SmallImageList != null) ImageIndex = ((UltraListView)ListView).ImageIndexOf(img); if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor; };
        }
        public string Key { get { return _key; } set { _key = value; Name = value; } }
        public object Value { get { return _value; } set { _value = value; Text = Convert.ToString(value); } }
        public bool Enabled { get; set; } = true;
        public CheckState CheckState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value == CheckState.Checked; } }
        public Appearance Appearance { get; } = new Appearance();
        public new UltraListViewGroup Group { get { return _group; } set { _group = value; base.Group = value?.Group; } }
        UltraListViewGroup _group;
        public bool IsActive { get { return ListView?.FocusedItem == this; } }
        public void Activate() { if (ListView != null) { ListView.FocusedItem = this; EnsureVisible(); } }
        internal void Refresh()
        {
            if (Appearance.Image is Image img && ListView is UltraListView lv) ImageIndex = lv.ImageIndexOf(img);
            for (int i = 1; i < SubItems.Count; i++) if (SubItems[i].Tag is UltraListViewSubItem s) SubItems[i].Text = Convert.ToString(s.Value);
        }
    }

    public class UltraListViewGroup : KeyedSubObjectBase
    {
        internal readonly ListViewGroup Group;
        public UltraListViewGroup(string key, string text) { Key = key; Group = new ListViewGroup(key, text); }
        public string Text { get { return Group.Header; } set { Group.Header = value; } }
    }

    public class UltraListViewItemsCollection : IEnumerable<UltraListViewItem>
    {
        readonly UltraListView _view;
        internal UltraListViewItemsCollection(UltraListView view) { _view = view; }
        public int Count { get { return _view.BaseItems.Count; } }
        public UltraListViewItem this[int index] { get { return (UltraListViewItem)_view.BaseItems[index]; } }
        public UltraListViewItem this[string key] { get { foreach (var i in this) if (i.Key == key) return i; return null; } }
        public UltraListViewItem Add(string key, object value) { return Add(new UltraListViewItem(key, value, null)); }
        public UltraListViewItem Add(UltraListViewItem item) { _view.BaseItems.Add(item); item.Refresh(); return item; }
        public void AddRange(UltraListViewItem[] items) { _view.BaseItems.AddRange(items); foreach (var i in items) i.Refresh(); }
        public void Remove(UltraListViewItem item) { _view.BaseItems.Remove(item); }
        public void Clear() { _view.BaseItems.Clear(); }
        public bool Exists(string key) { return this[key] != null; }
        public IEnumerator<UltraListViewItem> GetEnumerator() { foreach (ListViewItem i in _view.BaseItems) yield return (UltraListViewItem)i; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraListViewColumn : KeyedSubObjectBase
    {
        internal readonly ColumnHeader Header = new ColumnHeader();
        public UltraListViewColumn() { }
        public UltraListViewColumn(string key) { Key = key; Text = key; }
        public string Text { get { return Header.Text; } set { Header.Text = value; } }
        public int Width { get { return Header.Width; } set { Header.Width = value; } }
        public Sorting Sorting { get; set; }
        public DefaultableBoolean ShowSortIndicators { get; set; }
        public Type DataType { get; set; }
        public string Format { get; set; }
    }

    public class UltraListViewSubItemColumnsCollection : KeyedCollection<UltraListViewColumn>
    {
        readonly UltraListView _view;
        internal UltraListViewSubItemColumnsCollection(UltraListView view) : base(c => c.Key) { _view = view; }
        public UltraListViewColumn Add(string key) { return Add(new UltraListViewColumn(key)); }
        protected override void OnAdded(UltraListViewColumn c) { _view.Columns.Add(c.Header); }
    }

    public class UltraListViewGroupsCollection : KeyedCollection<UltraListViewGroup>
    {
        readonly UltraListView _view;
        internal UltraListViewGroupsCollection(UltraListView view) : base(g => g.Key) { _view = view; }
        public UltraListViewGroup Add(string key, string text) { return Add(new UltraListViewGroup(key, text)); }
        protected override void OnAdded(UltraListViewGroup g) { _view.BaseGroups.Add(g.Group); }
    }

    public class ItemSettings { public SelectionType SelectionType { get; set; } public bool HideSelection { get; set; } public Appearance Appearance { get; set; } = new Appearance(); public DefaultableBoolean AllowEdit { get; set; } }
    public class ViewSettingsDetails { internal UltraListView View; public CheckBoxStyle CheckBoxStyle { get { return View.CheckBoxes ? CheckBoxStyle.CheckBox : CheckBoxStyle.None; } set { View.CheckBoxes = value != CheckBoxStyle.None; } } public bool FullRowSelect { get { return View.FullRowSelect; } set { View.FullRowSelect = value; } } public bool ColumnHeadersVisible { get; set; } = true; public Size ImageSize { get; set; } }

    /// <summary>The list view: a Details ListView with a main column and sub item columns.</summary>
    public class UltraListView : ListView, ISupportInitialize
    {
        public UltraListView()
        {
            base.View = System.Windows.Forms.View.Details; FullRowSelect = true; HideSelection = false; MultiSelect = false;
            SmallImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            Items = new UltraListViewItemsCollection(this);
            SubItemColumns = new UltraListViewSubItemColumnsCollection(this);
            Groups = new UltraListViewGroupsCollection(this);
            ViewSettingsDetails = new ViewSettingsDetails { View = this };
            Columns.Add(MainColumn.Header);
            MainColumn.Width = 200;
        }
        internal ListView.ListViewItemCollection BaseItems { get { return base.Items; } }
        internal ListViewGroupCollection BaseGroups { get { return base.Groups; } }
        public new UltraListViewItemsCollection Items { get; }
        public new UltraListViewGroupsCollection Groups { get; }
        public UltraListViewColumn MainColumn { get; } = new UltraListViewColumn("Main");
        public UltraListViewSubItemColumnsCollection SubItemColumns { get; }
        public ItemSettings ItemSettings { get; } = new ItemSettings();
        public ViewSettingsDetails ViewSettingsDetails { get; }
        public new UltraListViewStyle View { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public UltraListViewItem ActiveItem { get { return FocusedItem as UltraListViewItem; } }
        public new List<UltraListViewItem> CheckedItems { get { var l = new List<UltraListViewItem>(); foreach (ListViewItem i in base.CheckedItems) l.Add((UltraListViewItem)i); return l; } }
        public new List<UltraListViewItem> SelectedItems { get { var l = new List<UltraListViewItem>(); foreach (ListViewItem i in base.SelectedItems) l.Add((UltraListViewItem)i); return l; } }
        internal int ImageIndexOf(Image img) { int i = SmallImageList.Images.IndexOfKey(img.GetHashCode().ToString()); if (i < 0) { SmallImageList.Images.Add(img.GetHashCode().ToString(), img); i = SmallImageList.Images.Count - 1; } return i; }
        /// <summary>Selects the active (focused) item, or the next/previous/first/last one.</summary>
        public bool PerformAction(UltraListViewAction action, bool shift, bool ctrl)
        {
            if (base.Items.Count == 0) return false;
            int cur = FocusedItem?.Index ?? -1;
            int to = action == UltraListViewAction.SelectSingleItem ? Math.Max(cur, 0) : action == UltraListViewAction.SelectNextItem ? cur + 1 : action == UltraListViewAction.SelectPreviousItem ? cur - 1 : action == UltraListViewAction.SelectFirstItem ? 0 : base.Items.Count - 1;
            if (to < 0 || to >= base.Items.Count) return false;
            SelectedIndices.Clear(); base.Items[to].Selected = true; base.Items[to].Focused = true;
            return true;
        }
        protected override void OnItemCheck(ItemCheckEventArgs e) { if (!((UltraListViewItem)base.Items[e.Index]).Enabled) e.NewValue = e.CurrentValue; base.OnItemCheck(e); }
        public void BeginInit() { }
        public void EndInit() { if (ItemSettings.SelectionType == SelectionType.Extended) MultiSelect = true; Sorting = MainColumn.Sorting == UltraWinListView.Sorting.Ascending ? SortOrder.Ascending : MainColumn.Sorting == UltraWinListView.Sorting.Descending ? SortOrder.Descending : SortOrder.None; }
    }
}

namespace Infragistics.Win.UltraWinTree
{
    public enum NodeStyle { Default, Standard, CheckBox }

    public class Override { public NodeStyle NodeStyle { get; set; } }

    /// <summary>The child nodes of a node or of the tree.</summary>
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        readonly Func<TreeNodeCollection> _inner; readonly Func<UltraTree> _tree;
        internal TreeNodesCollection(Func<TreeNodeCollection> inner, Func<UltraTree> tree) { _inner = inner; _tree = tree; }
        public Override Override { get; } = new Override();
        public UltraTree Control { get { return _tree(); } }
        public int Count { get { return _inner().Count; } }
        public UltraTreeNode this[int index] { get { return (UltraTreeNode)_inner()[index]; } }
        public UltraTreeNode this[string key] { get { foreach (var n in this) if (n.Key == key) return n; return null; } }
        public UltraTreeNode Add(UltraTreeNode node) { _inner().Add(node); _tree()?.Refresh(); return node; }
        public UltraTreeNode Add(string key, string text) { return Add(new UltraTreeNode(key, text)); }
        public UltraTreeNode Add(string key) { return Add(new UltraTreeNode(key)); }
        public void AddRange(UltraTreeNode[] nodes) { foreach (var n in nodes) Add(n); }
        public void Remove(UltraTreeNode node) { _inner().Remove(node); }
        public void Clear() { _inner().Clear(); }
        public IEnumerator<UltraTreeNode> GetEnumerator() { foreach (TreeNode n in _inner()) yield return (UltraTreeNode)n; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A node; without text it shows its key.</summary>
    public class UltraTreeNode : TreeNode
    {
        public UltraTreeNode() : this(null, null) { }
        public UltraTreeNode(string key) : this(key, key) { }
        public UltraTreeNode(string key, string text) : base(text ?? key ?? "") { Name = key; Nodes = new TreeNodesCollection(() => base.Nodes, () => (UltraTree)TreeView); }
        public string Key { get { return Name; } set { Name = value; } }
        public new TreeNodesCollection Nodes { get; }
        public bool HasNodes { get { return base.Nodes.Count > 0; } }
        public Override Override { get; } = new Override();
        public CheckState CheckedState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value == CheckState.Checked; } }
        public bool Expanded { get { return IsExpanded; } set { if (value) Expand(); else Collapse(); } }
        public bool Visible { get; set; } = true;
        public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }
        public Appearance Appearance { get; set; } = new Appearance();
    }

    /// <summary>The tree: check boxes are shown when a node style says CheckBox.</summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        public UltraTree() { Nodes = new TreeNodesCollection(() => base.Nodes, () => this); HideSelection = false; }
        public new TreeNodesCollection Nodes { get; }
        public Override Override { get; set; } = new Override();
        public Color ImageTransparentColor { get; set; }
        public Color NodeConnectorColor { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public UltraTreeNode ActiveNode { get { return SelectedNode as UltraTreeNode; } set { SelectedNode = value; } }
        public new void Refresh()
        {
            bool check = Override.NodeStyle == NodeStyle.CheckBox || Nodes.Override.NodeStyle == NodeStyle.CheckBox;
            if (CheckBoxes != check) CheckBoxes = check;
        }
        public void BeginInit() { }
        public void EndInit() { Refresh(); }
    }
}

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>A column of the data source band.</summary>
    public class UltraDataColumn : KeyedSubObjectBase
    {
        public UltraDataColumn(string key) { Key = key; }
        public Type DataType { get; set; } = typeof(string);
        public object DefaultValue { get; set; }
        public bool ReadOnly { get; set; }
        public int Index { get; internal set; }
    }

    public class UltraDataColumnsCollection : KeyedCollection<UltraDataColumn>
    {
        public UltraDataColumnsCollection() : base(c => c.Key) { }
        public UltraDataColumn Add(string key) { return Add(new UltraDataColumn(key)); }
        public UltraDataColumn Add(string key, Type type) { return Add(new UltraDataColumn(key) { DataType = type }); }
        protected override void OnAdded(UltraDataColumn c) { c.Index = Items.Count - 1; }
    }

    public class UltraDataBand : KeyedSubObjectBase
    {
        public UltraDataColumnsCollection Columns { get; } = new UltraDataColumnsCollection();
    }

    /// <summary>A row: one value per band column; Tag holds the caller's object.</summary>
    public class UltraDataRow
    {
        internal UltraDataSource Source; internal readonly List<object> Values = new List<object>(); object[] _pairs;
        internal UltraDataRow(UltraDataSource source) { Attach(source); }
        /// <summary>A row not yet in a data source, with column key / value pairs.</summary>
        public UltraDataRow(object[] keysAndValues) { _pairs = keysAndValues; }
        internal void Attach(UltraDataSource source)
        {
            Source = source; Values.Clear();
            foreach (var c in source.Band.Columns) Values.Add(c.DefaultValue);
            for (int i = 0; _pairs != null && i + 1 < _pairs.Length; i += 2) Values[source.Band.Columns[(string)_pairs[i]].Index] = _pairs[i + 1];
        }
        public object Tag { get; set; }
        public int Index { get { return Source.Rows.IndexOf(this); } }
        public UltraDataBand Band { get { return Source.Band; } }
        public object this[int column] { get { return column < Values.Count ? Values[column] : null; } set { Store(column, value, true); } }
        public object this[string column] { get { return this[Source.Band.Columns[column].Index]; } set { this[Source.Band.Columns[column].Index] = value; } }
        public object this[UltraDataColumn column] { get { return this[column.Index]; } set { this[column.Index] = value; } }
        public void SetCellValue(UltraDataColumn column, object value) { Store(column.Index, value, true); }
        public void SetCellValue(string column, object value, bool notify) { SetCellValue(Source.Band.Columns[column].Index, value, notify); }
        /// <summary>With notify, the row is refreshed and CellDataUpdated raised, as for a user's edit (the browser's row click checks a data point so).</summary>
        public void SetCellValue(int column, object value, bool notify)
        {
            Store(column, value, notify);
            if (notify && Source != null) Source.OnCellDataUpdated(this, Source.Band.Columns[column], value);
        }
        void Store(int column, object value, bool refresh)
        {
            while (Values.Count <= column) Values.Add(null);
            Values[column] = value;
            if (refresh) Source.Rows.Changed(this);
        }
        internal void Edited(int column, object value) { SetCellValue(column, value, true); }
    }

    /// <summary>The rows, as a bindable list whose item properties are the band columns.</summary>
    public class UltraDataRowsCollection : BindingList<UltraDataRow>, ITypedList
    {
        readonly UltraDataSource _source;
        internal UltraDataRowsCollection(UltraDataSource source) { _source = source; AllowNew = false; }
        public UltraDataRow Add() { return Add(true); }
        public UltraDataRow Add(bool fire) { var r = new UltraDataRow(_source); base.Add(r); return r; }
        public UltraDataRow Add(object[] values) { var r = new UltraDataRow(_source); for (int i = 0; i < values.Length; i++) r.SetCellValue(i, values[i], false); base.Add(r); return r; }
        public void AddRange(object[] rows) { foreach (var r in rows) if (r is UltraDataRow row) { row.Attach(_source); base.Add(row); } else Add((object[])r); }
        internal void Changed(UltraDataRow row) { int i = IndexOf(row); if (i >= 0) ResetItem(i); }
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            var list = new List<PropertyDescriptor>();
            foreach (var c in _source.Band.Columns) list.Add(new ColumnDescriptor(c));
            return new PropertyDescriptorCollection(list.ToArray());
        }
        public string GetListName(PropertyDescriptor[] listAccessors) { return _source.Band.Key; }

        class ColumnDescriptor : PropertyDescriptor
        {
            readonly UltraDataColumn _c;
            public ColumnDescriptor(UltraDataColumn c) : base(c.Key, null) { _c = c; }
            public override Type ComponentType { get { return typeof(UltraDataRow); } }
            public override Type PropertyType { get { return _c.DataType ?? typeof(object); } }
            public override bool IsReadOnly { get { return _c.ReadOnly; } }
            public override object GetValue(object component) { return ((UltraDataRow)component)[_c.Index]; }
            public override void SetValue(object component, object value) { ((UltraDataRow)component).Edited(_c.Index, value); }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }

    public class CellDataUpdatedEventArgs : EventArgs
    {
        public CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column, object newValue) { Row = row; Column = column; NewValue = newValue; }
        public UltraDataRow Row { get; }
        public UltraDataColumn Column { get; }
        public object NewValue { get; }
    }
    public delegate void CellDataUpdatedEventHandler(object sender, CellDataUpdatedEventArgs e);

    /// <summary>The data source: a band of columns and its rows; binds as a list (IListSource).</summary>
    public class UltraDataSource : Component, IListSource, ISupportInitialize
    {
        public UltraDataSource() { Rows = new UltraDataRowsCollection(this); }
        public UltraDataSource(IContainer container) : this() { container?.Add(this); }
        public UltraDataBand Band { get; } = new UltraDataBand { Key = "Band 0" };
        public UltraDataRowsCollection Rows { get; }
        public event CellDataUpdatedEventHandler CellDataUpdated;
        internal void OnCellDataUpdated(UltraDataRow row, UltraDataColumn col, object value) { CellDataUpdated?.Invoke(this, new CellDataUpdatedEventArgs(row, col, value)); }
        public bool ContainsListCollection { get { return false; } }
        public IList GetList() { return Rows; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
