using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    partial class TrendItemBrowser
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendItemBrowser));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MonitoredItem", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DataPointId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DataPointKey");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Index");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Enabled");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ItemName", 0);
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ItemIndex", 1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.itemInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveItemUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveItemDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.tabStrip = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.itemGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.BntAdvancedSettings = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
            this.tabStrip.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemGrid)).BeginInit();
            this.SuspendLayout();
            //
            // contextMenuStrip1
            //
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addItemToolStripMenuItem,
            this.toolStripSeparator2,
            this.itemInfoToolStripMenuItem,
            this.removeItemToolStripMenuItem,
            this.toolStripSeparator1,
            this.moveItemUpToolStripMenuItem,
            this.moveItemDownToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip1Opening);
            //
            // addItemToolStripMenuItem
            //
            this.addItemToolStripMenuItem.Name = "addItemToolStripMenuItem";
            resources.ApplyResources(this.addItemToolStripMenuItem, "addItemToolStripMenuItem");
            this.addItemToolStripMenuItem.Click += new System.EventHandler(this.AddItemToolStripMenuItemClick);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            //
            // itemInfoToolStripMenuItem
            //
            this.itemInfoToolStripMenuItem.Name = "itemInfoToolStripMenuItem";
            resources.ApplyResources(this.itemInfoToolStripMenuItem, "itemInfoToolStripMenuItem");
            this.itemInfoToolStripMenuItem.Click += new System.EventHandler(this.ItemInfoToolStripMenuItemClick);
            //
            // removeItemToolStripMenuItem
            //
            this.removeItemToolStripMenuItem.Name = "removeItemToolStripMenuItem";
            resources.ApplyResources(this.removeItemToolStripMenuItem, "removeItemToolStripMenuItem");
            this.removeItemToolStripMenuItem.Click += new System.EventHandler(this.RemoveItemToolStripMenuItemClick);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            //
            // moveItemUpToolStripMenuItem
            //
            this.moveItemUpToolStripMenuItem.Name = "moveItemUpToolStripMenuItem";
            resources.ApplyResources(this.moveItemUpToolStripMenuItem, "moveItemUpToolStripMenuItem");
            this.moveItemUpToolStripMenuItem.Click += new System.EventHandler(this.MoveItemUpToolStripMenuItemClick);
            //
            // moveItemDownToolStripMenuItem
            //
            this.moveItemDownToolStripMenuItem.Name = "moveItemDownToolStripMenuItem";
            resources.ApplyResources(this.moveItemDownToolStripMenuItem, "moveItemDownToolStripMenuItem");
            this.moveItemDownToolStripMenuItem.Click += new System.EventHandler(this.MoveItemDownToolStripMenuItemClick);
            //
            // bindingSource1
            //
            this.bindingSource1.DataSource = typeof(RENLEZA.Core.Util.Monitoring.MonitoredItem);
            //
            // tabStrip
            //
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(218)))));
            appearance3.BackColor2 = System.Drawing.Color.White;
            this.tabStrip.ActiveTabAppearance = appearance3;
            this.tabStrip.Controls.Add(this.ultraTabSharedControlsPage1);
            resources.ApplyResources(this.tabStrip, "tabStrip");
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.itemGrid});
            this.tabStrip.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabStrip.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowAutoSize;
            this.tabStrip.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.TabStripSelectedTabChanged);
            //
            // ultraTabSharedControlsPage1
            //
            this.ultraTabSharedControlsPage1.Controls.Add(this.itemGrid);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            //
            // itemGrid
            //
            this.itemGrid.ContextMenuStrip = this.contextMenuStrip1;
            this.itemGrid.DataSource = this.bindingSource1;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.itemGrid.DisplayLayout.Appearance = appearance4;
            this.itemGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn10.Header.VisiblePosition = 2;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn10.Width = 145;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn11.Header.VisiblePosition = 6;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.Width = 128;
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn12.Header.VisiblePosition = 4;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn12.Width = 142;
            ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn13.Header.VisiblePosition = 3;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn13.MaxWidth = 60;
            ultraGridColumn13.MinWidth = 60;
            ultraGridColumn13.Width = 60;
            ultraGridColumn14.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn14.Header.VisiblePosition = 5;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn14.Width = 40;
            ultraGridColumn15.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance68.ImageHAlign = Infragistics.Win.HAlign.Left;
            ultraGridColumn15.CellAppearance = appearance68;
            ultraGridColumn15.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn15.Header.VisiblePosition = 1;
            ultraGridColumn15.Width = 495;
            ultraGridColumn16.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn16.DataType = typeof(int);
            ultraGridColumn16.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn16.Header.VisiblePosition = 0;
            ultraGridColumn16.MaxWidth = 30;
            ultraGridColumn16.MinWidth = 30;
            ultraGridColumn16.Width = 30;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16});
            this.itemGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.itemGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance9.ForeColor = System.Drawing.SystemColors.GrayText;
            this.itemGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance9;
            this.itemGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
            this.itemGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.itemGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.itemGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.itemGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.itemGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.itemGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.itemGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.itemGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.itemGrid.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance5, "appearance6");
            this.itemGrid.DisplayLayout.Override.CellAppearance = appearance5;
            this.itemGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.itemGrid.DisplayLayout.Override.CellPadding = 0;
            this.itemGrid.DisplayLayout.Override.DefaultRowHeight = 20;
            this.itemGrid.DisplayLayout.Override.FixedRowSortOrder = Infragistics.Win.UltraWinGrid.FixedRowSortOrder.Sorted;
            resources.ApplyResources(appearance6, "appearance7");
            this.itemGrid.DisplayLayout.Override.HeaderAppearance = appearance6;
            this.itemGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.itemGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.itemGrid.DisplayLayout.Override.RowAlternateAppearance = appearance10;
            this.itemGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.itemGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.itemGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance8;
            this.itemGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.itemGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            resources.ApplyResources(this.itemGrid, "itemGrid");
            this.itemGrid.Name = "itemGrid";
            this.itemGrid.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.itemGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ItemGridInitializeRow);
            this.itemGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ItemGridDoubleClickRow);
            //
            // btnOk
            //
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(BtnSaveConfigurationClick);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            //
            // BntAdvancedSettings
            //
            resources.ApplyResources(this.BntAdvancedSettings, "BntAdvancedSettings");
            this.BntAdvancedSettings.Name = "BntAdvancedSettings";
            this.BntAdvancedSettings.UseVisualStyleBackColor = true;
            this.BntAdvancedSettings.Click += new System.EventHandler(this.BtnAdvancedSettingsClick);
            //
            // TrendItemBrowser
            //
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.BntAdvancedSettings);
            this.Controls.Add(this.tabStrip);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "TrendItemBrowser";
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
            this.tabStrip.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.BindingSource bindingSource1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabStrip;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        protected Infragistics.Win.UltraWinGrid.UltraGrid itemGrid;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addItemToolStripMenuItem;
        private ToolStripMenuItem removeItemToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem itemInfoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem moveItemUpToolStripMenuItem;
        private ToolStripMenuItem moveItemDownToolStripMenuItem;
        private Button BntAdvancedSettings;
    }
}
