/*
 * Hosts one diagnostic tab per licensed provider and routes toolbar commands to the provider of
 * the active tab. Init builds the provider list and the tabs, and it must run before any toolbar
 * click, timer tick or UpdateView call, because all of them read _tabProviders. UpdateView passes
 * each new target to every provider and then enables or disables the toolbar for the online or
 * offline state. A five-second timer refreshes the active tab while the periodic-refresh button is
 * checked. Leaving the control unchecks that button and stops the timer.
 */
namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using DRAVEVIO.CT.PecTool.Core.Target;
  using RENLEZA.Win.UI.Common;
  using RENLEZA.Win.UI.Common.MainTabs;
  using RENLEZA.Framework.Plugins.Licensing;
  using Infragistics.Win.UltraWinToolbars;

  public class DeviceDiagnosticsControl : UserControl, IPecTargetSink<ICombinedPecTarget>, IPluginTimeStamp
  {
    /// <summary>
    /// These constants serve as the case labels of the switch in UltraToolbarsManager1ToolClick,
    /// which requires compile-time constants, and as lookup keys into ultraToolbarsManager1.Tools.
    /// </summary>
    private const string OpenDeviceDiagnosticsKey = "OpenDeviceDiagnostics";
    private const string ExportDeviceDiagnosticsKey = "ExportDeviceDiagnostics";
    private const string SaveDeviceDiagnosticsKey = "SaveDeviceDiagnostics";
    private const string RefreshDeviceDiagnosticsKey = "RefreshDeviceDiagnostics";
    private const string RefreshPeriodicallyKey = "RefreshPeriodically";
    
    private readonly IAvailabilitySource _licenseSource;
    /// <summary>
    /// Holds the licensed providers in fixed display order. It is null until Init runs.
    /// </summary>
    private IDeviceDiagnosticsTabProvider[] _tabProviders;

    private System.ComponentModel.IContainer components;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
    private System.Windows.Forms.Panel DeviceDiagnosticsControl_Fill_Panel;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DeviceDiagnosticsControl_Toolbars_Dock_Area_Left;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DeviceDiagnosticsControl_Toolbars_Dock_Area_Right;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DeviceDiagnosticsControl_Toolbars_Dock_Area_Top;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom;
    /// <summary>
    /// Each tab's Key is a provider's ModuleId and its Tag is that provider, both set in
    /// AddTabPages.
    /// </summary>
    private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    /// <summary>
    /// This is a Windows Forms timer, so RefreshTimerTick runs on the UI thread and can read
    /// ultraTabControl1 and call providers directly.
    /// </summary>
    private System.Windows.Forms.Timer refreshTimer;

    /// <summary>
    /// This constructor is private and only builds the designer controls, so outside code must
    /// supply a licence source through the public constructor.
    /// </summary>
    private DeviceDiagnosticsControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Chains to the parameterless constructor so the designer-built controls exist before the
    /// licence source is stored.
    /// </summary>
    public DeviceDiagnosticsControl(IAvailabilitySource licenseSource) : this()
    {
      // The check runs after InitializeComponent has already built the controls, so a null source
      // still throws, but only after the designer controls exist.
      if (licenseSource == null)
      {
        throw new ArgumentNullException("licenseSource");
      }

      // The constructor stores the source, and Init is the only place that queries it.
      _licenseSource = licenseSource;
    }

    public void Init(IEnumerable<IDeviceDiagnosticsTabProvider> deviceDiagnosticsTabProviders)
    {
      if (deviceDiagnosticsTabProviders == null)
      {
        throw new ArgumentNullException("deviceDiagnosticsTabProviders");
      }

      // The order of these ids is the left-to-right tab order. A provider whose ModuleId is not in
      // this list never gets a tab.
      string[] sortedModules = new[] { "Time", "SWVersions", "ResourceInfo", "CitLog", "TerminalOutput", "ControllerLoad" };
      // The injected sequence is materialised once here, because the lambda below scans it once
      // for each of the six ids.
      IDeviceDiagnosticsTabProvider[] loadedTabProviders = deviceDiagnosticsTabProviders.ToArray();
      // Walks the fixed id list in order, so the list decides tab order and not the injected
      // sequence. A listed id without a provider is skipped, a duplicated one is taken once. Unlicensed ids are
      // dropped afterwards, so with CitLog unlicensed five providers remain.
      _tabProviders = sortedModules.Select(module => loadedTabProviders.FirstOrDefault(d => d.ModuleId == module)).Where(p => p != null && _licenseSource.IsAvailable(p.ModuleId)).ToArray();

      // Tabs are built only from the filtered list, so an unlicensed provider gets no tab and
      // receives no toolbar commands or UpdateView calls.
      AddTabPages();
    }

    private void AddTabPages()
    {
      foreach (IDeviceDiagnosticsTabProvider deviceDiagnosticsTabProvider in _tabProviders)
      {
        // CalculateTabPosition returns the current tab count, so each provider's tab is inserted
        // after the tabs already added and the tabs keep the order of _tabProviders.
        int currentTabPosition = CalculateTabPosition();
        // The tab key is the ModuleId, which ToolClick and RefreshTimerTick compare against
        // ActiveTab.Key to find the provider.
        var newTab = ultraTabControl1.Tabs.Insert(currentTabPosition, deviceDiagnosticsTabProvider.ModuleId, deviceDiagnosticsTabProvider.Name);
        newTab.ToolTipText = deviceDiagnosticsTabProvider.Description;
        newTab.Visible = true;
        // The provider's module must be a Control for this cast to succeed. It fills the whole tab
        // page.
        var moduleControl = (Control)deviceDiagnosticsTabProvider.GetModule();
        moduleControl.Dock = DockStyle.Fill;
        newTab.TabPage.Controls.Add(moduleControl);
        // The Tag holds the provider itself so GetLastUpdateTime can read it back from the active
        // tab.
        newTab.Tag = deviceDiagnosticsTabProvider;
      }

      // With no licensed provider there is no tab to select.
      if (ultraTabControl1.Tabs.Count > 0)
      ultraTabControl1.Tabs[0].Selected = true;
    }

    /// <summary>
    /// A null target disables all five tools. A non-null target switches Open against the two
    /// refresh tools and enables Save and Export.
    /// </summary>
    public void ValidateCommandAvailability(ICtCombinedPecTarget combinedPecTarget)
    {
      if (combinedPecTarget == null)
      {
        ultraToolbarsManager1.Tools[OpenDeviceDiagnosticsKey].SharedProps.Enabled = false;
        ultraToolbarsManager1.Tools[RefreshDeviceDiagnosticsKey].SharedProps.Enabled = false;
        ultraToolbarsManager1.Tools[RefreshPeriodicallyKey].SharedProps.Enabled = false;
        ultraToolbarsManager1.Tools[SaveDeviceDiagnosticsKey].SharedProps.Enabled = false;
        ultraToolbarsManager1.Tools[ExportDeviceDiagnosticsKey].SharedProps.Enabled = false;
      }
      else
      {
        // For an offline controller, Open is enabled while Refresh and RefreshPeriodically are
        // disabled. For an online one the reverse holds, and Save and Export stay enabled in both
        // cases.
        bool isOffline = combinedPecTarget.DeviceManager.IsOfflineController;
        ultraToolbarsManager1.Tools[OpenDeviceDiagnosticsKey].SharedProps.Enabled = isOffline;
        ultraToolbarsManager1.Tools[RefreshDeviceDiagnosticsKey].SharedProps.Enabled = !isOffline;
        ultraToolbarsManager1.Tools[RefreshPeriodicallyKey].SharedProps.Enabled = !isOffline;
        ultraToolbarsManager1.Tools[SaveDeviceDiagnosticsKey].SharedProps.Enabled = true;
        ultraToolbarsManager1.Tools[ExportDeviceDiagnosticsKey].SharedProps.Enabled = true;
      }
    }

    private int CalculateTabPosition()
    {
      // Every tab adds one to position, because evaluate stays 0 and the break never runs. With
      // three tabs present the method returns 3.
      int position = 0;
      foreach (var tab in ultraTabControl1.Tabs)
      {
        int evaluate = 0;
        // The type test on the Tag leaves evaluate at 0 either way, so the Tag has no effect on
        // the result.
        if (tab.Tag is IPluginTabManagement)
        {
          evaluate = 0;
        }

        if (evaluate < 0)
        {
          break;
        }

        position++;
      }

      return position;
    }

    /// <summary>
    /// Finds the provider whose ModuleId equals the active tab's key, which AddTabPages set to that
    /// id, and runs the clicked command on it.
    /// </summary>
    private void UltraToolbarsManager1ToolClick(object sender, ToolClickEventArgs e)
    {
      // The loop does not stop at the first match, so if two providers shared a ModuleId both
      // would receive the command. Init prevents this by taking at most one provider per id.
      foreach (var provider in _tabProviders)
      {
        if (provider.ModuleId.Equals(ultraTabControl1.ActiveTab.Key))
        {
          // A tool key that matches no case falls through the switch and does nothing.
          switch (e.Tool.Key)
          {
            case OpenDeviceDiagnosticsKey:
              provider.MenuOpen();
              break;
            case ExportDeviceDiagnosticsKey:
              provider.MenuExportCsv();
              break;
            case SaveDeviceDiagnosticsKey:
              provider.MenuSave();
              break;
            case RefreshDeviceDiagnosticsKey:
              provider.Refresh();
              break;
            case RefreshPeriodicallyKey:
              // The cast holds because the RefreshPeriodically tool is created as a
              // StateButtonTool in InitializeComponent.
              var refreshButton = (StateButtonTool)e.Tool;
              // The checked state of the toggle drives the timer. Every click also refreshes once
              // at once, whether it turns the timer on or off.
              refreshTimer.Enabled = refreshButton.Checked;
              provider.Refresh();
              break;
          }
        }
      }
    }

    /// <summary>
    /// Stops periodic refresh whenever focus leaves the control, and clears the button so it
    /// matches the stopped timer.
    /// </summary>
    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);
      // The OnLeave override looks up the same StateButtonTool by key, because a leave event
      // carries no tool reference.
      var refreshButton = (StateButtonTool)ultraToolbarsManager1.Tools[RefreshPeriodicallyKey];
      refreshButton.Checked = false;
      refreshTimer.Enabled = false;
    }

    /// <summary>
    /// Refreshes only the active tab's provider, so switching tabs moves the periodic refresh to
    /// the newly shown view.
    /// </summary>
    private void RefreshTimerTick(object sender, EventArgs e)
    {
      // The tick handler reads _tabProviders, so a tick before Init would fail. The timer is
      // enabled only by the toggle click, and that handler also needs Init.
      foreach (var provider in _tabProviders)
      {
        if (provider.ModuleId.Equals(ultraTabControl1.ActiveTab.Key))
        {
          provider.Refresh();
        }
      }
    }

	  /// <summary>
	  /// The control implements IPluginTimeStamp by delegating to the active tab's provider, so the
	  /// time reported changes when the user switches tabs.
	  /// </summary>
	  public DateTime GetLastUpdateTime()
	  {
		  // The as-cast yields null when the Tag's provider lacks the interface, and the code then
		  // keeps the zero-tick value.
		  var plugin = ultraTabControl1.ActiveTab.Tag as IPluginTimeStamp;
			// Zero ticks is the result when the active tab's provider does not implement
			// IPluginTimeStamp.
			DateTime lastUpdateTime = new DateTime(0);
		  if (plugin != null)
		  {
			  lastUpdateTime = plugin.GetLastUpdateTime();
		  }

		  return lastUpdateTime;
	  }

    /// <summary>
    /// UpdateView passes the same target to every provider, not only to the active one, so hidden
    /// tabs are already current when the user selects them.
    /// </summary>
    public void UpdateView(ICombinedPecTarget combinedPecTarget)
    {
      foreach (var provider in _tabProviders)
      {
        // The cast throws if the target does not also implement ICtCombinedPecTarget.
        provider.UpdateView((ICtCombinedPecTarget)combinedPecTarget);
      }

      // The toolbar state is set only after every provider has taken the new target. If a
      // provider's UpdateView throws, the toolbar keeps its previous enabled state.
      ValidateCommandAvailability((ICtCombinedPecTarget)combinedPecTarget);
    }

    protected override void Dispose(bool disposing)
    {
      // components owns the toolbars manager and the refresh timer, so disposing it releases both.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // The base Dispose runs whether disposing is true or false, and whether or not components
      // exists.
      base.Dispose(disposing);
    }

    /// <summary>
    /// The tool keys created here must match the key constants, because ToolClick and
    /// ValidateCommandAvailability look tools up by those strings. This method also wires ToolClick
    /// and sets the timer interval to 5000 ms.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDiagnosticsControl));
      Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarMenuDeviceDiagnostics");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenDeviceDiagnostics");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveDeviceDiagnostics");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportDeviceDiagnostics");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshDeviceDiagnostics");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("RefreshPeriodically", "");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenDeviceDiagnostics");
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportDeviceDiagnostics");
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveDeviceDiagnostics");
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshDeviceDiagnostics");
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("RefreshPeriodically", "");
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      this.DeviceDiagnosticsControl_Fill_Panel = new System.Windows.Forms.Panel();
      this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this.refreshTimer = new System.Windows.Forms.Timer(this.components);
      this.DeviceDiagnosticsControl_Fill_Panel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
      this.ultraTabControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
      this.SuspendLayout();
      // 
      // DeviceDiagnosticsControl_Fill_Panel
      // 
      this.DeviceDiagnosticsControl_Fill_Panel.Controls.Add(this.ultraTabControl1);
      this.DeviceDiagnosticsControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
      resources.ApplyResources(this.DeviceDiagnosticsControl_Fill_Panel, "DeviceDiagnosticsControl_Fill_Panel");
      this.DeviceDiagnosticsControl_Fill_Panel.Name = "DeviceDiagnosticsControl_Fill_Panel";
      // 
      // ultraTabControl1
      // 
      this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
      resources.ApplyResources(this.ultraTabControl1, "ultraTabControl1");
      this.ultraTabControl1.Name = "ultraTabControl1";
      this.ultraTabControl1.NavigationStyle = Infragistics.Win.UltraWinTabControl.NavigationStyle.AutoSelect;
      this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.ultraTabControl1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
      // 
      // ultraTabSharedControlsPage1
      // 
      resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
      this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      // 
      // _DeviceDiagnosticsControl_Toolbars_Dock_Area_Left
      // 
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Left, "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Left");
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Left.Name = "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Left";
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // ultraToolbarsManager1
      // 
      this.ultraToolbarsManager1.DesignerFlags = 1;
      this.ultraToolbarsManager1.DockWithinContainer = this;
      this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
      this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
      this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
      ultraToolbar1.DockedColumn = 0;
      ultraToolbar1.DockedRow = 0;
      buttonTool9.InstanceProps.IsFirstInGroup = true;
      ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool6,
            buttonTool3,
            buttonTool9,
            stateButtonTool1});
      ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
      ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
      ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
      ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
      resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
      this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
      appearance1.Image = resources.GetObject("appearance1.Image");
      buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
      resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
      buttonTool2.ForceApplyResources = "SharedPropsInternal";
      appearance2.Image = resources.GetObject("appearance2.Image");
      buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
      resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
      buttonTool4.ForceApplyResources = "SharedPropsInternal";
      appearance3.Image = resources.GetObject("appearance3.Image");
      buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
      resources.ApplyResources(buttonTool7.SharedPropsInternal, "buttonTool7.SharedPropsInternal");
      buttonTool7.ForceApplyResources = "SharedPropsInternal";
      appearance4.Image = global::RENLEZA.Win.UI.Modules.DeviceDiagnostics.Properties.Resources.Refresh2;
      buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
      resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
      buttonTool8.ForceApplyResources = "SharedPropsInternal";
      appearance5.Image = global::RENLEZA.Win.UI.Modules.DeviceDiagnostics.Properties.Resources.Refresh4;
      stateButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
      resources.ApplyResources(stateButtonTool2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
      stateButtonTool2.ForceApplyResources = "SharedPropsInternal";
      this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2,
            buttonTool4,
            buttonTool7,
            buttonTool8,
            stateButtonTool2});
      this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.UltraToolbarsManager1ToolClick);
      // 
      // _DeviceDiagnosticsControl_Toolbars_Dock_Area_Right
      // 
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Right, "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Right");
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Right.Name = "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Right";
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // _DeviceDiagnosticsControl_Toolbars_Dock_Area_Top
      // 
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Top, "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Top");
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Top.Name = "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Top";
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // _DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom
      // 
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom, "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom");
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom.Name = "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom";
      this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // refreshTimer
      // 
      this.refreshTimer.Interval = 5000;
      this.refreshTimer.Tick += new System.EventHandler(this.RefreshTimerTick);
      // 
      // DeviceDiagnosticsControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.DeviceDiagnosticsControl_Fill_Panel);
      this.Controls.Add(this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Left);
      this.Controls.Add(this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Right);
      this.Controls.Add(this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom);
      this.Controls.Add(this._DeviceDiagnosticsControl_Toolbars_Dock_Area_Top);
      this.Name = "DeviceDiagnosticsControl";
      this.DeviceDiagnosticsControl_Fill_Panel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
      this.ultraTabControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
