namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    partial class SlowTrendingModule
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlowTrendingModule));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbarSlowTrending");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Load");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnExportImage = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToImage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewLogs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearLogs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ConfigureDevice");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StopRecording");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Restart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Record");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Freeze", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AutoRestartSave");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Freeze", "");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ConfigureDevice");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Load");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Record");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Restart");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StopRecording");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearLogs");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewLogs");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportValtatraBinary");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportValtatraASCII");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToImage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToImage");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AutoRestartSave");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trendingSlots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendToolbarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // chartPanel
            // 
            resources.ApplyResources(this.chartPanel, "chartPanel");
            // 
            // legend
            // 
            this.legend.BackColor = System.Drawing.Color.FromArgb(138, 138, 127);
            resources.ApplyResources(this.legend, "legend");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            // 
            // trendingSlots
            // 
            resources.ApplyResources(this.trendingSlots, "trendingSlots");
            this.trendingSlots.TabPageMargins.ForceSerialization = true;
            this.trendingSlots.UseHotTracking = Infragistics.Win.DefaultableBoolean.Default;
            // 
            // trendToolbarManager
            // 
            this.trendToolbarManager.DesignerFlags = 0;
            this.trendToolbarManager.MenuSettings.ForceSerialization = true;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 2;
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool3.SharedProps, "buttonTool3.SharedProps");
            buttonTool3.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool4.SharedProps, "buttonTool4.SharedProps");
            buttonTool4.ForceApplyResources = "SharedProps";
            resources.ApplyResources(popupMenuTool1.SharedProps, "popupMenuTool1.SharedProps");
            popupMenuTool1.ForceApplyResources = "SharedProps";
            resources.ApplyResources(btnExportImage.SharedProps, "btnExportImage.SharedProps");
            btnExportImage.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool17.SharedProps, "buttonTool17.SharedProps");
            buttonTool17.ForceApplyResources = "SharedProps";
            buttonTool15.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool15.SharedProps, "buttonTool15.SharedProps");
            buttonTool15.ForceApplyResources = "SharedProps";
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool1.SharedProps, "buttonTool1.SharedProps");
            buttonTool1.ForceApplyResources = "SharedProps";
            buttonTool13.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool13.SharedProps, "buttonTool13.SharedProps");
            buttonTool13.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool10.SharedProps, "buttonTool10.SharedProps");
            buttonTool10.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool9.SharedProps, "buttonTool9.SharedProps");
            buttonTool9.ForceApplyResources = "SharedProps";
            stateButtonTool2.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(stateButtonTool2.SharedProps, "stateButtonTool2.SharedProps");
            stateButtonTool2.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool7.SharedProps, "buttonTool7.SharedProps");
            buttonTool7.ForceApplyResources = "SharedProps";
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4,
            popupMenuTool1,
            buttonTool17,
            buttonTool15,
            buttonTool1,
            buttonTool13,
            buttonTool10,
            buttonTool9,
            stateButtonTool2,
            buttonTool7});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.trendToolbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.trendToolbarManager.ToolbarSettings.ForceSerialization = true;
            appearance1.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.Resources.FreezeOff;
            stateButtonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            appearance2.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.Resources.FreezeOn;
            stateButtonTool1.SharedPropsInternal.AppearancesSmall.PressedAppearance = appearance2;
            resources.ApplyResources(stateButtonTool1.SharedPropsInternal, "stateButtonTool1.SharedPropsInternal");
            resources.ApplyResources(stateButtonTool1.SharedProps, "stateButtonTool1.SharedProps");
            stateButtonTool1.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance3.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.AC800PECTool.ConfigurePEC;
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            resources.ApplyResources(buttonTool2.SharedProps, "buttonTool2.SharedProps");
            buttonTool2.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance4.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.AC800PECTool.Open;
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
            resources.ApplyResources(buttonTool5.SharedProps, "buttonTool5.SharedProps");
            buttonTool5.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance5.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.AC800PECTool.Save;
            buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
            resources.ApplyResources(buttonTool6.SharedProps, "buttonTool6.SharedProps");
            buttonTool6.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance6.Image = resources.GetObject("appearance6.Image");
            buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
            resources.ApplyResources(buttonTool11.SharedProps, "buttonTool11.SharedProps");
            buttonTool11.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance7.Image = resources.GetObject("appearance7.Image");
            buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            resources.ApplyResources(buttonTool12.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
            resources.ApplyResources(buttonTool12.SharedProps, "buttonTool12.SharedProps");
            buttonTool12.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance8.Image = resources.GetObject("appearance8.Image");
            buttonTool14.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(buttonTool14.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
            resources.ApplyResources(buttonTool14.SharedProps, "buttonTool14.SharedProps");
            buttonTool14.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance9.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.AC800PECTool.Clear;
            buttonTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            resources.ApplyResources(buttonTool16.SharedPropsInternal, "buttonTool16.SharedPropsInternal");
            resources.ApplyResources(buttonTool16.SharedProps, "buttonTool16.SharedProps");
            buttonTool16.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance10.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.AC800PECTool.NewDocument;
            buttonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            resources.ApplyResources(buttonTool18.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            resources.ApplyResources(buttonTool18.SharedProps, "buttonTool18.SharedProps");
            buttonTool18.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance11.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.Resources.bin;
            buttonTool21.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            resources.ApplyResources(buttonTool21.SharedPropsInternal, "buttonTool21.SharedPropsInternal");
            resources.ApplyResources(buttonTool21.SharedProps, "buttonTool21.SharedProps");
            buttonTool21.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance12.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.Resources.asci;
            buttonTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            resources.ApplyResources(buttonTool22.SharedPropsInternal, "buttonTool22.SharedPropsInternal");
            resources.ApplyResources(buttonTool22.SharedProps, "buttonTool22.SharedProps");
            buttonTool22.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance13.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.Resources.saveA;
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
            resources.ApplyResources(buttonTool8.SharedProps, "buttonTool8.SharedProps");
            buttonTool8.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance15.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.Resources.png;
            buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            popupMenuTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance14.Image = global::RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties.Resources.csv;
            popupMenuTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            resources.ApplyResources(popupMenuTool2.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool19});
            resources.ApplyResources(popupMenuTool2.SharedProps, "popupMenuTool2.SharedProps");
            popupMenuTool2.ForceApplyResources = "SharedProps|SharedPropsInternal";
            resources.ApplyResources(buttonTool20.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
            buttonTool20.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool20.ForceApplyResources = "SharedPropsInternal";
            this.trendToolbarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            buttonTool2,
            buttonTool5,
            buttonTool6,
            buttonTool11,
            buttonTool12,
            buttonTool14,
            buttonTool16,
            buttonTool18,
            buttonTool21,
            buttonTool22,
            buttonTool8,
            popupMenuTool2,
            buttonTool20});
            this.trendToolbarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TrendToolbarManagerToolClick);
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 1500;
            this.updateTimer.Tick += new System.EventHandler(this.UpdateTimerTick);
            // 
            // SlowTrendingModule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SlowTrendingModule";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trendingSlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendToolbarManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer updateTimer;
    }
}
