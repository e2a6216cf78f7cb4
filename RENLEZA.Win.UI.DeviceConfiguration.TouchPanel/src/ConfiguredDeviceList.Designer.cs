namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
    partial class ConfiguredDeviceList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguredDeviceList));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _IDeviceManager_Band_0 = new Infragistics.Win.UltraWinGrid.UltraGridBand("IDeviceManager", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeviceManagerId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeviceId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeviceName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetCulture");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsConnected", -1, 2686297);
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsInitialized");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DataProvider");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ServiceProvider");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Model",0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AutoConnect",1,2687157);
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _IDeviceManager_Col_11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsActive",2,2708079);
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList _2686297_1 = new Infragistics.Win.ValueList(2686297);
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList _2687157_1 = new Infragistics.Win.ValueList(2687157);
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList _2708079_1 = new Infragistics.Win.ValueList(2708079);
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.deviceGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.deviceInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInfoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // deviceGrid
            // 
            this.deviceGrid.DataSource = this.deviceInfoBindingSource;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.deviceGrid.DisplayLayout.Appearance = appearance1;
            this.deviceGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            _IDeviceManager_Col_1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            _IDeviceManager_Col_1.Header.VisiblePosition = 5;
            _IDeviceManager_Col_1.Hidden = true;
            _IDeviceManager_Col_1.Width = 132;
            _IDeviceManager_Col_2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            _IDeviceManager_Col_2.Header.VisiblePosition = 9;
            _IDeviceManager_Col_2.Hidden = true;
            _IDeviceManager_Col_3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            _IDeviceManager_Col_3.Header.Caption = resources.GetString("resource.Caption");
            _IDeviceManager_Col_3.Header.VisiblePosition = 7;
            _IDeviceManager_Col_3.Width = 216;
            _IDeviceManager_Col_6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            _IDeviceManager_Col_6.Header.VisiblePosition = 4;
            _IDeviceManager_Col_6.Hidden = true;
            _IDeviceManager_Col_6.Width = 78;
            _IDeviceManager_Col_4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance21.ImageHAlign = Infragistics.Win.HAlign.Center;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            _IDeviceManager_Col_4.CellAppearance = appearance21;
            _IDeviceManager_Col_4.Header.Caption = resources.GetString("resource.Caption1");
            _IDeviceManager_Col_4.Header.ToolTipText = "Connection status";
            _IDeviceManager_Col_4.Header.VisiblePosition = 1;
            _IDeviceManager_Col_4.MaxWidth = 30;
            _IDeviceManager_Col_4.MinWidth = 30;
            _IDeviceManager_Col_4.Width = 30;
            _IDeviceManager_Col_7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            _IDeviceManager_Col_7.Header.VisiblePosition = 6;
            _IDeviceManager_Col_7.Hidden = true;
            _IDeviceManager_Col_7.Width = 69;
            _IDeviceManager_Col_9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            _IDeviceManager_Col_9.Header.VisiblePosition = 8;
            _IDeviceManager_Col_9.Hidden = true;
            _IDeviceManager_Col_10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            _IDeviceManager_Col_10.Header.VisiblePosition = 3;
            _IDeviceManager_Col_10.Hidden = true;
            _IDeviceManager_Col_5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            _IDeviceManager_Col_5.Header.Caption = resources.GetString("resource.Caption2");
            _IDeviceManager_Col_5.Header.VisiblePosition = 2;
            _IDeviceManager_Col_5.Width = 233;
            _IDeviceManager_Col_8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance22.ImageHAlign = Infragistics.Win.HAlign.Center;
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "FontData|";
            _IDeviceManager_Col_8.CellAppearance = appearance22;
            _IDeviceManager_Col_8.DataType = typeof(bool);
            _IDeviceManager_Col_8.Header.Caption = resources.GetString("resource.Caption3");
            _IDeviceManager_Col_8.Header.ToolTipText = "Automatic connection at startup";
            _IDeviceManager_Col_8.Header.VisiblePosition = 10;
            _IDeviceManager_Col_8.MaxWidth = 30;
            _IDeviceManager_Col_8.MinWidth = 30;
            _IDeviceManager_Col_8.Width = 30;
            _IDeviceManager_Col_11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance23.ImageHAlign = Infragistics.Win.HAlign.Center;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            _IDeviceManager_Col_11.CellAppearance = appearance23;
            _IDeviceManager_Col_11.DataType = typeof(bool);
            _IDeviceManager_Col_11.Header.Caption = resources.GetString("resource.Caption4");
            _IDeviceManager_Col_11.Header.ToolTipText = "Displays active device";
            _IDeviceManager_Col_11.Header.VisiblePosition = 0;
            _IDeviceManager_Col_11.MaxWidth = 30;
            _IDeviceManager_Col_11.MinWidth = 30;
            _IDeviceManager_Col_11.Width = 30;
            _IDeviceManager_Band_0.Columns.AddRange(new object[] {
            _IDeviceManager_Col_1,
            _IDeviceManager_Col_2,
            _IDeviceManager_Col_3,
            _IDeviceManager_Col_6,
            _IDeviceManager_Col_4,
            _IDeviceManager_Col_7,
            _IDeviceManager_Col_9,
            _IDeviceManager_Col_10,
            _IDeviceManager_Col_5,
            _IDeviceManager_Col_8,
            _IDeviceManager_Col_11});
            this.deviceGrid.DisplayLayout.BandsSerializer.Add(_IDeviceManager_Band_0);
            this.deviceGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.deviceGrid.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.deviceGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            this.deviceGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.deviceGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
            this.deviceGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.deviceGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.deviceGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.deviceGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.deviceGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.deviceGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.deviceGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.deviceGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.deviceGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.deviceGrid.DisplayLayout.Override.CardAreaAppearance = appearance9;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.deviceGrid.DisplayLayout.Override.CellAppearance = appearance10;
            this.deviceGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.deviceGrid.DisplayLayout.Override.CellPadding = 0;
            resources.ApplyResources(appearance12, "appearance12");
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            appearance12.ForceApplyResources = "FontData|";
            this.deviceGrid.DisplayLayout.Override.HeaderAppearance = appearance12;
            this.deviceGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.deviceGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance13.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            this.deviceGrid.DisplayLayout.Override.RowAlternateAppearance = appearance13;
            this.deviceGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.deviceGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.deviceGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance16;
            this.deviceGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.deviceGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            _2686297_1.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
            _2686297_1.Key = "ConnectedList";
            _2686297_1.ScaleItemImage = Infragistics.Win.ScaleImage.Never;
            appearance17.Image = global::RENLEZA.Win.UI.DeviceConfiguration.TouchPanel.Properties.Resources.LedGreen;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            valueListItem1.Appearance = appearance17;
            valueListItem1.DataValue = true;
            appearance18.Image = global::RENLEZA.Win.UI.DeviceConfiguration.TouchPanel.Properties.Resources.LedGrey;
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            valueListItem2.Appearance = appearance18;
            valueListItem2.DataValue = false;
            _2686297_1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            _2687157_1.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
            _2687157_1.Key = "AutoConnectList";
            _2687157_1.ScaleItemImage = Infragistics.Win.ScaleImage.Never;
            appearance19.Image = global::RENLEZA.Win.UI.DeviceConfiguration.TouchPanel.Properties.Resources.ConnectSmall;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            valueListItem3.Appearance = appearance19;
            valueListItem3.DataValue = true;
            _2687157_1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3});
            _2708079_1.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
            _2708079_1.Key = "ActiveList";
            _2708079_1.ScaleItemImage = Infragistics.Win.ScaleImage.Never;
            appearance20.Image = global::RENLEZA.Win.UI.DeviceConfiguration.TouchPanel.Properties.Resources.ActivateSmall;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            valueListItem4.Appearance = appearance20;
            valueListItem4.DataValue = true;
            _2708079_1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4});
            this.deviceGrid.DisplayLayout.ValueLists.AddRange(new Infragistics.Win.ValueList[] {
            _2686297_1,
            _2687157_1,
            _2708079_1});
            resources.ApplyResources(this.deviceGrid, "deviceGrid");
            this.deviceGrid.Name = "deviceGrid";
            this.deviceGrid.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // deviceInfoBindingSource
            // 
            this.deviceInfoBindingSource.DataSource = typeof(RENLEZA.Core.Platform.Devices.IDeviceManager);
            // 
            // ConfiguredDeviceList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deviceGrid);
            this.Name = "ConfiguredDeviceList";
            ((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInfoBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid deviceGrid;
        private System.Windows.Forms.BindingSource deviceInfoBindingSource;
    }
}
