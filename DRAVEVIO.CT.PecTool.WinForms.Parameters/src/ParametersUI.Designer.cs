namespace DRAVEVIO.CT.PecTool.WinForms.Parameters
{
    public partial class ParametersUI
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _ParametersUIAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ParametersUIUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ParametersUIUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ParametersUIUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ParametersUIUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ParametersUI_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ParametersUI_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ParametersUI_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ParametersUI_Toolbars_Dock_Area_Bottom;
        private DRAVEVIO.CT.PecTool.WinForms.Parameters.MyTree.PecToolGroupTree deviceGroupTree;
        private DRAVEVIO.CT.Common.WinForms.Parameters.UI.BindableParametersList parametersList;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager parameterTools;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGroup;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripItems;
        private System.Windows.Forms.ToolStripMenuItem showItemInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDataPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideFoldersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem addSeparatorToolStripMenuItem;
        private System.Windows.Forms.Timer parametersValuesUpdateTimer;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersUI));
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("parameterTools");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToSnapshotMode");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDeviceMode");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReadSnapshot");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateSnapshot");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveSnapshot");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CompareSnapshots");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("WriteSnapshot");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StoreSignalsOnFlash");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SnapshotInfo");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool4 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("SelectSnapshot");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowAll");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HideTree");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowGroups");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReadSnapshot");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateSnapshot");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("WriteSnapshot");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SnapshotInfo");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToSnapshotMode");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDeviceMode");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveSnapshot");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CompareSnapshots");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool3 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("SelectSnapshot");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StoreSignalsOnFlash");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoEdit");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            this.contextMenuStripGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametersList = new DRAVEVIO.CT.Common.WinForms.Parameters.UI.BindableParametersList();
            this.contextMenuStripItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.showItemInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDataPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametersValuesUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._ParametersUIUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ParametersUIUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ParametersUIUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ParametersUIUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ParametersUIAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this._ParametersUI_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.parameterTools = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ParametersUI_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ParametersUI_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ParametersUI_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.deviceGroupTree = new DRAVEVIO.CT.PecTool.WinForms.Parameters.MyTree.PecToolGroupTree();
            this.contextMenuStripGroup.SuspendLayout();
            this.contextMenuStripItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripGroup
            // 
            this.contextMenuStripGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addGroupToolStripMenuItem,
            this.addSeparatorToolStripMenuItem,
            this.toolStripSeparator2,
            this.deleteGroupToolStripMenuItem,
            this.renameGroupToolStripMenuItem});
            this.contextMenuStripGroup.Name = "contextMenuStripGroup";
            resources.ApplyResources(this.contextMenuStripGroup, "contextMenuStripGroup");
            // 
            // addGroupToolStripMenuItem
            // 
            this.addGroupToolStripMenuItem.Name = "addGroupToolStripMenuItem";
            resources.ApplyResources(this.addGroupToolStripMenuItem, "addGroupToolStripMenuItem");
            // 
            // addSeparatorToolStripMenuItem
            // 
            this.addSeparatorToolStripMenuItem.Name = "addSeparatorToolStripMenuItem";
            resources.ApplyResources(this.addSeparatorToolStripMenuItem, "addSeparatorToolStripMenuItem");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // deleteGroupToolStripMenuItem
            // 
            this.deleteGroupToolStripMenuItem.Name = "deleteGroupToolStripMenuItem";
            resources.ApplyResources(this.deleteGroupToolStripMenuItem, "deleteGroupToolStripMenuItem");
            // 
            // renameGroupToolStripMenuItem
            // 
            this.renameGroupToolStripMenuItem.Name = "renameGroupToolStripMenuItem";
            resources.ApplyResources(this.renameGroupToolStripMenuItem, "renameGroupToolStripMenuItem");
            // 
            // parametersList
            // 
            this.parametersList.ContextMenuStrip = this.contextMenuStripItems;
            resources.ApplyResources(this.parametersList, "parametersList");
            this.parametersList.IsIdColumnHidden = false;
            this.parametersList.Name = "parametersList";
            // 
            // contextMenuStripItems
            // 
            this.contextMenuStripItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.toolStripSeparator1,
            this.showItemInfoToolStripMenuItem,
            this.deleteDataPointToolStripMenuItem,
            this.hideFoldersToolStripMenuItem});
            this.contextMenuStripItems.Name = "contextMenuStripItems";
            resources.ApplyResources(this.contextMenuStripItems, "contextMenuStripItems");
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // showItemInfoToolStripMenuItem
            // 
            this.showItemInfoToolStripMenuItem.Name = "showItemInfoToolStripMenuItem";
            resources.ApplyResources(this.showItemInfoToolStripMenuItem, "showItemInfoToolStripMenuItem");
            // 
            // deleteDataPointToolStripMenuItem
            // 
            this.deleteDataPointToolStripMenuItem.Name = "deleteDataPointToolStripMenuItem";
            resources.ApplyResources(this.deleteDataPointToolStripMenuItem, "deleteDataPointToolStripMenuItem");
            // 
            // hideFoldersToolStripMenuItem
            // 
            this.hideFoldersToolStripMenuItem.Name = "hideFoldersToolStripMenuItem";
            resources.ApplyResources(this.hideFoldersToolStripMenuItem, "hideFoldersToolStripMenuItem");
            // 
            // parametersValuesUpdateTimer
            // 
            this.parametersValuesUpdateTimer.Interval = 2000;
            this.parametersValuesUpdateTimer.Tick += new System.EventHandler(this.ParametersValuesUpdateTimerTick);
            // 
            // dockManager
            // 
            this.dockManager.HostControl = this;
            this.dockManager.ShowCloseButton = false;
            this.dockManager.ShowPinButton = false;
            appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(138)))), ((int)(((byte)(127)))));
            this.dockManager.SplitterBarAppearance = appearance24;
            // 
            // _ParametersUIUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._ParametersUIUnpinnedTabAreaLeft, "_ParametersUIUnpinnedTabAreaLeft");
            this._ParametersUIUnpinnedTabAreaLeft.Name = "_ParametersUIUnpinnedTabAreaLeft";
            this._ParametersUIUnpinnedTabAreaLeft.Owner = this.dockManager;
            // 
            // _ParametersUIUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._ParametersUIUnpinnedTabAreaRight, "_ParametersUIUnpinnedTabAreaRight");
            this._ParametersUIUnpinnedTabAreaRight.Name = "_ParametersUIUnpinnedTabAreaRight";
            this._ParametersUIUnpinnedTabAreaRight.Owner = this.dockManager;
            // 
            // _ParametersUIUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._ParametersUIUnpinnedTabAreaTop, "_ParametersUIUnpinnedTabAreaTop");
            this._ParametersUIUnpinnedTabAreaTop.Name = "_ParametersUIUnpinnedTabAreaTop";
            this._ParametersUIUnpinnedTabAreaTop.Owner = this.dockManager;
            // 
            // _ParametersUIUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._ParametersUIUnpinnedTabAreaBottom, "_ParametersUIUnpinnedTabAreaBottom");
            this._ParametersUIUnpinnedTabAreaBottom.Name = "_ParametersUIUnpinnedTabAreaBottom";
            this._ParametersUIUnpinnedTabAreaBottom.Owner = this.dockManager;
            // 
            // _ParametersUIAutoHideControl
            // 
            resources.ApplyResources(this._ParametersUIAutoHideControl, "_ParametersUIAutoHideControl");
            this._ParametersUIAutoHideControl.Name = "_ParametersUIAutoHideControl";
            this._ParametersUIAutoHideControl.Owner = this.dockManager;
            // 
            // _ParametersUI_Toolbars_Dock_Area_Left
            // 
            this._ParametersUI_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ParametersUI_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._ParametersUI_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ParametersUI_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ParametersUI_Toolbars_Dock_Area_Left, "_ParametersUI_Toolbars_Dock_Area_Left");
            this._ParametersUI_Toolbars_Dock_Area_Left.Name = "_ParametersUI_Toolbars_Dock_Area_Left";
            this._ParametersUI_Toolbars_Dock_Area_Left.ToolbarsManager = this.parameterTools;
            // 
            // parameterTools
            // 
            this.parameterTools.DesignerFlags = 1;
            this.parameterTools.DockWithinContainer = this;
            this.parameterTools.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.parameterTools.ShowFullMenusDelay = 500;
            this.parameterTools.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool1.SharedProps, "buttonTool1.SharedProps");
            buttonTool1.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool2.SharedProps, "buttonTool2.SharedProps");
            buttonTool2.ForceApplyResources = "SharedProps";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool3.SharedProps, "buttonTool3.SharedProps");
            buttonTool3.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool27.SharedProps, "buttonTool27.SharedProps");
            buttonTool27.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool4.SharedProps, "buttonTool4.SharedProps");
            buttonTool4.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool7.SharedProps, "buttonTool7.SharedProps");
            buttonTool7.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool24.SharedProps, "buttonTool24.SharedProps");
            buttonTool24.ForceApplyResources = "SharedProps";
            buttonTool13.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool13.SharedProps, "buttonTool13.SharedProps");
            buttonTool13.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool6.SharedProps, "buttonTool6.SharedProps");
            buttonTool6.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool8.SharedProps, "buttonTool8.SharedProps");
            buttonTool8.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool14.SharedProps, "buttonTool14.SharedProps");
            buttonTool14.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool5.SharedProps, "buttonTool5.SharedProps");
            buttonTool5.ForceApplyResources = "SharedProps";
            labelTool1.InstanceProps.Width = 106;
            comboBoxTool4.InstanceProps.Width = 409;
            resources.ApplyResources(comboBoxTool4.SharedProps, "comboBoxTool4.SharedProps");
            comboBoxTool4.ForceApplyResources = "SharedProps";
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool27,
            buttonTool4,
            buttonTool7,
            buttonTool24,
            buttonTool13,
            buttonTool6,
            buttonTool8,
            buttonTool14,
            buttonTool5,
            labelTool1,
            comboBoxTool4});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.parameterTools.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.View_Standard;
            buttonTool9.SharedPropsInternal.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = resources.GetObject("appearance2.Image");
            buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(buttonTool9.SharedPropsInternal, "buttonTool9.SharedPropsInternal");
            buttonTool9.ForceApplyResources = "SharedPropsInternal";
            appearance3.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.View_DataPoints;
            buttonTool10.SharedPropsInternal.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = resources.GetObject("appearance4.Image");
            buttonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(buttonTool10.SharedPropsInternal, "buttonTool10.SharedPropsInternal");
            buttonTool10.ForceApplyResources = "SharedPropsInternal";
            appearance5.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.View_Tree;
            buttonTool11.SharedPropsInternal.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = resources.GetObject("appearance6.Image");
            buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
            buttonTool11.ForceApplyResources = "SharedPropsInternal";
            appearance7.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.SnapshotRead;
            buttonTool16.SharedPropsInternal.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = resources.GetObject("appearance8.Image");
            buttonTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(buttonTool16.SharedPropsInternal, "buttonTool16.SharedPropsInternal");
            buttonTool16.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool16.ForceApplyResources = "SharedPropsInternal";
            appearance9.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.Save;
            buttonTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            resources.ApplyResources(buttonTool17.SharedPropsInternal, "buttonTool17.SharedPropsInternal");
            buttonTool17.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool17.ForceApplyResources = "SharedPropsInternal";
            appearance10.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.Event;
            buttonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            resources.ApplyResources(buttonTool18.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            buttonTool18.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool18.ForceApplyResources = "SharedPropsInternal";
            appearance11.Image = resources.GetObject("appearance11.Image");
            buttonTool19.SharedPropsInternal.AppearancesLarge.Appearance = appearance11;
            appearance12.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.InfoBubble;
            buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            resources.ApplyResources(buttonTool19.SharedPropsInternal, "buttonTool19.SharedPropsInternal");
            buttonTool19.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool19.ForceApplyResources = "SharedPropsInternal";
            appearance13.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.Snapshot;
            buttonTool20.SharedPropsInternal.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.Snapshot;
            buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            resources.ApplyResources(buttonTool20.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
            buttonTool20.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool20.ForceApplyResources = "SharedPropsInternal";
            appearance15.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.PEC;
            buttonTool21.SharedPropsInternal.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.PEC;
            buttonTool21.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(buttonTool21.SharedPropsInternal, "buttonTool21.SharedPropsInternal");
            buttonTool21.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool21.ForceApplyResources = "SharedPropsInternal";
            appearance17.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.SnapshotSave;
            buttonTool22.SharedPropsInternal.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = resources.GetObject("appearance18.Image");
            buttonTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            resources.ApplyResources(buttonTool22.SharedPropsInternal, "buttonTool22.SharedPropsInternal");
            buttonTool22.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool22.ForceApplyResources = "SharedPropsInternal";
            labelTool2.SharedPropsInternal.Width = 200;
            appearance19.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.CompareVersions;
            buttonTool23.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            resources.ApplyResources(buttonTool23.SharedPropsInternal, "buttonTool23.SharedPropsInternal");
            buttonTool23.ForceApplyResources = "SharedPropsInternal";
            comboBoxTool3.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
            resources.ApplyResources(comboBoxTool3.SharedPropsInternal, "comboBoxTool3.SharedPropsInternal");
            comboBoxTool3.SharedPropsInternal.Spring = true;
            comboBoxTool3.ValueList = valueList1;
            resources.ApplyResources(comboBoxTool3.SharedProps, "comboBoxTool3.SharedProps");
            comboBoxTool3.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance20.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.Refresh;
            buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            resources.ApplyResources(buttonTool12.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
            resources.ApplyResources(buttonTool12.SharedProps, "buttonTool12.SharedProps");
            buttonTool12.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance21.Image = resources.GetObject("appearance21.Image");
            buttonTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            resources.ApplyResources(buttonTool15.SharedPropsInternal, "buttonTool15.SharedPropsInternal");
            resources.ApplyResources(buttonTool15.SharedProps, "buttonTool15.SharedProps");
            buttonTool15.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance22.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.Excel;
            buttonTool25.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            resources.ApplyResources(buttonTool25.SharedPropsInternal, "buttonTool25.SharedPropsInternal");
            resources.ApplyResources(buttonTool25.SharedProps, "buttonTool25.SharedProps");
            buttonTool25.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance23.Image = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.UndoSmall;
            buttonTool26.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            resources.ApplyResources(buttonTool26.SharedPropsInternal, "buttonTool26.SharedPropsInternal");
            resources.ApplyResources(buttonTool26.SharedProps, "buttonTool26.SharedProps");
            buttonTool26.ForceApplyResources = "SharedProps|SharedPropsInternal";
            this.parameterTools.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            labelTool2,
            buttonTool23,
            comboBoxTool3,
            buttonTool12,
            buttonTool15,
            buttonTool25,
            buttonTool26});
            this.parameterTools.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ParameterToolsToolClick);
            // 
            // _ParametersUI_Toolbars_Dock_Area_Right
            // 
            this._ParametersUI_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ParametersUI_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._ParametersUI_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ParametersUI_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ParametersUI_Toolbars_Dock_Area_Right, "_ParametersUI_Toolbars_Dock_Area_Right");
            this._ParametersUI_Toolbars_Dock_Area_Right.Name = "_ParametersUI_Toolbars_Dock_Area_Right";
            this._ParametersUI_Toolbars_Dock_Area_Right.ToolbarsManager = this.parameterTools;
            // 
            // _ParametersUI_Toolbars_Dock_Area_Top
            // 
            this._ParametersUI_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ParametersUI_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._ParametersUI_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ParametersUI_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ParametersUI_Toolbars_Dock_Area_Top, "_ParametersUI_Toolbars_Dock_Area_Top");
            this._ParametersUI_Toolbars_Dock_Area_Top.Name = "_ParametersUI_Toolbars_Dock_Area_Top";
            this._ParametersUI_Toolbars_Dock_Area_Top.ToolbarsManager = this.parameterTools;
            // 
            // _ParametersUI_Toolbars_Dock_Area_Bottom
            // 
            this._ParametersUI_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ParametersUI_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._ParametersUI_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ParametersUI_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ParametersUI_Toolbars_Dock_Area_Bottom, "_ParametersUI_Toolbars_Dock_Area_Bottom");
            this._ParametersUI_Toolbars_Dock_Area_Bottom.Name = "_ParametersUI_Toolbars_Dock_Area_Bottom";
            this._ParametersUI_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.parameterTools;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.deviceGroupTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.parametersList);
            // 
            // deviceGroupTree
            // 
            this.deviceGroupTree.AllowDragAndDrop = true;
            this.deviceGroupTree.AllowDrop = true;
            resources.ApplyResources(this.deviceGroupTree, "deviceGroupTree");
            this.deviceGroupTree.FullRowSelect = false;
            this.deviceGroupTree.Name = "deviceGroupTree";
            this.deviceGroupTree.SeparatorImageIndex = 4;
            this.deviceGroupTree.ShowTreeLines = true;
            this.deviceGroupTree.TreeNodeDrawMode = System.Windows.Forms.TreeViewDrawMode.Normal;
            this.deviceGroupTree.ContextMenuRequested += new System.EventHandler(this.DeviceGroupTreeContextMenuRequested);
            // 
            // ParametersUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(138)))), ((int)(((byte)(127)))));
            this.Controls.Add(this._ParametersUIAutoHideControl);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._ParametersUIUnpinnedTabAreaLeft);
            this.Controls.Add(this._ParametersUIUnpinnedTabAreaTop);
            this.Controls.Add(this._ParametersUIUnpinnedTabAreaBottom);
            this.Controls.Add(this._ParametersUIUnpinnedTabAreaRight);
            this.Controls.Add(this._ParametersUI_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ParametersUI_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ParametersUI_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._ParametersUI_Toolbars_Dock_Area_Top);
            this.Name = "ParametersUI";
            this.contextMenuStripGroup.ResumeLayout(false);
            this.contextMenuStripItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterTools)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
