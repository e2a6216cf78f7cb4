// Stand-in for the Infragistics editors (Infragistics.Win.UltraWinEditors, .UltraWinMaskedEdit): UltraTextEditor and
// UltraComboEditor are a TextBox / ComboBox with a strip of right-hand editor buttons (Button controls raising
// EditorButtonClick), UltraCheckEditor is a CheckBox, UltraDateTimeEditor a DateTimePicker.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw }
}

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A button at the side of an editor; Key says which one was clicked.</summary>
    public class EditorButton : KeyedSubObjectBase
    {
        string _text; bool _visible = true; int _width; object _image;
        public EditorButton() : this(null) { }
        public EditorButton(string key) { Key = key; Appearance = new Appearance(); }
        internal Button Control;
        public string Text { get { return _text; } set { _text = value; Update(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Update(); } }
        public int Width { get { return _width; } set { _width = value; Update(); } }
        public bool Enabled { get { return Control?.Enabled ?? true; } set { if (Control != null) Control.Enabled = value; } }
        public AppearanceBase Appearance { get { return _app; } set { _app = value ?? new Appearance(); _app.Changed += (s, e) => Update(); Update(); } }
        AppearanceBase _app;
        public UIElementButtonStyle ButtonStyle { get; set; }
        internal void Update()
        {
            if (Control == null) return;
            Control.Text = _text ?? (Appearance.Image == null ? "..." : "");
            Control.Image = Appearance.Image as Image;
            Control.Visible = _visible;
            Control.BackColor = _app.BackColor.IsEmpty ? SystemColors.Control : _app.BackColor;
            Control.ForeColor = _app.ForeColor.IsEmpty ? SystemColors.ControlText : _app.ForeColor;
            Control.Width = _width > 0 ? _width : Control.Image != null ? Control.Image.Width + 8 : 24;
        }
    }

    public class EditorButtonsCollection : KeyedCollection<EditorButton>
    {
        readonly TextEditorControlBase _owner;
        internal EditorButtonsCollection(TextEditorControlBase owner) : base(b => b.Key) { _owner = owner; }
        public EditorButton Add(string key) { return Add(new EditorButton(key)); }
        protected override void OnAdded(EditorButton b) { _owner.AddButton(b); }
        public override void Remove(EditorButton b) { base.Remove(b); if (b.Control != null) { _owner.Controls.Remove(b.Control); b.Control = null; } }
    }

    public class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButton button, object context) { Button = button; Context = context; }
        public EditorButton Button { get; }
        public object Context { get; }
    }
    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    /// <summary>An editor control: a main input control and the right-hand buttons.</summary>
    public abstract class TextEditorControlBase : UserControl, ISupportInitialize
    {
        readonly Appearance _appearance = new Appearance();
        protected TextEditorControlBase(Control input)
        {
            Input = input;
            input.Dock = DockStyle.Fill;
            Controls.Add(input);
            ButtonsRight = new EditorButtonsCollection(this);
            ButtonsLeft = new EditorButtonsCollection(this);
            _appearance.Changed += (s, e) => { _appearance.ApplyTo(Input); if (TextBox != null) TextBox.TextAlign = _appearance.TextHAlign == HAlign.Right ? HorizontalAlignment.Right : _appearance.TextHAlign == HAlign.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left; };
            input.TextChanged += (s, e) => { OnTextChanged(e); OnValueChanged(e); };
            input.KeyDown += (s, e) => OnKeyDown(e);
            input.KeyPress += (s, e) => OnKeyPress(e);
            input.KeyUp += (s, e) => OnKeyUp(e);
            input.Enter += (s, e) => OnEnter(e);
            input.Leave += (s, e) => OnLeave(e);
            input.Click += (s, e) => OnClick(e);
            input.DoubleClick += (s, e) => OnDoubleClick(e);
            input.MouseDown += (s, e) => OnMouseDown(e);
            Height = input.PreferredSize.Height;
        }
        public Control Input { get; }
        public EditorButtonsCollection ButtonsRight { get; }
        public EditorButtonsCollection ButtonsLeft { get; }
        public AppearanceBase Appearance { get { return _appearance; } set { if (value != null) { _appearance.BackColor = value.BackColor; _appearance.ForeColor = value.ForeColor; _appearance.TextHAlign = value.TextHAlign; } } }
        public TextBox TextBox { get { return Input as TextBox; } }
        public bool ReadOnly { get { return TextBox?.ReadOnly ?? !Input.Enabled; } set { if (TextBox != null) TextBox.ReadOnly = value; else Input.Enabled = !value; } }
        public bool Multiline { get { return TextBox?.Multiline ?? false; } set { if (TextBox != null) TextBox.Multiline = value; } }
        public bool AcceptsTab { get { return TextBox?.AcceptsTab ?? false; } set { if (TextBox != null) TextBox.AcceptsTab = value; } }
        public bool AcceptsReturn { get { return TextBox?.AcceptsReturn ?? false; } set { if (TextBox != null) TextBox.AcceptsReturn = value; } }
        public char PasswordChar { get { return TextBox?.PasswordChar ?? '\0'; } set { if (TextBox != null) TextBox.PasswordChar = value; } }
        public ScrollBars Scrollbars { get { return TextBox?.ScrollBars ?? ScrollBars.None; } set { if (TextBox != null) TextBox.ScrollBars = value; } }
        public string NullText { get; set; }
        public int SelectionStart { get { return TextBox?.SelectionStart ?? 0; } set { if (TextBox != null) TextBox.SelectionStart = value; } }
        public int SelectionLength { get { return TextBox?.SelectionLength ?? 0; } set { if (TextBox != null) TextBox.SelectionLength = value; } }
        public void AppendText(string text) { if (TextBox != null) TextBox.AppendText(text); else Text += text; }
        public void Cut() { TextBox?.Cut(); }
        public void Clear() { if (TextBox != null) TextBox.Clear(); else Text = ""; }
        public void ScrollToCaret() { TextBox?.ScrollToCaret(); }
        public bool AlwaysInEditMode { get; set; }
        public void BeginInit() { } public void EndInit() { }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public bool HideSelection { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public override string Text { get { return Input.Text; } set { Input.Text = value; } }
        public override Color BackColor { get { return Input.BackColor; } set { base.BackColor = value; Input.BackColor = value; } }
        public override Color ForeColor { get { return Input.ForeColor; } set { base.ForeColor = value; Input.ForeColor = value; } }
        public override Font Font { get { return base.Font; } set { base.Font = value; Input.Font = value; Height = Input.PreferredSize.Height; } }
        public object Value { get { return Text; } set { Text = Convert.ToString(value); } }
        public event EditorButtonEventHandler EditorButtonClick;
        public event EventHandler ValueChanged;
        protected virtual void OnValueChanged(EventArgs e) { ValueChanged?.Invoke(this, e); }
        /// <summary>Raises EditorButtonClick as a click of the button would.</summary>
        public void PerformEditorButtonClick(EditorButton b) { EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(b, null)); }
        internal void AddButton(EditorButton b)
        {
            b.Control = new Button { Dock = ButtonsLeft.Contains(b) ? DockStyle.Left : DockStyle.Right, FlatStyle = FlatStyle.Standard, TabStop = false, Name = b.Key ?? "" }; // Mono's Controls.Find fails on a null name (a designer button has no key)
            b.Control.Click += (s, e) => PerformEditorButtonClick(b);
            b.Update();
            Controls.Add(b.Control);
            Controls.SetChildIndex(Input, 0);
        }
    }

    public class UltraTextEditor : TextEditorControlBase
    {
        public UltraTextEditor() : base(new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle }) { }
    }

    /// <summary>A drop-down list of value list items with buttons.</summary>
    public class UltraComboEditor : TextEditorControlBase
    {
        ValueList _list = new ValueList();
        public UltraComboEditor() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown }) { Combo.SelectedIndexChanged += (s, e) => { _list.SelectedIndex = Combo.SelectedIndex; SelectionChanged?.Invoke(this, e); OnValueChanged(e); }; Items.ListChanged += (s, e) => Fill(); }
        public ComboBox Combo { get { return (ComboBox)Input; } }
        public ValueList ValueList { get { return _list; } set { _list = value ?? new ValueList(); _list.ValueListItems.ListChanged += (s, e) => Fill(); Fill(); } }
        public ValueListItemsCollection Items { get { return _list.ValueListItems; } }
        public DropDownStyle DropDownStyle { get { return Combo.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; } set { Combo.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; } }
        public int SelectedIndex { get { return Combo.SelectedIndex; } set { Combo.SelectedIndex = value; } }
        public ValueListItem SelectedItem { get { return Combo.SelectedItem as ValueListItem; } set { Combo.SelectedItem = value; } }
        public new object Value { get { return SelectedItem != null ? SelectedItem.DataValue : Text; } set { foreach (var i in Items) if (Equals(i.DataValue, value)) { SelectedItem = i; return; } Text = Convert.ToString(value); } }
        public Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        public event EventHandler SelectionChanged;
        void Fill() { Combo.Items.Clear(); foreach (var i in _list.ValueListItems) Combo.Items.Add(i); }
    }

    /// <summary>A check box.</summary>
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        public void BeginInit() { } public void EndInit() { }
        public Appearance Appearance { get; set; } = new Appearance();
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public object Value { get { return Checked; } set { Checked = Convert.ToBoolean(value); } }
    }

    /// <summary>A date and time picker.</summary>
    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        public void BeginInit() { } public void EndInit() { }
        public Appearance Appearance { get; set; } = new Appearance();
        public new object Value { get { return base.Value; } set { if (value is DateTime d) base.Value = d; } }
        public DateTime DateTime { get { return base.Value; } set { base.Value = value; } }
        public string MaskInput { get; set; }
        public string FormatString { get { return CustomFormat; } set { CustomFormat = value; Format = DateTimePickerFormat.Custom; } }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool ReadOnly { get { return !Enabled; } set { Enabled = !value; } }
    }
}
