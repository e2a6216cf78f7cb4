// Stand-in for the Infragistics toolbars manager (Infragistics.Win.UltraWinToolbars), built on ToolStrip: each
// UltraToolbar becomes a ToolStrip in the dock area (or the container) the manager docks in; its tools become
// ToolStrip items that share, by key, the properties of the manager's tool (caption, image, enabled, visible) and raise
// the manager's ToolClick / ToolValueChanged with the tool.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right }
    public enum ToolDisplayStyle { Default, ImageOnlyOnToolbars, TextOnlyAlways, ImageAndText }
    public enum ToolbarStyle { Default, Office2003 }
    public enum RuntimeCustomizationOptions { None = 0 }
    public enum DropDownArrowStyle { Default, Segmented }
    public enum ToolTipDisplayStyle { Default, BalloonTip }

    public class AppearancesHolder
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance PressedAppearance { get; set; } = new Appearance();
    }

    /// <summary>Properties every instance of a tool key shares; changes show on all its items.</summary>
    public class SharedProps
    {
        string _caption; bool _enabled = true, _visible = true;
        internal readonly List<ToolStripItem> Items = new List<ToolStripItem>();
        public string Caption { get { return _caption; } set { _caption = value; Update(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Update(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Update(); } }
        public string ToolTipText { get; set; }
        public string Category { get; set; }
        public Shortcut Shortcut { get; set; }
        public ToolDisplayStyle DisplayStyle { get; set; }
        public int Width { get; set; }
        public bool Spring { get; set; }
        public bool AllowMultipleInstances { get; set; }
        public AppearancesHolder AppearancesSmall { get; } = new AppearancesHolder();
        public AppearancesHolder AppearancesLarge { get; } = new AppearancesHolder();
        internal string Key;
        internal void Update()
        {
            foreach (var i in Items)
            {
                if (!(i is ToolStripControlHost)) i.Text = _caption ?? (i is ToolStripLabel ? "" : Key);
                i.Enabled = _enabled; i.Available = _visible; i.ToolTipText = ToolTipText;
                if (i is ToolStripControlHost host) host.Control.Visible = _visible; // Mono leaves a hidden item's control shown
                if (i is ToolStripButton || i is ToolStripDropDownItem || i is ToolStripLabel) i.Image = (AppearancesSmall.Appearance.Image ?? AppearancesLarge.Appearance.Image) as Image;
                if (i.Image != null) i.DisplayStyle = DisplayStyle == ToolDisplayStyle.ImageOnlyOnToolbars ? ToolStripItemDisplayStyle.Image : DisplayStyle == ToolDisplayStyle.TextOnlyAlways ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
                if (Width > 0 && (i is ToolStripControlHost)) i.Width = Width;
            }
        }
    }

    /// <summary>Properties of one placement of a tool.</summary>
    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
        public int Width { get; set; }
        public DefaultableBoolean Spring { get; set; }
        public bool Visible { get; set; } = true;
        public string Caption { get; set; }
        public ToolDisplayStyle DisplayStyle { get; set; }
        public int MinimumWidth { get; set; }
    }

    public abstract class ToolBase : KeyedSubObjectBase
    {
        SharedProps _shared = new SharedProps();
        protected ToolBase(string key) { Key = key; _shared.Key = key; }
        /// <summary>Shared properties; after the tool joins a manager, those of the manager's tool with the key.</summary>
        public SharedProps SharedProps { get { return Manager?.SharedFor(Key) ?? _shared; } }
        public SharedProps SharedPropsInternal { get { return SharedProps; } }
        internal SharedProps OwnShared { get { return _shared; } }
        public InstanceProps InstanceProps { get; } = new InstanceProps();
        public string ForceApplyResources { get; set; }
        public UltraToolbarsManager ToolbarsManager { get { return Manager; } }
        internal UltraToolbarsManager Manager;
        /// <summary>Makes the ToolStrip item that shows this tool.</summary>
        internal abstract ToolStripItem CreateItem();
        internal ToolStripItem MakeItem()
        {
            var item = CreateItem();
            item.Name = Key; item.Tag = this;
            SharedProps.Items.Add(item); SharedProps.Update();
            if (InstanceProps.Width > 0) item.AutoSize = false;
            if (InstanceProps.Width > 0) item.Width = InstanceProps.Width;
            return item;
        }
        internal void Click() { Manager?.OnToolClick(this); }
        public override string ToString() { return Key; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
        internal override ToolStripItem CreateItem() { var b = new ToolStripButton(); b.Click += (s, e) => Click(); return b; }
    }

    /// <summary>A button that stays pressed; in an option set only one is checked.</summary>
    public class StateButtonTool : ToolBase
    {
        bool _checked;
        public StateButtonTool(string key) : base(key) { }
        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }
        public string OptionSetKey { get; set; }
        public MenuDisplayStyle MenuDisplayStyle { get; set; }
        public bool Checked
        {
            get { return Manager != null && Manager.Tools.Exists(Key) && Manager.Tools[Key] != this ? ((StateButtonTool)Manager.Tools[Key]).Checked : _checked; }
            set
            {
                if (Manager != null && Manager.Tools.Exists(Key) && Manager.Tools[Key] != this) { ((StateButtonTool)Manager.Tools[Key]).Checked = value; return; }
                if (_checked == value) return;
                _checked = value;
                if (value && OptionSetKey != null && Manager != null)
                    foreach (var t in Manager.Tools) if (t != this && t is StateButtonTool s && s.OptionSetKey == OptionSetKey) s.Checked = false;
                foreach (var i in SharedProps.Items) if (i is ToolStripButton b) b.Checked = value;
                Manager?.OnToolValueChanged(this);
            }
        }
        internal override ToolStripItem CreateItem() { var b = new ToolStripButton { Checked = Checked }; b.Click += (s, e) => { Checked = !Checked; Click(); }; return b; }
    }
    public enum MenuDisplayStyle { Default }

    /// <summary>A drop-down menu holding tools.</summary>
    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key) { Tools = new ToolsCollection(null); }
        public ToolsCollection Tools { get; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        internal override ToolStripItem CreateItem()
        {
            var root = Manager != null && Manager.Tools.Exists(Key) ? (PopupMenuTool)Manager.Tools[Key] : this;
            ToolStripDropDownItem d = root.DropDownArrowStyle == DropDownArrowStyle.Segmented ? new ToolStripSplitButton() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            if (d is ToolStripSplitButton split) split.ButtonClick += (s, e) => Click(); // the button segment clicks the tool itself
            foreach (var t in root.Tools.Count > 0 ? root.Tools : Tools) { t.Manager = Manager; if (t.InstanceProps.IsFirstInGroup && d.DropDownItems.Count > 0) d.DropDownItems.Add(new ToolStripSeparator()); d.DropDownItems.Add(t.MakeItem()); }
            return d;
        }
    }

    /// <summary>A drop-down list of value list items.</summary>
    public class ComboBoxTool : TextBoxTool
    {
        ValueList _list = new ValueList(); ToolStripComboBox _box;
        public ComboBoxTool(string key) : base(key) { }
        public ValueList ValueList { get { return Root._list; } set { Root._list = value ?? new ValueList(); } }
        public DropDownStyle DropDownStyle { get; set; }
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        public event ToolEventHandler AfterToolCloseup;
        public override string Text { get { return Root._box?.Text ?? Root._text; } set { Root._text = value; if (Root._box != null) Root._box.Text = value; } }
        string _text;
        public object Value { get { return SelectedItem?.DataValue; } set { foreach (var i in Root._list.ValueListItems) if (Equals(i.DataValue, value)) { SelectedItem = i; return; } } }
        public int SelectedIndex { get { return Root._list.SelectedIndex; } set { Root._list.SelectedIndex = value; if (Root._box != null) Root._box.SelectedIndex = value; } }
        public ValueListItem SelectedItem { get { return Root._list.SelectedItem; } set { SelectedIndex = Root._list.ValueListItems.IndexOf(value); } }
        ComboBoxTool Root { get { return Manager != null && Manager.Tools.Exists(Key) && Manager.Tools[Key] is ComboBoxTool c && c != this ? c : this; } }
        internal override ToolStripItem CreateItem()
        {
            var root = Root; var box = new ToolStripComboBox { DropDownStyle = DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
            root._box = box;
            Action fill = () => { box.Items.Clear(); foreach (var i in root._list.ValueListItems) box.Items.Add(i); };
            fill(); root._list.ValueListItems.ListChanged += (s, e) => fill();
            if (root._text != null) box.Text = root._text;
            box.DropDown += (s, e) => { fill(); root.BeforeToolDropdown?.Invoke(root, new ToolDropdownEventArgs(root)); Manager?.OnBeforeToolDropdown(this); };
            box.DropDownClosed += (s, e) => { root.AfterToolCloseup?.Invoke(root, new ToolEventArgs(root)); Manager?.OnAfterToolCloseup(this); };
            box.SelectedIndexChanged += (s, e) => { root._list.SelectedIndex = box.SelectedIndex; Manager?.OnToolValueChanged(this); };
            box.TextChanged += (s, e) => root._text = box.Text;
            return box;
        }
    }

    public class TextBoxTool : ToolBase
    {
        string _text; bool _locked; ToolStripTextBox _box;
        public TextBoxTool(string key) : base(key) { }
        public virtual string Text { get { return Root._box?.Text ?? Root._text; } set { Root._text = value; if (Root._box != null) Root._box.Text = value; } }
        public bool Locked { get { return Root._locked; } set { Root._locked = value; if (Root._box != null) Root._box.ReadOnly = value; } }
        public Appearance EditAppearance { get; set; } = new Appearance();
        TextBoxTool Root { get { return Manager != null && Manager.Tools.Exists(Key) && Manager.Tools[Key] is TextBoxTool c && c != this ? c : this; } }
        internal override ToolStripItem CreateItem()
        {
            var root = Root; var box = new ToolTextBox { Text = root._text, ReadOnly = root._locked || _locked };
            root._box = box; box.TextChanged += (s, e) => { root._text = box.Text; Manager?.OnToolValueChanged(this); };
            return box;
        }
    }

    /// <summary>A text box on a toolbar as wide as its tool, as on .NET (Mono sizes it by the text it holds when laid out, so one empty then stays 0 wide).</summary>
    internal sealed class ToolTextBox : ToolStripTextBox
    {
        public override Size GetPreferredSize(Size constrainingSize) { return new Size(Width, base.GetPreferredSize(constrainingSize).Height); }
    }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }
        internal override ToolStripItem CreateItem() { return new ToolStripLabel(); }
    }

    /// <summary>A tool that shows a control on the toolbar.</summary>
    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key) : base(key) { }
        public Control Control { get; set; }
        internal override ToolStripItem CreateItem() { var root = Manager?.Tools.Exists(Key) == true ? (ControlContainerTool)Manager.Tools[Key] : this; return new ToolStripControlHost(root.Control ?? Control ?? new Label()); }
    }

    public class ToolsCollection : KeyedCollection<ToolBase>
    {
        readonly UltraToolbarsManager _manager;
        internal ToolsCollection(UltraToolbarsManager manager) : base(t => t.Key) { _manager = manager; }
        protected override void OnAdded(ToolBase t) { if (_manager != null) t.Manager = _manager; }
    }

    public class SettingsBase { public bool ForceSerialization { get; set; } public Appearance Appearance { get; set; } = new Appearance(); }

    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public DefaultableBoolean ShowToolTips { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
    }

    /// <summary>One toolbar: the tools placed on it.</summary>
    public class UltraToolbar : KeyedSubObjectBase
    {
        public UltraToolbar(string key) { Key = key; Text = key; Tools = new ToolsCollection(null); }
        public ToolsCollection Tools { get; }
        public ToolsCollection NonInheritedTools { get { return Tools; } }
        public ToolbarSettings Settings { get; } = new ToolbarSettings();
        public int DockedRow { get; set; }
        public int DockedColumn { get; set; }
        public DockedPosition DockedPosition { get; set; }
        public string Text { get; set; }
        public bool Visible { get { return Strip?.Visible ?? _visible; } set { _visible = value; if (Strip != null) Strip.Visible = value; } }
        bool _visible = true;
        public bool IsMainMenuBar { get; set; }
        public string ForceApplyResources { get; set; }
        public ToolStrip Strip { get; internal set; }
    }

    public class ToolbarsCollection : KeyedCollection<UltraToolbar>
    {
        public ToolbarsCollection() : base(t => t.Key) { }
    }

    public class OptionSet : KeyedSubObjectBase
    {
        public OptionSet(string key) { Key = key; }
    }
    public class OptionSetsCollection : KeyedCollection<OptionSet>
    {
        public OptionSetsCollection() : base(o => o.Key) { }
        public OptionSet Add(string key) { return Add(new OptionSet(key)); }
    }

    public class MiniToolbar { public int ToolRowCount { get; set; } public ToolsCollection Tools { get; } = new ToolsCollection(null); }

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem) { Tool = tool; ListToolItem = listToolItem; }
        public ToolBase Tool { get; }
        public ListToolItem ListToolItem { get; }
    }
    public class ListToolItem { }
    public class ToolEventArgs : EventArgs { public ToolEventArgs(ToolBase tool) { Tool = tool; } public ToolBase Tool { get; } }
    public class ToolDropdownEventArgs : ToolEventArgs { public ToolDropdownEventArgs(ToolBase tool) : base(tool) { } public bool Cancel { get; set; } }
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
    public delegate void BeforeToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    /// <summary>The manager: owns the tools and toolbars and builds the ToolStrips when initialised.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        bool _initializing;
        public UltraToolbarsManager() { Tools = new ToolsCollection(this); }
        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }
        public ToolsCollection Tools { get; }
        public ToolbarsCollection Toolbars { get; } = new ToolbarsCollection();
        public OptionSetsCollection OptionSets { get; } = new OptionSetsCollection();
        public MiniToolbar MiniToolbar { get; } = new MiniToolbar();
        public int DesignerFlags { get; set; }
        public Control DockWithinContainer { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public ToolbarStyle Style { get; set; }
        public SettingsBase MenuSettings { get; } = new SettingsBase();
        public SettingsBase ToolbarSettings { get; } = new SettingsBase();
        public bool LockToolbars { get; set; }
        public ToolTipDisplayStyle ToolTipDisplayStyle { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public bool Enabled { get; set; } = true;

        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        public event ToolEventHandler AfterToolCloseup;

        internal SharedProps SharedFor(string key) { return Tools.Exists(key) ? Tools[key].OwnShared : null; }
        internal void OnToolClick(ToolBase tool) { if (Enabled) ToolClick?.Invoke(this, new ToolClickEventArgs(tool, null)); }
        internal void OnToolValueChanged(ToolBase tool) { ToolValueChanged?.Invoke(this, new ToolEventArgs(tool)); }
        internal void OnBeforeToolDropdown(ToolBase tool) { BeforeToolDropdown?.Invoke(this, new ToolDropdownEventArgs(tool)); }
        internal void OnAfterToolCloseup(ToolBase tool) { AfterToolCloseup?.Invoke(this, new ToolEventArgs(tool)); }

        public void BeginInit() { _initializing = true; }
        public void EndInit() { _initializing = false; Build(); }

        readonly List<UltraToolbarsDockArea> _areas = new List<UltraToolbarsDockArea>();
        internal void Register(UltraToolbarsDockArea area) { if (!_areas.Contains(area)) _areas.Add(area); if (!_initializing) Build(); }

        /// <summary>Makes (again) a ToolStrip per toolbar and puts it into its dock area.</summary>
        public void Build()
        {
            foreach (var bar in Toolbars)
            {
                if (bar.Strip != null) { bar.Strip.Parent?.Controls.Remove(bar.Strip); foreach (ToolStripItem i in bar.Strip.Items) if (i.Tag is ToolBase t) t.SharedProps.Items.Remove(i); bar.Strip.Dispose(); }
                var strip = bar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                strip.Name = bar.Key; strip.GripStyle = ToolStripGripStyle.Hidden; strip.Visible = bar.Visible;
                if (bar.DockedPosition == DockedPosition.Left || bar.DockedPosition == DockedPosition.Right) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                foreach (var t in bar.Tools)
                {
                    t.Manager = this;
                    if (t.InstanceProps.IsFirstInGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(t.MakeItem());
                }
                bar.Strip = strip;
                var area = _areas.Find(a => a.DockedPosition == bar.DockedPosition);
                Control host = (Control)area ?? DockWithinContainer;
                if (host == null) continue;
                strip.Dock = area != null ? DockStyle.Fill : bar.DockedPosition == DockedPosition.Bottom ? DockStyle.Bottom : bar.DockedPosition == DockedPosition.Left ? DockStyle.Left : bar.DockedPosition == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
                if (area != null) { strip.Dock = area.Dock == DockStyle.Left || area.Dock == DockStyle.Right ? DockStyle.Fill : DockStyle.Top; area.Controls.Add(strip); area.Fit(); }
                else host.Controls.Add(strip);
            }
        }
    }

    /// <summary>The docked area of the container that holds the toolbars of one side.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        DockedPosition _pos; UltraToolbarsManager _manager;
        public UltraToolbarsDockArea() { Dock = DockStyle.Top; Height = 0; }
        public UltraToolbarsDockArea(UltraToolbarsManager manager, DockedPosition position) : this() { DockedPosition = position; ToolbarsManager = manager; }
        public DockedPosition DockedPosition { get { return _pos; } set { _pos = value; Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top; Fit(); } }
        public UltraToolbarsManager ToolbarsManager { get { return _manager; } set { _manager = value; value?.Register(this); } }
        internal void Fit()
        {
            int size = 0; foreach (Control c in Controls) size += Dock == DockStyle.Left || Dock == DockStyle.Right ? c.PreferredSize.Width : c.PreferredSize.Height;
            if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = size; else Height = size;
        }
    }
}
