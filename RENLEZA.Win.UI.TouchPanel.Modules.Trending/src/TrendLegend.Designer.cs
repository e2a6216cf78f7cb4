namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    partial class TrendLegend
    {
        private System.ComponentModel.IContainer components = null;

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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TrendLegendItem", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Index", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VirtualLogGroupIndex");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DataPointName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GroupName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value2");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ValueDifference");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsEnabled");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendLegend));
            this.legendGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dataPointInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGroupColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showOnChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideOnChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureSignalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trendLegendItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.legendGrid)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trendLegendItemBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // legendGrid
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.legendGrid, 2);
            this.legendGrid.ContextMenuStrip = this.contextMenuStrip1;
            this.legendGrid.DataSource = this.trendLegendItemBindingSource;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.legendGrid.DisplayLayout.Appearance = appearance1;
            this.legendGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.MaxWidth = 25;
            ultraGridColumn1.MinWidth = 25;
            ultraGridColumn1.Width = 25;
            ultraGridColumn2.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn2.Header.VisiblePosition = 0;
            ultraGridColumn2.MaxWidth = 25;
            ultraGridColumn2.MinWidth = 25;
            ultraGridColumn2.Width = 25;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption2");
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.MinWidth = 100;
            ultraGridColumn3.SortComparisonType = Infragistics.Win.UltraWinGrid.SortComparisonType.CaseInsensitive;
            ultraGridColumn3.Width = 153;
            ultraGridColumn4.Header.Caption = resources.GetString("resource.Caption3");
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 152;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Width = 32;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Width = 31;
            resources.ApplyResources(ultraGridColumn8.Header, "ultraGridColumn8.Header");
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.Width = 31;
            ultraGridColumn8.ForceApplyResources = "Header";
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.Width = 64;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn8,
            ultraGridColumn7});
            this.legendGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.legendGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.legendGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.legendGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.legendGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.legendGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.legendGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.legendGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.legendGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.legendGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.legendGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.legendGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.legendGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            this.legendGrid.DisplayLayout.Override.CardAreaAppearance = appearance4;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.legendGrid.DisplayLayout.Override.CellAppearance = appearance5;
            this.legendGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.legendGrid.DisplayLayout.Override.CellPadding = 0;
            resources.ApplyResources(appearance6, "appearance6");
            this.legendGrid.DisplayLayout.Override.HeaderAppearance = appearance6;
            this.legendGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.legendGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.legendGrid.DisplayLayout.Override.MaxSelectedRows = 0;
            appearance7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.legendGrid.DisplayLayout.Override.RowAlternateAppearance = appearance7;
            this.legendGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.legendGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.legendGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance8;
            this.legendGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.legendGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.legendGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            resources.ApplyResources(this.legendGrid, "legendGrid");
            this.legendGrid.Name = "legendGrid";
            this.tableLayoutPanel1.SetRowSpan(this.legendGrid, 2);
            this.legendGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.LegendGridInitializeRow);
            this.legendGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.legendGrid_KeyPress);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataPointInformationToolStripMenuItem,
            this.showGroupColumnToolStripMenuItem,
            this.customGroupsToolStripMenuItem,
            this.showOnChartToolStripMenuItem,
            this.hideOnChartToolStripMenuItem,
            this.configureSignalToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip1Opening);
            // 
            // dataPointInformationToolStripMenuItem
            // 
            this.dataPointInformationToolStripMenuItem.Name = "dataPointInformationToolStripMenuItem";
            resources.ApplyResources(this.dataPointInformationToolStripMenuItem, "dataPointInformationToolStripMenuItem");
            this.dataPointInformationToolStripMenuItem.Click += new System.EventHandler(this.DataPointInformationToolStripMenuItemClick);
            // 
            // showGroupColumnToolStripMenuItem
            // 
            this.showGroupColumnToolStripMenuItem.Name = "showGroupColumnToolStripMenuItem";
            resources.ApplyResources(this.showGroupColumnToolStripMenuItem, "showGroupColumnToolStripMenuItem");
            this.showGroupColumnToolStripMenuItem.Click += new System.EventHandler(this.ShowGroupColumnToolStripMenuItemClick);
            // 
            // customGroupsToolStripMenuItem
            // 
            this.customGroupsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noneToolStripMenuItem});
            this.customGroupsToolStripMenuItem.Name = "customGroupsToolStripMenuItem";
            resources.ApplyResources(this.customGroupsToolStripMenuItem, "customGroupsToolStripMenuItem");
            // 
            // noneToolStripMenuItem
            // 
            this.noneToolStripMenuItem.Name = "noneToolStripMenuItem";
            resources.ApplyResources(this.noneToolStripMenuItem, "noneToolStripMenuItem");
            // 
            // showOnChartToolStripMenuItem
            // 
            this.showOnChartToolStripMenuItem.Name = "showOnChartToolStripMenuItem";
            resources.ApplyResources(this.showOnChartToolStripMenuItem, "showOnChartToolStripMenuItem");
            this.showOnChartToolStripMenuItem.Click += new System.EventHandler(this.ShowOnChartToolStripMenuItemClick);
            // 
            // hideOnChartToolStripMenuItem
            // 
            this.hideOnChartToolStripMenuItem.Name = "hideOnChartToolStripMenuItem";
            resources.ApplyResources(this.hideOnChartToolStripMenuItem, "hideOnChartToolStripMenuItem");
            this.hideOnChartToolStripMenuItem.Click += new System.EventHandler(this.HideOnChartToolStripMenuItemClick);
            // 
            // configureSignalToolStripMenuItem
            // 
            this.configureSignalToolStripMenuItem.Name = "configureSignalToolStripMenuItem";
            resources.ApplyResources(this.configureSignalToolStripMenuItem, "configureSignalToolStripMenuItem");
            this.configureSignalToolStripMenuItem.Click += new System.EventHandler(this.ConfigureVisibleBitsToolStripMenuItemClick);
            // 
            // trendLegendItemBindingSource
            // 
            this.trendLegendItemBindingSource.DataSource = typeof(TrendLegendItem);
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.UpdateTimerTick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.legendGrid, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // TrendLegend
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TrendLegend";
            ((System.ComponentModel.ISupportInitialize)(this.legendGrid)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trendLegendItemBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Infragistics.Win.UltraWinGrid.UltraGrid legendGrid;
        private System.Windows.Forms.Timer updateTimer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dataPointInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showGroupColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showOnChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideOnChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureSignalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noneToolStripMenuItem;
        private System.Windows.Forms.BindingSource trendLegendItemBindingSource;
    }
}
