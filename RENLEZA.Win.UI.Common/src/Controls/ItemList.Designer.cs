namespace RENLEZA.Win.UI.Common.Controls
{
  partial class ItemList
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
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IsSelected");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("DataType");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ItemId");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Value");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Unit");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Min");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Max");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AccessRights");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ItemType");
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemList));
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Items", -1);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsSelected");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DataType");
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ItemId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Unit");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Min");
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Max");
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccessRights");
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ItemType");
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
      this.itemData = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
      this.itemGrid = new CustomUltraGridView();
      ((System.ComponentModel.ISupportInitialize)(this.itemData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // itemData
      // 
      ultraDataColumn1.DataType = typeof(bool);
      ultraDataColumn1.DefaultValue = false;
      ultraDataColumn2.DataType = typeof(System.Drawing.Bitmap);
      ultraDataColumn7.DataType = typeof(double);
      ultraDataColumn8.DataType = typeof(double);
      ultraDataColumn9.DataType = typeof(System.Drawing.Bitmap);
      ultraDataColumn10.DataType = typeof(int);
      ultraDataColumn10.DefaultValue = 0;
      this.itemData.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8,
            ultraDataColumn9,
            ultraDataColumn10});
      this.itemData.Band.Key = "Items";
      this.itemData.CellDataUpdated += new Infragistics.Win.UltraWinDataSource.CellDataUpdatedEventHandler(this.itemData_CellDataUpdated);
      // 
      // itemGrid
      // 
      this.itemGrid.DataSource = this.itemData;
      appearance1.BackColor = System.Drawing.SystemColors.Window;
      appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.itemGrid.DisplayLayout.Appearance = appearance1;
      this.itemGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
      ultraGridColumn1.Header.Caption = resources.GetString("resource.Caption");
      ultraGridColumn1.Header.VisiblePosition = 0;
      ultraGridColumn1.MaxWidth = 30;
      ultraGridColumn1.MinWidth = 30;
      ultraGridColumn1.Width = 30;
      ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
      ultraGridColumn2.CellAppearance = appearance2;
      ultraGridColumn2.Header.Caption = resources.GetString("resource.Caption1");
      ultraGridColumn2.Header.VisiblePosition = 1;
      ultraGridColumn2.MaxWidth = 30;
      ultraGridColumn2.MinWidth = 30;
      ultraGridColumn2.Width = 30;
      ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption2");
      ultraGridColumn3.Header.VisiblePosition = 3;
      ultraGridColumn3.MaxWidth = 60;
      ultraGridColumn3.MinWidth = 60;
      ultraGridColumn3.Width = 60;
      ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn4.Header.Caption = resources.GetString("resource.Caption3");
      ultraGridColumn4.Header.VisiblePosition = 2;
      ultraGridColumn4.Width = 161;
      ultraGridColumn5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      resources.ApplyResources(appearance3, "appearance3");
      appearance3.ForceApplyResources = "";
      ultraGridColumn5.CellAppearance = appearance3;
      resources.ApplyResources(appearance4, "appearance4");
      appearance4.ForceApplyResources = "";
      ultraGridColumn5.Header.Appearance = appearance4;
      ultraGridColumn5.Header.Caption = resources.GetString("resource.Caption4");
      ultraGridColumn5.Header.VisiblePosition = 4;
      ultraGridColumn5.MaxWidth = 140;
      ultraGridColumn5.MinWidth = 80;
      ultraGridColumn5.Width = 110;
      ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn6.Header.Caption = resources.GetString("resource.Caption5");
      ultraGridColumn6.Header.VisiblePosition = 5;
      ultraGridColumn6.MaxWidth = 80;
      ultraGridColumn6.MinWidth = 80;
      ultraGridColumn6.Width = 80;
      ultraGridColumn7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      resources.ApplyResources(appearance5, "appearance5");
      appearance5.ForceApplyResources = "";
      ultraGridColumn7.CellAppearance = appearance5;
      resources.ApplyResources(appearance6, "appearance6");
      appearance6.ForceApplyResources = "";
      ultraGridColumn7.Header.Appearance = appearance6;
      ultraGridColumn7.Header.Caption = resources.GetString("resource.Caption6");
      ultraGridColumn7.Header.VisiblePosition = 6;
      ultraGridColumn7.MaxWidth = 100;
      ultraGridColumn7.MinWidth = 80;
      ultraGridColumn7.Width = 83;
      ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      resources.ApplyResources(appearance7, "appearance7");
      appearance7.ForceApplyResources = "";
      ultraGridColumn8.CellAppearance = appearance7;
      resources.ApplyResources(appearance8, "appearance8");
      appearance8.ForceApplyResources = "";
      ultraGridColumn8.Header.Appearance = appearance8;
      ultraGridColumn8.Header.Caption = resources.GetString("resource.Caption7");
      ultraGridColumn8.Header.VisiblePosition = 7;
      ultraGridColumn8.MaxWidth = 100;
      ultraGridColumn8.MinWidth = 80;
      ultraGridColumn8.Width = 83;
      ultraGridColumn9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      appearance9.ImageHAlign = Infragistics.Win.HAlign.Center;
      ultraGridColumn9.Header.Appearance = appearance9;
      ultraGridColumn9.Header.Caption = resources.GetString("resource.Caption8");
      ultraGridColumn9.Header.VisiblePosition = 8;
      ultraGridColumn9.MaxWidth = 24;
      ultraGridColumn9.MinWidth = 24;
      ultraGridColumn9.Width = 24;
      ultraGridColumn10.Header.VisiblePosition = 9;
      ultraGridColumn10.Hidden = true;
      ultraGridColumn10.Width = 81;
      ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10});
      this.itemGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
      this.itemGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      appearance10.BackColor = System.Drawing.SystemColors.ActiveBorder;
      appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance10.BorderColor = System.Drawing.SystemColors.Window;
      this.itemGrid.DisplayLayout.GroupByBox.Appearance = appearance10;
      appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
      this.itemGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance11;
      this.itemGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      appearance12.BackColor = System.Drawing.SystemColors.ControlLightLight;
      appearance12.BackColor2 = System.Drawing.SystemColors.Control;
      appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance12.ForeColor = System.Drawing.SystemColors.GrayText;
      this.itemGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance12;
      this.itemGrid.DisplayLayout.MaxColScrollRegions = 1;
      this.itemGrid.DisplayLayout.MaxRowScrollRegions = 1;
      this.itemGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.itemGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
      this.itemGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.itemGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.itemGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
      this.itemGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
      appearance13.BackColor = System.Drawing.SystemColors.Window;
      this.itemGrid.DisplayLayout.Override.CardAreaAppearance = appearance13;
      appearance14.BorderColor = System.Drawing.Color.Silver;
      appearance14.ImageHAlign = Infragistics.Win.HAlign.Center;
      appearance14.ImageVAlign = Infragistics.Win.VAlign.Middle;
      resources.ApplyResources(appearance14, "appearance14");
      appearance14.ForceApplyResources = "";
      this.itemGrid.DisplayLayout.Override.CellAppearance = appearance14;
      this.itemGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.itemGrid.DisplayLayout.Override.CellPadding = 0;
      this.itemGrid.DisplayLayout.Override.DefaultRowHeight = 20;
      this.itemGrid.DisplayLayout.Override.FixedRowSortOrder = Infragistics.Win.UltraWinGrid.FixedRowSortOrder.FixOrder;
      appearance15.BackColor = System.Drawing.SystemColors.Control;
      appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance15.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance15.BorderColor = System.Drawing.SystemColors.Window;
      this.itemGrid.DisplayLayout.Override.GroupByRowAppearance = appearance15;
      resources.ApplyResources(appearance16, "appearance16");
      appearance16.ForceApplyResources = "";
      this.itemGrid.DisplayLayout.Override.HeaderAppearance = appearance16;
      this.itemGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.itemGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance17.BackColor = System.Drawing.Color.WhiteSmoke;
      this.itemGrid.DisplayLayout.Override.RowAlternateAppearance = appearance17;
      appearance18.BackColor = System.Drawing.SystemColors.Window;
      appearance18.BorderColor = System.Drawing.Color.Silver;
      this.itemGrid.DisplayLayout.Override.RowAppearance = appearance18;
      this.itemGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      appearance19.BackColor = System.Drawing.Color.Silver;
      appearance19.BackColor2 = System.Drawing.Color.Black;
      appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance19.BorderColor = System.Drawing.Color.Black;
      this.itemGrid.DisplayLayout.Override.SelectedRowAppearance = appearance19;
      this.itemGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
      appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
      this.itemGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
      this.itemGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.itemGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      resources.ApplyResources(this.itemGrid, "itemGrid");
      this.itemGrid.Name = "itemGrid";
      this.itemGrid.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.itemGrid.AfterRowActivate += new System.EventHandler(this.ItemGridAfterRowActivate);
      this.itemGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ItemGridCellClick);
      this.itemGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ItemGridDoubleClickRow);
      this.itemGrid.FilterRow += new Infragistics.Win.UltraWinGrid.FilterRowEventHandler(this.itemGrid_FilterRow);
      this.itemGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.itemGrid_MouseDown);
      this.itemGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.itemGrid_MouseMove);
      // 
      // ItemList
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.itemGrid);
      this.Name = "ItemList";
      ((System.ComponentModel.ISupportInitialize)(this.itemData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemGrid)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private Infragistics.Win.UltraWinDataSource.UltraDataSource itemData;
    private CustomUltraGridView itemGrid;
  }
}
