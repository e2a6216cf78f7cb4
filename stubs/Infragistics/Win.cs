// Stand-in for the Infragistics.Win base library (appearances, value lists, enums, embeddable editors) and
// Infragistics.Shared: plain classes over System.Drawing / System.Windows.Forms that the stand-in controls read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
    /// <summary>Base of the keyed items of the stand-in collections.</summary>
    public class KeyedSubObjectBase
    {
        public string Key { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Key ?? base.ToString(); }
    }

    /// <summary>A list whose items are found by index or by key (ordinal).</summary>
    public class KeyedCollection<T> : IEnumerable<T> where T : class
    {
        protected readonly List<T> Items = new List<T>();
        private readonly Func<T, string> _key;
        public KeyedCollection(Func<T, string> key) { _key = key; }
        public int Count { get { return Items.Count; } }
        public T this[int index] { get { return Items[index]; } }
        public T this[string key] { get { return Items.Find(i => _key(i) == key) ?? throw new KeyNotFoundException(key); } }
        public bool Exists(string key) { return Items.Exists(i => _key(i) == key); }
        public int IndexOf(object item) { return item is string k ? Items.FindIndex(i => _key(i) == k) : Items.IndexOf(item as T); }
        public bool Contains(object item) { return IndexOf(item) >= 0; }
        public virtual T Add(T item) { Items.Add(item); OnAdded(item); return item; }
        public void AddRange(IEnumerable items) { foreach (T i in items) Add(i); }
        public virtual void Insert(int index, T item) { Items.Insert(index, item); OnAdded(item); }
        public virtual void Remove(T item) { Items.Remove(item); }
        public void RemoveAt(int index) { Remove(Items[index]); }
        public virtual void Clear() { foreach (var i in Items.ToArray()) Remove(i); }
        protected virtual void OnAdded(T item) { }
        public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>Settings of an editor that no control owns (data type of the edited value).</summary>
    public class DefaultEditorOwnerSettings
    {
        public Type DataType { get; set; } = typeof(string);
        public string Format { get; set; }
        public ValueList ValueList { get; set; }
    }

    public class DefaultEditorOwner
    {
        public DefaultEditorOwner(DefaultEditorOwnerSettings settings) { Settings = settings; }
        public DefaultEditorOwnerSettings Settings { get; }
    }

}

namespace Infragistics.Win
{
    using Infragistics.Win.UltraWinEditors;
    public enum DefaultableBoolean { Default, True, False }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum UIElementBorderStyle { Default, None, Solid, Raised, Etched, Dotted }
    public enum UIElementButtonStyle { Default, Button3D, Flat }
    public enum HeaderStyle { Default, WindowsXPCommand }
    public enum GradientStyle { Default, None, Vertical, Horizontal, VerticalBump, GlassBottom }
    public enum GradientAlignment { Default, Element }
    public enum TextTrimming { Default, Word, EllipsisCharacter, EllipsisWord }
    public enum AutoCompleteMode { Default, Append }
    public enum ValueListDisplayStyle { Default, DataValueOnly, Picture }
    public enum ScaleImage { Default, Never }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum ButtonDisplayStyle { Always, Never }
    public enum ToolTipDisplayStyle { Default, BalloonTip }
    public enum ToolTipImage { Default, Info }
    public enum EmbeddableElementDisplayStyle { Default }
    public enum DisplayStyle { Default }

    /// <summary>Font settings of an appearance (read by the stand-in controls when set).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FontData
    {
        string _bold;
        internal event EventHandler Changed;
        public string BoldAsString { get { return _bold; } set { _bold = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public DefaultableBoolean Bold { get { return BoldAsString == "True" ? DefaultableBoolean.True : DefaultableBoolean.Default; } set { BoldAsString = value.ToString(); } }
        public Font Apply(Font font)
        {
            if (font == null || (BoldAsString != "True" && SizeInPoints <= 0 && Name == null)) return font;
            return new Font(Name ?? font.FontFamily.Name, SizeInPoints > 0 ? SizeInPoints : font.SizeInPoints, BoldAsString == "True" ? FontStyle.Bold : font.Style);
        }
    }

    /// <summary>Colours, image and alignment of a control or of a part of one; Changed tells the owner to show them.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class AppearanceBase : Shared.KeyedSubObjectBase
    {
        Color _back = Color.Empty, _fore = Color.Empty; object _image; HAlign _th; VAlign _tv;
        public event EventHandler Changed;
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public Color BackColor { get { return _back; } set { _back = value; OnChanged(); } }
        public Color ForeColor { get { return _fore; } set { _fore = value; OnChanged(); } }
        public object Image { get { return _image; } set { _image = value; OnChanged(); } }
        public HAlign TextHAlign { get { return _th; } set { _th = value; OnChanged(); } }
        public VAlign TextVAlign { get { return _tv; } set { _tv = value; OnChanged(); } }
        public string TextHAlignAsString { get { return _th.ToString(); } set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); } }
        public string TextVAlignAsString { get { return _tv.ToString(); } set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value); } }
        public Color BackColor2 { get; set; }
        public Color BackColorDisabled { get; set; }
        public Color ForeColorDisabled { get; set; }
        public Color BorderColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public Cursor Cursor { get; set; }
        public FontData FontData { get; }
        protected AppearanceBase() { FontData = new FontData(); FontData.Changed += (s, e) => OnChanged(); }
        public string ForceApplyResources { get; set; }
        public void ResetBackColor() { BackColor = Color.Empty; }

        /// <summary>Puts the set colours and font on a control.</summary>
        public void ApplyTo(Control c)
        {
            if (!_back.IsEmpty) c.BackColor = _back;
            if (!_fore.IsEmpty) c.ForeColor = _fore;
            var f = FontData.Apply(c.Font);
            if (f != c.Font) c.Font = f;
        }
    }

    public class Appearance : AppearanceBase
    {
        public Appearance() { }
        public Appearance(string key) { Key = key; }

        public static ContentAlignment Align(HAlign h, VAlign v)
        {
            int col = h == HAlign.Center ? 1 : h == HAlign.Right ? 2 : 0;
            int row = v == VAlign.Middle || v == VAlign.Default ? 1 : v == VAlign.Bottom ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>Appearances stored by key (DisplayLayout.Appearances, ...).</summary>
    public class AppearancesCollection : Shared.KeyedCollection<Appearance>
    {
        public AppearancesCollection() : base(a => a.Key) { }
        public Appearance Add(string key) { return Add(new Appearance(key)); }
    }

    /// <summary>One entry of a value list: the value and the text shown for it.</summary>
    public class ValueListItem : Shared.KeyedSubObjectBase
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue) : this(dataValue, null) { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public string ForceApplyResources { get; set; }
        public int Index { get; internal set; }
        public override string ToString() { return DisplayText ?? Convert.ToString(DataValue); }
    }

    public class ValueListItemsCollection : Shared.KeyedCollection<ValueListItem>
    {
        public ValueListItemsCollection() : base(i => i.Key) { }
        public new ValueListItem Add(ValueListItem item) { return base.Add(item); } // an item is added as it is, not as the value of another
        public ValueListItem Add(object dataValue) { return Add(new ValueListItem(dataValue)); }
        public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }
        public event EventHandler ListChanged;
        protected override void OnAdded(ValueListItem item) { item.Index = Items.Count - 1; ListChanged?.Invoke(this, EventArgs.Empty); }
        public override void Remove(ValueListItem item) { base.Remove(item); ListChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A keyed list of value/text pairs (drop-down contents).</summary>
    public class ValueList : Shared.KeyedSubObjectBase
    {
        public ValueList() { }
        public ValueList(int id) { }
        public ValueList(string key) { Key = key; }
        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
        public ValueListDisplayStyle DisplayStyle { get; set; }
        public ScaleImage ScaleItemImage { get; set; }
        public int SelectedIndex { get; set; } = -1;
        public ValueListItem SelectedItem { get { return SelectedIndex >= 0 && SelectedIndex < ValueListItems.Count ? ValueListItems[SelectedIndex] : null; } set { SelectedIndex = ValueListItems.IndexOf(value); } }
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public class ValueListsCollection : Shared.KeyedCollection<ValueList>
    {
        public ValueListsCollection() : base(v => v.Key) { }
        public ValueList Add(string key) { return Add(new ValueList(key)); }
    }

    /// <summary>Stand-in for the element tree of a control: one element for the control, no hit-testing finer than the
    /// grid row (the grid's element knows its row, see UltraWinGrid.RowUIElement).</summary>
    public class UIElement
    {
        public UIElement Parent { get; protected set; }
        public Control Control { get; protected set; }
        protected object Context;
        public UIElement(UIElement parent, Control control, object context) { Parent = parent; Control = control; Context = context; }
        public virtual UIElement ElementFromPoint(Point point) { return this; }
        public virtual UIElement LastElementEntered { get { return this; } }
        public UIElement GetAncestor(Type type) { for (var e = Parent; e != null; e = e.Parent) if (type.IsInstanceOfType(e)) return e; return null; }
        public object GetContext(Type type) { for (var e = this; e != null; e = e.Parent) if (type.IsInstanceOfType(e.Context)) return e.Context; return null; }
        public object GetContext() { return Context; }
    }

    /// <summary>An editor a grid column can use: it names the DataGridView cell type that shows the value.</summary>
    public abstract class EmbeddableEditorBase
    {
        protected EmbeddableEditorBase(DefaultEditorOwner owner) { Owner = owner; }
        public DefaultEditorOwner Owner { get; }
        public abstract Type CellType { get; }
    }
    public class CheckEditor : EmbeddableEditorBase { public CheckEditor(DefaultEditorOwner o) : base(o) { } public override Type CellType { get { return typeof(DataGridViewCheckBoxCell); } } }
    public class DateTimeEditor : EmbeddableEditorBase { public DateTimeEditor(DefaultEditorOwner o) : base(o) { } public override Type CellType { get { return typeof(DataGridViewTextBoxCell); } } }
    public class ColorPickerEditor : EmbeddableEditorBase { public ColorPickerEditor(DefaultEditorOwner o) : base(o) { } public override Type CellType { get { return typeof(DataGridViewTextBoxCell); } } }
    public class EmbeddableImageRenderer : EmbeddableEditorBase
    {
        public EmbeddableImageRenderer(DefaultEditorOwner o) : base(o) { }
        public bool DrawBorderShadow { get; set; }
        public override Type CellType { get { return typeof(DataGridViewImageCell); } }
    }
}
