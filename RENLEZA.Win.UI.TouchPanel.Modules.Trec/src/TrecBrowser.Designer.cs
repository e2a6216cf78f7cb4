namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    partial class TrecBrowser
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem clearRecorder;
        protected Infragistics.Win.UltraWinGrid.UltraGrid recordersItemGrid;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private System.Windows.Forms.BindingSource recordersBindingSource;
        private System.Windows.Forms.BindingSource viewModelBindingSource;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrecBrowser));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TrecRecorderInfo", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RecorderId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RecorderName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Storage");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FilesCount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AutoRead");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Configurable", -1, 14488344);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MaxNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Recorder");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsForDravevioOnly");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(785);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(637);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion3 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(647);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(14488344);
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearRecorder = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.recordersItemGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.recordersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordersItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordersBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearRecorder});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripOpening);
            // 
            // clearRecorder
            // 
            this.clearRecorder.Name = "clearRecorder";
            resources.ApplyResources(this.clearRecorder, "clearRecorder");
            this.clearRecorder.Click += new System.EventHandler(this.ClearRecorderToolStripMenuItemClick);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "OkEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // recordersItemGrid
            // 
            resources.ApplyResources(this.recordersItemGrid, "recordersItemGrid");
            this.recordersItemGrid.ContextMenuStrip = this.contextMenuStrip;
            this.recordersItemGrid.DataSource = this.recordersBindingSource;
            appearance.BackColor = System.Drawing.SystemColors.Window;
            this.recordersItemGrid.DisplayLayout.Appearance = appearance;
            this.recordersItemGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 6;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.MaxWidth = 110;
            ultraGridColumn1.MinWidth = 80;
            ultraGridColumn1.Width = 86;
            ultraGridColumn11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            resources.ApplyResources(ultraGridColumn11.Header, "ultraGridColumn11.Header");
            ultraGridColumn11.Header.VisiblePosition = 0;
            ultraGridColumn11.MaxWidth = 190;
            ultraGridColumn11.MinWidth = 160;
            ultraGridColumn11.Width = 190;
            ultraGridColumn11.ForceApplyResources = "Header";
            ultraGridColumn12.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn12.Header.VisiblePosition = 1;
            ultraGridColumn12.MaxWidth = 120;
            ultraGridColumn12.MinWidth = 100;
            ultraGridColumn12.Width = 120;
            ultraGridColumn13.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            resources.ApplyResources(ultraGridColumn13.Header, "ultraGridColumn13.Header");
            ultraGridColumn13.Header.VisiblePosition = 2;
            ultraGridColumn13.MaxWidth = 70;
            ultraGridColumn13.MinWidth = 60;
            ultraGridColumn13.Width = 70;
            ultraGridColumn13.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn14.Header, "ultraGridColumn14.Header");
            ultraGridColumn14.Header.VisiblePosition = 3;
            ultraGridColumn14.MaxWidth = 85;
            ultraGridColumn14.MinWidth = 70;
            ultraGridColumn14.Width = 85;
            ultraGridColumn14.ForceApplyResources = "Header";
            ultraGridColumn15.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn15.Header.VisiblePosition = 4;
            ultraGridColumn15.MaxWidth = 110;
            ultraGridColumn15.MinWidth = 80;
            ultraGridColumn15.Width = 110;
            ultraGridColumn16.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            resources.ApplyResources(ultraGridColumn16.Header, "ultraGridColumn16.Header");
            ultraGridColumn16.Header.VisiblePosition = 5;
            ultraGridColumn16.MaxWidth = 100;
            ultraGridColumn16.MinWidth = 80;
            ultraGridColumn16.Width = 100;
            ultraGridColumn16.ForceApplyResources = "Header";
            ultraGridColumn17.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn17.Header.VisiblePosition = 7;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn17.Width = 62;
            ultraGridColumn18.Header.VisiblePosition = 8;
            ultraGridColumn18.Hidden = true;
            ultraGridColumn18.Width = 23;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18});
            this.recordersItemGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.recordersItemGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.recordersItemGrid.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.recordersItemGrid.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            this.recordersItemGrid.DisplayLayout.ColScrollRegions.Add(colScrollRegion3);
            appearance13.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.recordersItemGrid.DisplayLayout.GroupByBox.Appearance = appearance13;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.recordersItemGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
            this.recordersItemGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.recordersItemGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            this.recordersItemGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.recordersItemGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.recordersItemGrid.DisplayLayout.Override.ActiveCellAppearance = appearance15;
            appearance16.BackColor = System.Drawing.SystemColors.MenuHighlight;
            appearance16.ForeColor = System.Drawing.Color.White;
            this.recordersItemGrid.DisplayLayout.Override.ActiveRowAppearance = appearance16;
            this.recordersItemGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.recordersItemGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.recordersItemGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.recordersItemGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.recordersItemGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.recordersItemGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            this.recordersItemGrid.DisplayLayout.Override.CardAreaAppearance = appearance17;
            appearance18.BorderColor = System.Drawing.Color.Silver;
            appearance18.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.recordersItemGrid.DisplayLayout.Override.CellAppearance = appearance18;
            this.recordersItemGrid.DisplayLayout.Override.CellPadding = 0;
            this.recordersItemGrid.DisplayLayout.Override.DefaultRowHeight = 20;
            appearance19.BackColor = System.Drawing.SystemColors.Control;
            appearance19.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance19.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance19.BorderColor = System.Drawing.SystemColors.Window;
            this.recordersItemGrid.DisplayLayout.Override.GroupByRowAppearance = appearance19;
            resources.ApplyResources(appearance20, "appearance10");
            this.recordersItemGrid.DisplayLayout.Override.HeaderAppearance = appearance20;
            this.recordersItemGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.recordersItemGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance21.BackColor = System.Drawing.Color.WhiteSmoke;
            this.recordersItemGrid.DisplayLayout.Override.RowAlternateAppearance = appearance21;
            appearance22.BackColor = System.Drawing.SystemColors.Window;
            appearance22.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance22, "appearance12");
            this.recordersItemGrid.DisplayLayout.Override.RowAppearance = appearance22;
            this.recordersItemGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance23.BackColor = System.Drawing.SystemColors.MenuHighlight;
            appearance23.BorderColor = System.Drawing.Color.Black;
            this.recordersItemGrid.DisplayLayout.Override.SelectedRowAppearance = appearance23;
            this.recordersItemGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.recordersItemGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.recordersItemGrid.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.recordersItemGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.recordersItemGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            valueList1.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValueOnly;
            valueList1.Key = "RecordersItemTypes";
            appearance25.Image = ((object)(resources.GetObject("appearance15.Image")));
            valueListItem1.Appearance = appearance25;
            valueListItem1.DataValue = false;
            appearance26.Image = ((object)(resources.GetObject("appearance16.Image")));
            valueListItem2.Appearance = appearance26;
            valueListItem2.DataValue = true;
            valueList1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.recordersItemGrid.DisplayLayout.ValueLists.AddRange(new Infragistics.Win.ValueList[] {
            valueList1});
            this.recordersItemGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.recordersItemGrid.Name = "recordersItemGrid";
            this.recordersItemGrid.AfterRowActivate += new System.EventHandler(this.RecordersAfterRowActivated);
            // 
            // ultraButton1
            // 
            resources.ApplyResources(this.ultraButton1, "ultraButton1");
            this.ultraButton1.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "DeleteAllEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Click += new System.EventHandler(this.DeleteAllTrecsClick);
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.DataSource = typeof(RENLEZA.Win.UI.TouchPanel.Modules.Trec.ViewModels.DeviceTrecViewModel);
            // 
            // recordersBindingSource
            // 
            this.recordersBindingSource.DataSource = typeof(RENLEZA.Win.UI.TouchPanel.Modules.Trec.ViewModels.TrecRecorderInfo);
            // 
            // TrecBrowser
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.recordersItemGrid);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "TrecBrowser";
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recordersItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordersBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
