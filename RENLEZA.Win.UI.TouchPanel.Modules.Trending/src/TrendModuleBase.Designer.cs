namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    partial class TrendModuleBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendModuleBase));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("test");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbarTrend");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool3 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Legend");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool4 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ChartMode");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ButtonTool2");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowHideMarkers", "ChartMode");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomIn");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomOut");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GroupConfiguration");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LogInfo");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Source");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbarTimeMeasure");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TimeMeasure", "ChartMode");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool3 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Start");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool4 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Stop");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool5 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Range");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GroupConfiguration");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Legend");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ChartMode");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowHideMarkers", "ChartMode");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool2 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Source");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomIn");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomOut");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TimeMeasure", "ChartMode");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool6 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Start");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool7 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Stop");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool8 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Range");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LogInfo");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveSetting");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadSetting");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearSetting");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ButtonTool1");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ButtonTool2");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveSettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadSettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearSettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveSettings");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadSettings");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearSettings");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._TrendModuleBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TrendModuleBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TrendModuleBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.trendingSlots = new Infragistics.Win.UltraWinTabControl.UltraTabStripControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.legendValueUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.legend = new TrendLegend();
            this.trendToolbarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trendingSlots)).BeginInit();
            this.trendingSlots.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trendToolbarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // chartPanel
            // 
            this.chartPanel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.chartPanel, "chartPanel");
            this.chartPanel.Name = "chartPanel";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.legend);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chartPanel);
            this.splitContainer1.Resize += new System.EventHandler(this.SplitContainer1Resize);
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.OnLegendResized);
            // 
            // _TrendModuleBase_Toolbars_Dock_Area_Left
            // 
            this._TrendModuleBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TrendModuleBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._TrendModuleBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TrendModuleBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TrendModuleBase_Toolbars_Dock_Area_Left, "_TrendModuleBase_Toolbars_Dock_Area_Left");
            this._TrendModuleBase_Toolbars_Dock_Area_Left.Name = "_TrendModuleBase_Toolbars_Dock_Area_Left";
            this._TrendModuleBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.trendToolbarManager;
            // 
            // _TrendModuleBase_Toolbars_Dock_Area_Right
            // 
            this._TrendModuleBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TrendModuleBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._TrendModuleBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TrendModuleBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TrendModuleBase_Toolbars_Dock_Area_Right, "_TrendModuleBase_Toolbars_Dock_Area_Right");
            this._TrendModuleBase_Toolbars_Dock_Area_Right.Name = "_TrendModuleBase_Toolbars_Dock_Area_Right";
            this._TrendModuleBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.trendToolbarManager;
            // 
            // _TrendModuleBase_Toolbars_Dock_Area_Top
            // 
            this._TrendModuleBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TrendModuleBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._TrendModuleBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TrendModuleBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TrendModuleBase_Toolbars_Dock_Area_Top, "_TrendModuleBase_Toolbars_Dock_Area_Top");
            this._TrendModuleBase_Toolbars_Dock_Area_Top.Name = "_TrendModuleBase_Toolbars_Dock_Area_Top";
            this._TrendModuleBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.trendToolbarManager;
            // 
            // _TrendModuleBase_Toolbars_Dock_Area_Bottom
            // 
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TrendModuleBase_Toolbars_Dock_Area_Bottom, "_TrendModuleBase_Toolbars_Dock_Area_Bottom");
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.Name = "_TrendModuleBase_Toolbars_Dock_Area_Bottom";
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.trendToolbarManager;
            // 
            // trendingSlots
            // 
            appearance1.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.trendingSlots.Appearance = appearance1;
            this.trendingSlots.Controls.Add(this.ultraTabSharedControlsPage1);
            resources.ApplyResources(this.trendingSlots, "trendingSlots");
            this.trendingSlots.Name = "trendingSlots";
            this.trendingSlots.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.splitContainer1});
            this.trendingSlots.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.trendingSlots.TabLayoutStyle = ((Infragistics.Win.UltraWinTabs.TabLayoutStyle)(1));
            this.trendingSlots.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.trendingSlots.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.trendingSlots.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.OnTrendingTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // legendValueUpdateTimer
            // 
            this.legendValueUpdateTimer.Enabled = true;
            this.legendValueUpdateTimer.Interval = 2000;
            this.legendValueUpdateTimer.Tick += new System.EventHandler(this.LegendValueUpdateTimerTick);
            // 
            // legend
            // 
            this.legend.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.legend, "legend");
            this.legend.Name = "legend";
            // 
            // trendToolbarManager
            // 
            this.trendToolbarManager.DesignerFlags = 1;
            this.trendToolbarManager.DockWithinContainer = this;
            this.trendToolbarManager.OptionSets.Add(optionSet1);
            this.trendToolbarManager.RuntimeCustomizationOptions = ((Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions)(0));
            this.trendToolbarManager.ShowFullMenusDelay = 500;
            this.trendToolbarManager.Style = ((Infragistics.Win.UltraWinToolbars.ToolbarStyle)(3));
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            resources.ApplyResources(comboBoxTool3.SharedProps, "comboBoxTool3.SharedProps");
            comboBoxTool3.ForceApplyResources = "SharedProps";
            resources.ApplyResources(comboBoxTool4.SharedProps, "comboBoxTool4.SharedProps");
            comboBoxTool4.ForceApplyResources = "SharedProps";
            popupMenuTool3.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(popupMenuTool3.SharedProps, "popupMenuTool3.SharedProps");
            popupMenuTool3.ForceApplyResources = "SharedProps";
            resources.ApplyResources(stateButtonTool14.SharedProps, "stateButtonTool14.SharedProps");
            stateButtonTool14.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool1.SharedProps, "buttonTool1.SharedProps");
            buttonTool1.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool2.SharedProps, "buttonTool2.SharedProps");
            buttonTool2.ForceApplyResources = "SharedProps";
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool4.SharedProps, "buttonTool4.SharedProps");
            buttonTool4.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool8.SharedProps, "buttonTool8.SharedProps");
            buttonTool8.ForceApplyResources = "SharedProps";
            textBoxTool1.InstanceProps.IsFirstInGroup = true;
            textBoxTool1.InstanceProps.Spring = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(textBoxTool1.SharedProps, "textBoxTool1.SharedProps");
            textBoxTool1.ForceApplyResources = "SharedProps";
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxTool3,
            comboBoxTool4,
            popupMenuTool3,
            stateButtonTool14,
            buttonTool1,
            buttonTool2,
            buttonTool4,
            buttonTool8,
            textBoxTool1});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            resources.ApplyResources(stateButtonTool1.SharedProps, "stateButtonTool1.SharedProps");
            stateButtonTool1.ForceApplyResources = "SharedProps";
            resources.ApplyResources(textBoxTool3.SharedProps, "textBoxTool3.SharedProps");
            textBoxTool3.ForceApplyResources = "SharedProps";
            resources.ApplyResources(textBoxTool4.SharedProps, "textBoxTool4.SharedProps");
            textBoxTool4.ForceApplyResources = "SharedProps";
            resources.ApplyResources(textBoxTool5.SharedProps, "textBoxTool5.SharedProps");
            textBoxTool5.ForceApplyResources = "SharedProps";
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            textBoxTool3,
            textBoxTool4,
            textBoxTool5});
            ultraToolbar2.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraToolbar2, "ultraToolbar2");
            this.trendToolbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
            appearance13.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.AC_800PEC_Tool.Resource1.GroupConfig;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance13;
            resources.ApplyResources(buttonTool3.SharedProps, "buttonTool3.SharedProps");
            buttonTool3.ForceApplyResources = "SharedProps";
            appearance14.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties.Resources.LayoutPanel;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            comboBoxTool1.SharedProps.AppearancesSmall.Appearance = appearance14;
            comboBoxTool1.SharedProps.DisplayStyle = ((Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)(5));
            resources.ApplyResources(comboBoxTool1.SharedProps, "comboBoxTool1.SharedProps");
            valueListItem1.DataValue = "LegendLeft";
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = "LegendTop";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            valueListItem3.DataValue = "HideLegend";
            resources.ApplyResources(valueListItem3, "valueListItem3");
            valueListItem3.ForceApplyResources = "";
            valueList1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            comboBoxTool1.ValueList = valueList1;
            comboBoxTool1.ForceApplyResources = "SharedProps";
            appearance15.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.AC_800PEC_Tool.Resource1.Graph;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            comboBoxTool2.SharedProps.AppearancesSmall.Appearance = appearance15;
            resources.ApplyResources(comboBoxTool2.SharedProps, "comboBoxTool2.SharedProps");
            comboBoxTool2.SharedProps.DisplayStyle = ((Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)(5));
            valueListItem4.DataValue = "Merged";
            resources.ApplyResources(valueListItem4, "valueListItem4");
            valueListItem4.ForceApplyResources = "";
            valueListItem5.DataValue = "SplitMode";
            resources.ApplyResources(valueListItem5, "valueListItem5");
            valueListItem5.ForceApplyResources = "";
            valueListItem6.DataValue = "UserGroups";
            resources.ApplyResources(valueListItem6, "valueListItem6");
            valueListItem6.ForceApplyResources = "";
            valueList2.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5,
            valueListItem6});
            comboBoxTool2.ValueList = valueList2;
            comboBoxTool2.ForceApplyResources = "SharedProps";
            stateButtonTool13.OptionSetKey = "ChartMode";
            appearance16.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.AC_800PEC_Tool.Resource1.Markers;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            stateButtonTool13.SharedProps.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(stateButtonTool13.SharedProps, "stateButtonTool13.SharedProps");
            stateButtonTool13.ForceApplyResources = "SharedProps";
            textBoxTool2.Locked = true;
            resources.ApplyResources(textBoxTool2.SharedProps, "textBoxTool2.SharedProps");
            textBoxTool2.SharedProps.DisplayStyle = ((Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)(4));
            textBoxTool2.SharedProps.Spring = true;
            textBoxTool2.SharedProps.Width = 350;
            resources.ApplyResources(textBoxTool2, "textBoxTool2");
            textBoxTool2.ForceApplyResources = "SharedProps|";
            appearance11.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.AC_800PEC_Tool.Resource1.ZoomIn;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance11;
            resources.ApplyResources(buttonTool5.SharedProps, "buttonTool5.SharedProps");
            buttonTool5.ForceApplyResources = "SharedProps";
            appearance12.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.AC_800PEC_Tool.Resource1.ZoomOut;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance12;
            resources.ApplyResources(buttonTool6.SharedProps, "buttonTool6.SharedProps");
            buttonTool6.ForceApplyResources = "SharedProps";
            stateButtonTool2.OptionSetKey = "ChartMode";
            appearance17.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.AC_800PEC_Tool.Resource1.Clock;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            stateButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance17;
            resources.ApplyResources(stateButtonTool2.SharedProps, "stateButtonTool2.SharedProps");
            stateButtonTool2.ForceApplyResources = "SharedProps";
            textBoxTool6.Locked = true;
            resources.ApplyResources(textBoxTool6.SharedProps, "textBoxTool6.SharedProps");
            textBoxTool6.SharedProps.DisplayStyle = ((Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)(4));
            textBoxTool6.ForceApplyResources = "SharedProps";
            textBoxTool7.Locked = true;
            resources.ApplyResources(textBoxTool7.SharedProps, "textBoxTool7.SharedProps");
            textBoxTool7.SharedProps.DisplayStyle = ((Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)(4));
            textBoxTool7.SharedProps.Visible = false;
            textBoxTool7.ForceApplyResources = "SharedProps";
            textBoxTool8.Locked = true;
            resources.ApplyResources(textBoxTool8.SharedProps, "textBoxTool8.SharedProps");
            textBoxTool8.SharedProps.DisplayStyle = ((Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)(4));
            textBoxTool8.SharedProps.Visible = false;
            resources.ApplyResources(textBoxTool8, "textBoxTool8");
            textBoxTool8.ForceApplyResources = "|SharedProps";
            appearance18.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.AC_800PEC_Tool.Resource1.InfoBubble;
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance18;
            resources.ApplyResources(buttonTool7.SharedProps, "buttonTool7.SharedProps");
            buttonTool7.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool12.SharedProps, "buttonTool12.SharedProps");
            buttonTool12.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool13.SharedProps, "buttonTool13.SharedProps");
            buttonTool13.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool14.SharedProps, "buttonTool14.SharedProps");
            buttonTool14.ForceApplyResources = "SharedProps";
            controlContainerTool2.SharedProps.AllowMultipleInstances = true;
            resources.ApplyResources(controlContainerTool2.SharedProps, "controlContainerTool2.SharedProps");
            controlContainerTool2.ForceApplyResources = "SharedProps";
            appearance20.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties.Resources.Configuration;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            popupMenuTool2.SharedProps.AppearancesSmall.Appearance = appearance20;
            resources.ApplyResources(popupMenuTool2.SharedProps, "popupMenuTool2.SharedProps");
            popupMenuTool2.SharedProps.DisplayStyle = ((Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)(5));
            resources.ApplyResources(buttonTool19.SharedProps, "buttonTool19.SharedProps");
            buttonTool19.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool20.SharedProps, "buttonTool20.SharedProps");
            buttonTool20.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool21.SharedProps, "buttonTool21.SharedProps");
            buttonTool21.ForceApplyResources = "SharedProps";
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool19,
            buttonTool20,
            buttonTool21});
            popupMenuTool2.ForceApplyResources = "SharedProps";
            appearance22.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties.Resources.SaveConfiguration;
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "FontData|";
            buttonTool22.SharedProps.AppearancesSmall.Appearance = appearance22;
            resources.ApplyResources(buttonTool22.SharedProps, "buttonTool22.SharedProps");
            buttonTool22.ForceApplyResources = "SharedProps";
            appearance21.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties.Resources.LoadConfiguration;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            buttonTool23.SharedProps.AppearancesSmall.Appearance = appearance21;
            resources.ApplyResources(buttonTool23.SharedProps, "buttonTool23.SharedProps");
            buttonTool23.ForceApplyResources = "SharedProps";
            appearance23.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties.Resources.ClearConfiguration;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            buttonTool24.SharedProps.AppearancesSmall.Appearance = appearance23;
            resources.ApplyResources(buttonTool24.SharedProps, "buttonTool24.SharedProps");
            buttonTool24.ForceApplyResources = "SharedProps";
            this.trendToolbarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            comboBoxTool1,
            comboBoxTool2,
            stateButtonTool13,
            textBoxTool2,
            buttonTool5,
            buttonTool6,
            stateButtonTool2,
            textBoxTool6,
            textBoxTool7,
            textBoxTool8,
            buttonTool7,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            controlContainerTool2,
            popupMenuTool2,
            buttonTool22,
            buttonTool23,
            buttonTool24});
            this.trendToolbarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TrendToolbarManagerToolClick);
            this.trendToolbarManager.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.TrendToolbarManagerToolValueChanged);
            // 
            // TrendModuleBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.trendingSlots);
            this.Controls.Add(this._TrendModuleBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._TrendModuleBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._TrendModuleBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._TrendModuleBase_Toolbars_Dock_Area_Bottom);
            this.Name = "TrendModuleBase";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trendingSlots)).EndInit();
            this.trendingSlots.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trendToolbarManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel chartPanel;
        protected TrendLegend legend;
        protected System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TrendModuleBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TrendModuleBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TrendModuleBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TrendModuleBase_Toolbars_Dock_Area_Bottom;
        protected Infragistics.Win.UltraWinTabControl.UltraTabStripControl trendingSlots;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private System.Windows.Forms.Timer legendValueUpdateTimer;
        protected Infragistics.Win.UltraWinToolbars.UltraToolbarsManager trendToolbarManager;
    }
}
