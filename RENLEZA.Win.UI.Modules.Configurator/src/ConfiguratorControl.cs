/*
 * Shows a controller target's configuration as a tab control. The first tabs are fixed pages built
 * once at construction, and tabs after them are rebuilt for each component on every refresh. A
 * target that arrives through UpdateView is always remembered, but the tabs are only rebuilt while
 * the control is visible. Becoming visible again replays the remembered target. ValidateConfigView
 * asks the first user control on every page to validate its grids.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.Configurator.Properties;
using RENLEZA.Win.UI.Modules.Configurator.Profiles;
using Infragistics.Win.UltraWinTabControl;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.TargetConfiguration;


namespace RENLEZA.Win.UI.Modules.Configurator
{
    internal sealed class ConfiguratorControl : UserControl, IPecTargetSink<ICombinedPecTarget>, IPluginTimeStamp, IConfigViewProvider
    {
        #region Attributes

        private IContainer components;
        private readonly IPecToolProfile _profile;
        private UltraTabControl tabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl tabPageControllerInfo;
        private UltraTabPageControl tabPageControllerConfig;
        private UltraTabPageControl tabPageFpgaConfig;

        private readonly FpgaAvailabilitySource _fpgaAvailabilitySource;
        /// <summary>
        /// Kept even while the control is hidden, so that OnVisibleChanged and a refresh request
        /// can rebuild the tabs for it later.
        /// </summary>
        private IPecTarget _currentPecTarget;
        private readonly TabPageUserControlFactory _tabFactory;
        private DateTime _lastUpdateTime;
        /// <summary>
        /// The count of fixed pages that got a user control: one for controller info plus one for
        /// each fixed page the profile allows. RemoveDynamicComponentTabs trims the tab collection
        /// down to this count, and UpdateStaticTabs updates this many leading tabs.
        /// </summary>
        private int _numOfStaticTabs;

        #endregion

        /// <summary>
        /// Builds only the designer layout, with no profile, factory or tab content.
        /// </summary>
        internal ConfiguratorControl()
        {
            InitializeComponent();
        }

        public ConfiguratorControl(IPecToolProfile pecToolProfile, FpgaAvailabilitySource fpgaAvailabilitySource)
            : this()
        {
            if (pecToolProfile == null)
                throw new ArgumentNullException("pecToolProfile");
            if (fpgaAvailabilitySource == null)
                throw new ArgumentNullException("fpgaAvailabilitySource");

            _profile = pecToolProfile;
            _fpgaAvailabilitySource = fpgaAvailabilitySource;
            Dock = DockStyle.Fill;
            
            // Seeds the timestamp, which otherwise changes only when UpdatePecTarget runs while
            // visible.
            _lastUpdateTime = DateTime.Now;
            _tabFactory = new TabPageUserControlFactory(_profile);

            // Load static tab pages (Controller Info, Controller Config and FPGA Config)
            tabControl.ShowToolTips = true;
            // Must run after _tabFactory exists and before UpdatePecTarget, because it fixes
            // _numOfStaticTabs, the boundary between fixed and per-component tabs.
            CreateStaticTabPages();

            // With a null target the fixed pages are updated with null when visible, and no
            // component tabs are added.
            UpdatePecTarget(null);
        }

        #region IConfigViewProvider members

        /// <summary>
        /// Keeps looping after a failure, so every page's control validates. Each control gets the
        /// same ref message. Pages without an ITabPageUserControl count as valid.
        /// </summary>
        public bool ValidateConfigView(IPecTarget pecTarget, ref string errorMessage)
        {
            bool valid = true;

            foreach (UltraTab tab in tabControl.Tabs)
            {
                if (tab.TabPage.Controls.Count > 0)
                {
                    // Only the first child of a page is checked. The builders put exactly one user
                    // control on each page.
                    var ctrl = tab.TabPage.Controls[0] as ITabPageUserControl;
                    if (ctrl != null)
                    {
                        if (!ctrl.ValidateGridViews(pecTarget, ref errorMessage))
                        {
                            valid = false;
                        }
                    }
                }
            }

            return valid;
        }

        #endregion

        #region IPecTargetSink<ICombinedPecTarget> members

        public void UpdateView(ICombinedPecTarget combinedPecTarget)
        {
            UpdatePecTarget(combinedPecTarget.PecTarget);
        }

        #endregion

        #region IPluginTimeStamp members

        /// <summary>
        /// Gets date and time of last update of control.
        /// Required by UI framework to avoid unecessary updates on view.
        /// </summary>
        /// <returns>DateTime of last plugin update</returns>
        public DateTime GetLastUpdateTime()
        {
            return _lastUpdateTime;
        }

        #endregion

        /// <summary>
        /// The controller info page is always filled and counted. The config and FPGA pages are
        /// filled only when the profile allows them. The FPGA control receives the availability
        /// source in place of a component.
        /// </summary>
        private void CreateStaticTabPages()
        {
            ITabPageUserControl staticControl = _tabFactory.CreateUserControl(TabPageType.ControllerInfo, null);
            tabPageControllerInfo.Controls.Add((Control)staticControl);
            ++_numOfStaticTabs;

            if (_profile.IsStaticTabAvailable(TabPageType.ControllerConfig))
            {
                var controllerConfigUserControl = _tabFactory.CreateUserControl(TabPageType.ControllerConfig, null);
                // Lets the controller config page ask for the component tabs to be rebuilt.
                controllerConfigUserControl.OnRefreshRequested += controllerConfigUserControl_OnRefreshRequested;
                tabPageControllerConfig.Tab.ToolTipText = Resources.GeneralComponentConfigurationToolTip;
                tabPageControllerConfig.Controls.Add((Control)controllerConfigUserControl);
                ++_numOfStaticTabs;
            }
            else
            {
                // Keeps the counted fixed pages as the leading tabs.
                tabControl.Tabs.Remove(tabPageControllerConfig.Tab);
            }

            if (_profile.IsStaticTabAvailable(TabPageType.FpgaConfig))
            {
                var fpgaConfigUserControl = _tabFactory.CreateUserControl(TabPageType.FpgaConfig, _fpgaAvailabilitySource);
                tabPageFpgaConfig.Controls.Add((Control)fpgaConfigUserControl);
                ++_numOfStaticTabs;
            }
        }

        /// <summary>
        /// Rebuilds only the component tabs for the remembered target. It neither updates the fixed
        /// pages nor moves the timestamp, and it does nothing while hidden.
        /// </summary>
        private void controllerConfigUserControl_OnRefreshRequested(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            RemoveDynamicComponentTabs();

            // Update dynamic Component config tabs
            UpdateAndAddDynamicComponentTabs(_currentPecTarget);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Also fires on hiding, and UpdatePecTarget then only re-stores the target and
            // returns.
            if (_currentPecTarget != null)
                // force tab refresh after user session changed
                UpdatePecTarget(_currentPecTarget);
        }

        #region Private methods

        /// <summary>
        /// Removes the old component tabs before updating the fixed pages, then adds new ones.
        /// While hidden it only records the target and leaves the timestamp unchanged.
        /// </summary>
        private void UpdatePecTarget(IPecTarget pecTarget)
        {
            _currentPecTarget = pecTarget;

            if (!Visible)
                return;

            RemoveDynamicComponentTabs();
            UpdateStaticTabs(pecTarget);
            UpdateAndAddDynamicComponentTabs(pecTarget);
            _lastUpdateTime = DateTime.Now; // Store update time
        }

        private void RemoveDynamicComponentTabs()
        {
            // Remove the user controls for the component control tab pages
            while (tabControl.Tabs.Count > _numOfStaticTabs)
            {
                // Removes from the end, so the fixed pages at the lower indexes are untouched.
                tabControl.Tabs.RemoveAt(tabControl.Tabs.Count - 1);
            }
        }

        private void UpdateStaticTabs(IPecTarget pecTarget)
        {
            // Set the data on all controls on the static tab pages
            for (var tabNo = 0; tabNo < _numOfStaticTabs; ++tabNo)
            {
                // Guards against a count larger than the tab collection.
                if (tabNo < tabControl.Tabs.Count)
                {
                    var tab = tabControl.Tabs[tabNo];
                    if (tab != null && tab.TabPage.Controls.Count > 0)
                    {
                        var ctrl = tab.TabPage.Controls[0] as ITabPageUserControl;
                        if (ctrl != null)
                        {
                            ctrl.Update(pecTarget);
                        }
                    }
                }
            }
        }

        private void UpdateAndAddDynamicComponentTabs(IPecTarget pecTarget)
        {
            // A missing target or configuration leaves only the fixed pages.
            if (pecTarget == null || pecTarget.Configuration == null)
                return;

            var components = pecTarget.Configuration.Components.ToArray();

            // A component gets a tab only if it is not hidden, is installed and is allowed by the
            // profile.
            foreach (var component in
                components.Where(c => !c.hidden && c.Installed.Value == true && _profile.IsComponentAvailable(c)))
            {
                ITabPageUserControl ctrl = _tabFactory.CreateUserControl(TabPageType.ComponentConfig, component);
                // A tab is created only when the control reports a successful update. Otherwise
                // the control is never shown.
                if (ctrl.Update(pecTarget))
                {
                    // create tab page and attach user control to it
                    var newTab = tabControl.Tabs.Add("tabPage" + component.Name.Value, component.Name.Value);
                    newTab.ToolTipText = component.Descr.Value;
                    newTab.TabPage.Name = "tabPage" + component.Name.Value;
                    newTab.TabPage.Padding = new Padding(3);
                    newTab.TabPage.Controls.Add((Control)ctrl);
                }
            }
        }

        #endregion

        #region Unmanaged methods

        /// <summary>
        /// Disposes the designer container before the base control releases its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguratorControl));
            var ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            var ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            var ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tabPageControllerInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabPageControllerConfig = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabPageFpgaConfig = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageControllerInfo
            // 
            resources.ApplyResources(this.tabPageControllerInfo, "tabPageControllerInfo");
            this.tabPageControllerInfo.Name = "tabPageControllerInfo";
            // 
            // tabPageControllerConfig
            // 
            resources.ApplyResources(this.tabPageControllerConfig, "tabPageControllerConfig");
            this.tabPageControllerConfig.Name = "tabPageControllerConfig";
            // 
            // tabPageFpgaConfig
            // 
            resources.ApplyResources(this.tabPageFpgaConfig, "tabPageFpgaConfig");
            this.tabPageFpgaConfig.Name = "tabPageFpgaConfig";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.tabPageControllerInfo);
            this.tabControl.Controls.Add(this.tabPageControllerConfig);
            this.tabControl.Controls.Add(this.tabPageFpgaConfig);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.Key = "tabPageControllerInfo";
            ultraTab1.TabPage = this.tabPageControllerInfo;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "tabPageControllerConfig";
            ultraTab2.TabPage = this.tabPageControllerConfig;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "tabPageFpgaConfig";
            ultraTab3.TabPage = this.tabPageFpgaConfig;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.tabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // ConfiguratorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.tabControl);
            this.Name = "ConfiguratorControl";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
