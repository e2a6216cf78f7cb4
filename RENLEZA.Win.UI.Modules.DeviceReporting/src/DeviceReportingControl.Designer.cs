namespace RENLEZA.Win.UI.Modules.DeviceReporting
{
    partial class DeviceReportingControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceReportingControl));
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadData");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportAllData");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ScanControllers");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GetCompleteData");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportCompleteDataTree");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandScanTree");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseScanTree");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandCompleteDataTree");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseCompleteDataTree");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GetCompleteData");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandScanTree");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseScanTree");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseCompleteDataTree");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandCompleteDataTree");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ScanControllers");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportCompleteDataTree");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GenerateReportCompleteData");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadData");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportAllData");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.DeviceReportingControl_Fill_Panel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.scanTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.completeDataTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this._DeviceReportingControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._DeviceReportingControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DeviceReportingControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DeviceReportingControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.DeviceReportingControl_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scanTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.completeDataTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // DeviceReportingControl_Fill_Panel
            // 
            this.DeviceReportingControl_Fill_Panel.Controls.Add(this.splitContainer1);
            this.DeviceReportingControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.DeviceReportingControl_Fill_Panel, "DeviceReportingControl_Fill_Panel");
            this.DeviceReportingControl_Fill_Panel.Name = "DeviceReportingControl_Fill_Panel";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.scanTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.completeDataTree);
            // 
            // scanTree
            // 
            resources.ApplyResources(this.scanTree, "scanTree");
            this.scanTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.scanTree.Name = "scanTree";
            this.scanTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            _override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            this.scanTree.Override = _override1;
            // 
            // completeDataTree
            // 
            resources.ApplyResources(this.completeDataTree, "completeDataTree");
            this.completeDataTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.completeDataTree.Name = "completeDataTree";
            this.completeDataTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            // 
            // _DeviceReportingControl_Toolbars_Dock_Area_Right
            // 
            this._DeviceReportingControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DeviceReportingControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._DeviceReportingControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DeviceReportingControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._DeviceReportingControl_Toolbars_Dock_Area_Right, "_DeviceReportingControl_Toolbars_Dock_Area_Right");
            this._DeviceReportingControl_Toolbars_Dock_Area_Right.Name = "_DeviceReportingControl_Toolbars_Dock_Area_Right";
            this._DeviceReportingControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.MiniToolbar.ToolRowCount = 1;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            buttonTool10.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool17,
            buttonTool19,
            buttonTool1,
            buttonTool3,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool10,
            buttonTool11});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = resources.GetObject("appearance1.Image");
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            buttonTool4.ForceApplyResources = "SharedPropsInternal";
            appearance2.Image = resources.GetObject("appearance2.Image");
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
            buttonTool8.ForceApplyResources = "SharedPropsInternal";
            appearance3.Image = resources.GetObject("appearance3.Image");
            buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(buttonTool9.SharedPropsInternal, "buttonTool9.SharedPropsInternal");
            buttonTool9.ForceApplyResources = "SharedPropsInternal";
            appearance4.Image = resources.GetObject("appearance4.Image");
            buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(buttonTool12.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
            buttonTool12.ForceApplyResources = "SharedPropsInternal";
            appearance5.Image = resources.GetObject("appearance5.Image");
            buttonTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            resources.ApplyResources(buttonTool15.SharedPropsInternal, "buttonTool15.SharedPropsInternal");
            buttonTool15.ForceApplyResources = "SharedPropsInternal";
            appearance6.Image = resources.GetObject("appearance6.Image");
            buttonTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool13.SharedPropsInternal");
            buttonTool13.ForceApplyResources = "SharedPropsInternal";
            appearance7.Image = resources.GetObject("appearance7.Image");
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool2.ForceApplyResources = "SharedPropsInternal";
            appearance8.Image = resources.GetObject("appearance8.Image");
            buttonTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(buttonTool16.SharedPropsInternal, "buttonTool16.SharedPropsInternal");
            buttonTool16.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool16.ForceApplyResources = "SharedPropsInternal";
            appearance9.Image = resources.GetObject("appearance9.Image");
            buttonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            resources.ApplyResources(buttonTool18.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            buttonTool18.ForceApplyResources = "SharedPropsInternal";
            appearance10.Image = resources.GetObject("appearance10.Image");
            buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            resources.ApplyResources(buttonTool20.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
            buttonTool20.ForceApplyResources = "SharedPropsInternal";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool8,
            buttonTool9,
            buttonTool12,
            buttonTool15,
            buttonTool13,
            buttonTool2,
            buttonTool16,
            buttonTool18,
            buttonTool20});
            this.ultraToolbarsManager1.ToolTipDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolTipDisplayStyle.BalloonTip;
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.UltraToolbarsManager1ToolClick);
            // 
            // _DeviceReportingControl_Toolbars_Dock_Area_Left
            // 
            this._DeviceReportingControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DeviceReportingControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._DeviceReportingControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DeviceReportingControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._DeviceReportingControl_Toolbars_Dock_Area_Left, "_DeviceReportingControl_Toolbars_Dock_Area_Left");
            this._DeviceReportingControl_Toolbars_Dock_Area_Left.Name = "_DeviceReportingControl_Toolbars_Dock_Area_Left";
            this._DeviceReportingControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _DeviceReportingControl_Toolbars_Dock_Area_Bottom
            // 
            this._DeviceReportingControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DeviceReportingControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._DeviceReportingControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DeviceReportingControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._DeviceReportingControl_Toolbars_Dock_Area_Bottom, "_DeviceReportingControl_Toolbars_Dock_Area_Bottom");
            this._DeviceReportingControl_Toolbars_Dock_Area_Bottom.Name = "_DeviceReportingControl_Toolbars_Dock_Area_Bottom";
            this._DeviceReportingControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _DeviceReportingControl_Toolbars_Dock_Area_Top
            // 
            this._DeviceReportingControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DeviceReportingControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._DeviceReportingControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DeviceReportingControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._DeviceReportingControl_Toolbars_Dock_Area_Top, "_DeviceReportingControl_Toolbars_Dock_Area_Top");
            this._DeviceReportingControl_Toolbars_Dock_Area_Top.Name = "_DeviceReportingControl_Toolbars_Dock_Area_Top";
            this._DeviceReportingControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // DeviceReportingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DeviceReportingControl_Fill_Panel);
            this.Controls.Add(this._DeviceReportingControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DeviceReportingControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DeviceReportingControl_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._DeviceReportingControl_Toolbars_Dock_Area_Top);
            this.Name = "DeviceReportingControl";
            this.DeviceReportingControl_Fill_Panel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scanTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.completeDataTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel DeviceReportingControl_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DeviceReportingControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DeviceReportingControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DeviceReportingControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DeviceReportingControl_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinTree.UltraTree scanTree;
        private Infragistics.Win.UltraWinTree.UltraTree completeDataTree;
    }
}
