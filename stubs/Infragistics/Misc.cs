// Stand-in for the small Infragistics controls: Infragistics.Win.Misc (UltraLabel on Label, UltraButton on Button,
// UltraGroupBox on GroupBox, UltraPanel on Panel, UltraFlowLayoutManager), Infragistics.Win.UltraWinToolTip
// (UltraToolTipManager on ToolTip), Infragistics.Win.UltraWinProgressBar (on ProgressBar),
// Infragistics.Win.UltraWinDock (dock manager pieces as plain panels) and Infragistics.Win.UltraWinScrollBar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>A label whose Appearance sets colours, image and text alignment.</summary>
    public class UltraLabel : Label, ISupportInitialize
    {
        public void BeginInit() { } public void EndInit() { }
        Appearance _appearance;
        public UltraLabel() { Appearance = new Appearance(); }
        public Appearance Appearance
        {
            get { return _appearance; }
            set { if (_appearance != null) _appearance.Changed -= Show; _appearance = value ?? new Appearance(); _appearance.Changed += Show; Show(null, null); }
        }
        void Show(object s, EventArgs e)
        {
            var a = _appearance;
            BackColor = a.BackColor.IsEmpty ? SystemColors.Control : a.BackColor;
            if (!a.ForeColor.IsEmpty) ForeColor = a.ForeColor;
            Image = a.Image as Image;
            TextAlign = Appearance.Align(a.TextHAlign == HAlign.Default ? HAlign.Left : a.TextHAlign, a.TextVAlign == VAlign.Default ? VAlign.Top : a.TextVAlign);
            ImageAlign = Appearance.Align(a.ImageHAlign == HAlign.Default ? HAlign.Center : a.ImageHAlign, a.ImageVAlign);
            var f = a.FontData.Apply(Font); if (f != Font) Font = f;
        }
        public UIElementBorderStyle BorderStyleInner { get { return BorderStyle == BorderStyle.FixedSingle ? UIElementBorderStyle.Solid : UIElementBorderStyle.None; } set { BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? BorderStyle.None : BorderStyle.FixedSingle; } }
        /// <summary>Space between border and text, the same on both sides.</summary>
        public new Size Padding { get { return new Size(base.Padding.Left, base.Padding.Top); } set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); } }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool WrapText { get; set; } = true;
    }

    /// <summary>A push button.</summary>
    public class UltraButton : Button, ISupportInitialize
    {
        public void BeginInit() { } public void EndInit() { }
        public UltraButton() { Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); if (Appearance.Image is Image i) Image = i; }; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance PressedAppearance { get; set; } = new Appearance();
        public UIElementButtonStyle ButtonStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public Size ImageSize { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
    }

    public enum GroupBoxViewStyle { Default }
    public enum GroupBoxBorderStyle { Default }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit() { } public void EndInit() { }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public GroupBoxViewStyle ViewStyle { get; set; }
        public GroupBoxBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
    }

    public class UltraPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { } public void EndInit() { }
        public Appearance Appearance { get; set; } = new Appearance();
        public DefaultableBoolean UseOsThemes { get; set; }
    }

    public enum FlowOrientation { Horizontal, Vertical }

    /// <summary>Lays the controls of its container out one after another (top to bottom by default).</summary>
    public class UltraFlowLayoutManager : Component, ISupportInitialize
    {
        Control _container;
        public UltraFlowLayoutManager() { }
        public UltraFlowLayoutManager(IContainer container) { container?.Add(this); }
        public Control ContainerControl { get { return _container; } set { if (_container != null) _container.Layout -= DoLayout; _container = value; if (value != null) value.Layout += DoLayout; } }
        public FlowOrientation Orientation { get; set; } = FlowOrientation.Vertical;
        public int HorizontalGap { get; set; } = 3;
        public int VerticalGap { get; set; } = 3;
        void DoLayout(object sender, LayoutEventArgs e)
        {
            int x = _container.Padding.Left, y = _container.Padding.Top;
            foreach (Control c in _container.Controls)
            {
                if (!c.Visible) continue;
                c.Location = new Point(x, y);
                if (Orientation == FlowOrientation.Vertical) y += c.Height + VerticalGap; else x += c.Width + HorizontalGap;
            }
        }
        public void BeginInit() { }
        public void EndInit() { _container?.PerformLayout(); }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    /// <summary>Title and text of the tool tip of a control.</summary>
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo() { }
        public UltraToolTipInfo(string text, ToolTipImage image, string title, DefaultableBoolean enabled) { ToolTipText = text; ToolTipImage = image; ToolTipTitle = title; Enabled = enabled; }
        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipImage ToolTipImage { get; set; }
        public DefaultableBoolean Enabled { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
    }

    /// <summary>Tool tips for the controls of a container, on ToolTip.</summary>
    public class UltraToolTipManager : Component, ISupportInitialize
    {
        readonly ToolTip _tip = new ToolTip();
        readonly Dictionary<Control, UltraToolTipInfo> _infos = new Dictionary<Control, UltraToolTipInfo>();
        public UltraToolTipManager() { }
        public UltraToolTipManager(IContainer container) { container?.Add(this); }
        public Control ContainingControl { get; set; }
        public ToolTipDisplayStyle DisplayStyle { get { return _tip.IsBalloon ? ToolTipDisplayStyle.BalloonTip : ToolTipDisplayStyle.Default; } set { _tip.IsBalloon = value == ToolTipDisplayStyle.BalloonTip; } }
        public bool Enabled { get { return _tip.Active; } set { _tip.Active = value; } }
        public ToolTipImage ToolTipImage { get; set; }
        public int InitialDelay { get { return _tip.InitialDelay; } set { _tip.InitialDelay = value; } }
        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            if (!_infos.TryGetValue(control, out var info)) _infos[control] = info = new UltraToolTipInfo();
            return info;
        }
        public void SetUltraToolTip(Control control, UltraToolTipInfo info) { _infos[control] = info; _tip.SetToolTip(control, info?.ToolTipText); }
        public void ShowToolTip(Control control) { ShowToolTip(control, false, control.PointToScreen(Point.Empty)); }
        public void ShowToolTip(Control control, bool atPoint, Point screenPoint)
        {
            var info = GetUltraToolTip(control); _tip.ToolTipTitle = info.ToolTipTitle ?? "";
            _tip.Show(info.ToolTipText ?? "", control, control.PointToClient(screenPoint), _tip.AutoPopDelay);
        }
        public void HideToolTip() { foreach (var c in _infos.Keys) _tip.Hide(c); }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) _tip.Dispose(); base.Dispose(disposing); }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented }

    public class UltraProgressBar : ProgressBar, ISupportInitialize
    {
        public void BeginInit() { } public void EndInit() { }
        public new ProgressBarStyle Style { get { return base.Style == System.Windows.Forms.ProgressBarStyle.Continuous ? ProgressBarStyle.Continuous : ProgressBarStyle.Segmented; } set { base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks; } }
        public bool TextVisible { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public DefaultableBoolean UseOsThemes { get; set; }
    }
}

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>The dock manager: the panes stay where the designer put them (no floating, pinning or closing).</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager() { }
        public UltraDockManager(IContainer container) { container?.Add(this); }
        public ContainerControl HostControl { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowPinButton { get; set; }
        public Appearance SplitterBarAppearance { get; set; } = new Appearance();
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The edge area where unpinned panes would go: an empty panel.</summary>
    public class UnpinnedTabArea : Panel
    {
        public UnpinnedTabArea() { Size = Size.Empty; }
        public UltraDockManager Owner { get; set; }
    }

    public class AutoHideControl : Panel
    {
        public AutoHideControl() { Size = Size.Empty; Visible = false; }
        public UltraDockManager Owner { get; set; }
    }

    public class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public class ScrollBarLook
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ButtonAppearance { get; set; } = new Appearance();
        public DefaultableBoolean ShowMinMaxButtons { get; set; }
    }
}
