/*
 * Specialises the device event grid. It hides the device id column and re-raises row double-clicks
 * as EventLogDoubleClicked so the host can react to the chosen event.
 */
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
    /// <summary>
    /// Represents the implementation of DeviceEventLog
    /// </summary>
    public class PecToolDeviceEventLog : DeviceEventLog
    {
        /// <summary>
        /// Key of the hidden column; it must match the key used in the grid's band layout, as in
        /// InitializeComponent.
        /// </summary>
        private const string DeviceNameColumn = "DeviceId";

        /// <summary>
        /// Constructor
        /// </summary>
        public PecToolDeviceEventLog()
        {
            // InitializeComponent must run first. It registers the DeviceEventCollection band as
            // band 0 and creates its DeviceId column, which the next line looks up by key.
            InitializeComponent();
            // Hide the column by only in AE-AC800-PEC I&C Tool. It will be used to identify event source to access relevan o/n demand tag read.
            logGrid.DisplayLayout.Bands[0].Columns[DeviceNameColumn].Hidden = true;

            // Hooked once per instance after the layout is built, so each row double-click in the
            // grid is passed on as EventLogDoubleClicked.
            logGrid.DoubleClickRow += LogGridDoubleClickRow;
        }

        /// <summary>
        /// Builds two bands: the top band has fifteen columns, some hidden, and the nested
        /// EventProperties band has seven. Headers come from localized resources. BeginInit/EndInit
        /// and SuspendLayout/ResumeLayout bracket the changes so the grid applies them together,
        /// and SingleBand view shows only the top band.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DeviceEventCollection", -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PecToolDeviceEventLog));
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventDescriptor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstanceId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Acknowledgement");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastAckTimestamp");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Timestamp");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Remarks");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventProperties");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(DeviceNameColumn, 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceId", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeFormat", 2);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventId", 3);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventName", 4);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AckIndication", 5);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeviceEventType", 6);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("EventProperties", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PropertyId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Category");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReadOnly");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PropertyType");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            ((System.ComponentModel.ISupportInitialize)this.logGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.eventSource).BeginInit();
            this.SuspendLayout();
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.logGrid.DisplayLayout.Appearance = appearance3;
            this.logGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 7;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Width = 119;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn2.Width = 88;
            ultraGridColumn3.Header.VisiblePosition = 6;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 83;
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn4.Width = 122;
            ultraGridColumn5.Header.VisiblePosition = 3;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn5.Width = 51;
            resources.ApplyResources(ultraGridColumn6, "ultraGridColumn6");
            resources.ApplyResources(ultraGridColumn6.Header, "ultraGridColumn6.Header");
            ultraGridColumn6.Header.VisiblePosition = 8;
            ultraGridColumn6.MinWidth = 70;
            ultraGridColumn6.Width = 74;
            ultraGridColumn6.ForceApplyResources = "|Header";
            ultraGridColumn7.Header.VisiblePosition = 5;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.Width = 70;
            ultraGridColumn8.Header.VisiblePosition = 14;
            resources.ApplyResources(ultraGridColumn9.Header, "ultraGridColumn9.Header");
            ultraGridColumn9.Header.VisiblePosition = 1;
            ultraGridColumn9.MinWidth = 100;
            ultraGridColumn9.Width = 102;
            ultraGridColumn9.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn10.Header, "ultraGridColumn10.Header");
            ultraGridColumn10.Header.VisiblePosition = 10;
            ultraGridColumn10.MinWidth = 50;
            ultraGridColumn10.Width = 51;
            ultraGridColumn10.ForceApplyResources = "Header";
            ultraGridColumn11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn11.DataType = typeof(DateTime);
            resources.ApplyResources(ultraGridColumn11, "ultraGridColumn11");
            resources.ApplyResources(ultraGridColumn11.Header, "ultraGridColumn11.Header");
            ultraGridColumn11.Header.VisiblePosition = 9;
            ultraGridColumn11.MinWidth = 100;
            ultraGridColumn11.Width = 102;
            ultraGridColumn11.ForceApplyResources = "|Header";
            resources.ApplyResources(ultraGridColumn12.Header, "ultraGridColumn12.Header");
            ultraGridColumn12.Header.VisiblePosition = 11;
            ultraGridColumn12.MinWidth = 40;
            ultraGridColumn12.Width = 41;
            ultraGridColumn12.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn13.Header, "ultraGridColumn13.Header");
            ultraGridColumn13.Header.VisiblePosition = 12;
            ultraGridColumn13.Width = 209;
            ultraGridColumn13.ForceApplyResources = "Header";
            ultraGridColumn14.DataType = typeof(System.Drawing.Bitmap);
            resources.ApplyResources(ultraGridColumn14.Header, "ultraGridColumn14.Header");
            ultraGridColumn14.Header.VisiblePosition = 13;
            ultraGridColumn14.MinWidth = 24;
            ultraGridColumn14.Width = 24;
            ultraGridColumn14.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn15.Header, "ultraGridColumn15.Header");
            ultraGridColumn15.Header.VisiblePosition = 0;
            ultraGridColumn15.MinWidth = 80;
            ultraGridColumn15.Width = 82;
            ultraGridColumn15.ForceApplyResources = "Header";
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15});
            ultraGridBand2.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn16.Header.VisiblePosition = 3;
            ultraGridColumn16.Width = 102;
            ultraGridColumn17.Header.VisiblePosition = 4;
            ultraGridColumn17.Width = 102;
            ultraGridColumn18.Header.VisiblePosition = 0;
            ultraGridColumn18.Width = 111;
            ultraGridColumn19.Header.VisiblePosition = 5;
            ultraGridColumn19.Width = 102;
            ultraGridColumn20.Header.VisiblePosition = 2;
            ultraGridColumn20.Width = 78;
            ultraGridColumn21.Header.VisiblePosition = 6;
            ultraGridColumn21.Width = 54;
            ultraGridColumn22.Header.VisiblePosition = 1;
            ultraGridColumn22.Width = 98;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22});
            this.logGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.logGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.logGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.logGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            this.logGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.logGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.logGrid.DisplayLayout.Override.ActiveCellAppearance = appearance4;
            this.logGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.logGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.logGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.logGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.logGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.logGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.logGrid.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.logGrid.DisplayLayout.Override.CellAppearance = appearance6;
            this.logGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.logGrid.DisplayLayout.Override.CellPadding = 0;
            this.logGrid.DisplayLayout.Override.DefaultRowHeight = 20;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this.logGrid.DisplayLayout.Override.GroupByRowAppearance = appearance7;
            resources.ApplyResources(appearance9, "appearance6");
            this.logGrid.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.logGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.logGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.logGrid.DisplayLayout.Override.RowAlternateAppearance = appearance10;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance11, "appearance8");
            this.logGrid.DisplayLayout.Override.RowAppearance = appearance11;
            this.logGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(181)))), ((int)(((byte)(181)))));
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(21)))), ((int)(((byte)(21)))));
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottom;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(218)))));
            this.logGrid.DisplayLayout.Override.SelectedRowAppearance = appearance8;
            this.logGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.logGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.logGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.logGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.logGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            resources.ApplyResources(this, "$this");
            this.Name = "PecToolDeviceEventLog";
            ((System.ComponentModel.ISupportInitialize)(this.logGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventSource)).EndInit();
            this.ResumeLayout(false);
        }
        #region Events

        /// <summary>
        /// Event Fired when the Event Log double clicked <see cref="PecToolDeviceEventLog.EventLogDoubleClicked"/>
        /// </summary>
        public event EventHandler EventLogDoubleClicked;

        /// <summary>
        /// Attached in the constructor and runs once per double-clicked row.
        /// </summary>
        private void LogGridDoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Forwards the grid's own sender and DoubleClickRowEventArgs, so handlers can cast e
            // to reach the clicked row; nothing happens when no handler is attached.
            if (EventLogDoubleClicked != null) EventLogDoubleClicked(sender, e);
        }
        #endregion
    }
}
