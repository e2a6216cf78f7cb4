// Stand-in for the Infragistics tab controls (Infragistics.Win.UltraWinTabControl, .UltraWinTabs), built on a
// TabControl inside a panel: each UltraTab is a TabPage that shows the tab's page control; the shared controls page is
// moved onto the page control of whichever tab is selected. SelectedTabChanging/SelectedTabChanged come from the TabControl's events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabLayoutStyle { SingleRowAutoSize, SingleRowFixed, MultiRowAutoSize, MultiRowSizeToFit }
    public enum TabStyle { Default }
}

namespace Infragistics.Win.UltraWinTabControl
{
    using Infragistics.Win.UltraWinTabs;
    public enum NavigationStyle { Default, AutoSelect }

    /// <summary>The panel with the controls of one tab.</summary>
    public class UltraTabPageControl : Panel
    {
        public UltraTabPageControl() { Dock = DockStyle.None; }
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>The panel with the controls every tab shows.</summary>
    public class UltraTabSharedControlsPage : UltraTabPageControl { }

    public class UltraTab : KeyedSubObjectBase
    {
        string _text; bool _visible = true;
        public UltraTab() { }
        public UltraTab(bool designTime) { }
        public UltraTab(string key, string text) { Key = key; _text = text; TabPage = new UltraTabPageControl { Tab = this }; }
        internal UltraTabControlBase Owner;
        internal TabPage Page = new TabPage();
        public UltraTabPageControl TabPage { get; set; }
        public string Text { get { return _text; } set { _text = value; Page.Text = value; } }
        public string ToolTipText { get { return Page.ToolTipText; } set { Page.ToolTipText = value; } }
        public int FixedWidth { get; set; }
        public bool Enabled { get { return Page.Enabled; } set { Page.Enabled = value; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public string ForceApplyResources { get; set; }
        public int Index { get { return Owner?.Tabs.IndexOf(this) ?? -1; } }
        /// <summary>A hidden tab's page is taken out of the tab row and put back at its place when shown.</summary>
        public bool Visible { get { return _visible; } set { _visible = value; Owner?.Place(this); } }
        public bool Selected { get { return Owner != null && Owner.Strip.SelectedTab == Page; } set { if (value && Owner != null && _visible) Owner.Strip.SelectedTab = Page; } }
        public bool Active { get { return Selected; } set { Selected = value; } }
    }

    public class UltraTabsCollection : KeyedCollection<UltraTab>
    {
        readonly UltraTabControlBase _owner;
        internal UltraTabsCollection(UltraTabControlBase owner) : base(t => t.Key) { _owner = owner; }
        public UltraTab Add(string key, string text) { return Add(new UltraTab(key, text)); }
        public UltraTab Add(string key) { return Add(new UltraTab(key, key)); }
        public UltraTab Add() { return Add(new UltraTab()); }
        public UltraTab Insert(int index, string key, string text) { var t = new UltraTab(key, text); Insert(index, t); return t; }
        protected override void OnAdded(UltraTab t) { _owner.Attach(t); }
        public override void Remove(UltraTab t) { base.Remove(t); _owner.Strip.TabPages.Remove(t.Page); t.Owner = null; }
    }

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab tab, UltraTab previous) { Tab = tab; PreviousSelectedTab = previous; }
        public UltraTab Tab { get; }
        public UltraTab PreviousSelectedTab { get; }
    }
    public class SelectedTabChangingEventArgs : CancelEventArgs
    {
        public SelectedTabChangingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);

    /// <summary>Common part of the tab control and the tab strip.</summary>
    public abstract class UltraTabControlBase : Panel, ISupportInitialize
    {
        UltraTabSharedControlsPage _shared; UltraTab _previous;
        protected UltraTabControlBase()
        {
            Tabs = new UltraTabsCollection(this);
            Strip = new TabControl { Dock = DockStyle.Fill, ShowToolTips = true };
            Controls.Add(Strip);
            Strip.Selecting += (s, e) =>
            {
                var tab = TabOf(e.TabPage); if (tab == null) return;
                var args = new SelectedTabChangingEventArgs(tab); SelectedTabChanging?.Invoke(this, args); e.Cancel = args.Cancel;
            };
            Strip.SelectedIndexChanged += (s, e) =>
            {
                var tab = SelectedTab; ShowShared();
                if (tab != _previous) { var prev = _previous; _previous = tab; SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(tab, prev)); }
            };
        }
        public TabControl Strip { get; }
        public UltraTabsCollection Tabs { get; }
        public UltraTab SelectedTab { get { return TabOf(Strip.SelectedTab); } set { if (value != null) value.Selected = true; } }
        public UltraTab ActiveTab { get { return SelectedTab; } set { SelectedTab = value; } }
        public UltraTabSharedControlsPage SharedControlsPage { get { return _shared; } set { _shared = value; if (value != null) { value.Dock = DockStyle.Fill; value.ControlAdded += (s, e) => ShowShared(); } ShowShared(); } }
        public Control.ControlCollection SharedControls { get { return (_shared ?? (SharedControlsPage = new UltraTabSharedControlsPage())).Controls; } }
        public TabLayoutStyle TabLayoutStyle { get { return Strip.Multiline ? TabLayoutStyle.MultiRowAutoSize : TabLayoutStyle.SingleRowAutoSize; } set { Strip.Multiline = value.ToString().StartsWith("MultiRow"); } }
        public TabStyle Style { get; set; }
        public NavigationStyle NavigationStyle { get; set; }
        public Margins TabPageMargins { get; } = new Margins();
        public DefaultableBoolean UseHotTracking { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean ShowPartialTabs { get; set; }
        public bool ShowToolTips { get { return Strip.ShowToolTips; } set { Strip.ShowToolTips = value; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ActiveTabAppearance { get; set; } = new Appearance();
        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event SelectedTabChangingEventHandler SelectedTabChanging;
        public void BeginInit() { }
        public void EndInit() { ShowShared(); }

        UltraTab TabOf(TabPage page) { foreach (var t in Tabs) if (t.Page == page) return t; return null; }
        internal void Attach(UltraTab t)
        {
            t.Owner = this; t.Page.Text = t.Text ?? t.Key; t.Page.Tag = t;
            if (t.TabPage != null) { t.TabPage.Tab = t; t.TabPage.Dock = DockStyle.Fill; t.TabPage.Location = Point.Empty; t.Page.Controls.Add(t.TabPage); }
            Place(t);
            if (_previous == null) _previous = SelectedTab;
            ShowShared();
        }
        internal void Place(UltraTab t)
        {
            // a hidden selected tab hands the selection to the tab at its place (the next one; the one before it at the end)
            var selected = Strip.SelectedTab; int i = Strip.TabPages.IndexOf(t.Page);
            if (!t.Visible && i >= 0 && selected == t.Page && Strip.TabPages.Count > 1) Strip.SelectedIndex = i + 1 < Strip.TabPages.Count ? i + 1 : i - 1;
            Strip.TabPages.Remove(t.Page);
            if (!t.Visible) return;
            int at = 0; foreach (var o in Tabs) { if (o == t) break; if (o.Visible && o.Owner == this) at++; }
            Strip.TabPages.Insert(Math.Min(at, Strip.TabPages.Count), t.Page);
            if (selected != null && selected != t.Page && Strip.SelectedTab != selected) Strip.SelectedTab = selected; // a tab shown leaves the selection where it was
        }
        /// <summary>The shared controls go onto the selected tab's page control, behind its own controls; an empty shared page is
        /// hidden and stays where it is (code reading a tab page's Controls[0] still finds the tab's own control).</summary>
        void ShowShared()
        {
            if (_shared == null) return;
            bool shown = _shared.Controls.Count > 0; _shared.Visible = shown;
            var page = Strip.SelectedTab; if (page == null || !shown) return;
            Control host = (Control)SelectedTab?.TabPage ?? page;
            if (_shared.Parent != host) { host.Controls.Add(_shared); _shared.SendToBack(); }
        }
    }

    public class Margins { public bool ForceSerialization { get; set; } public int Left { get; set; } public int Top { get; set; } public int Right { get; set; } public int Bottom { get; set; } }

    public class UltraTabControl : UltraTabControlBase { }

    /// <summary>A row of tabs over the shared controls page.</summary>
    public class UltraTabStripControl : UltraTabControlBase { }
}
