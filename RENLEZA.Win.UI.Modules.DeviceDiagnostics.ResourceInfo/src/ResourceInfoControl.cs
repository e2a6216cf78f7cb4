/*
 * Requests a connected device's resource usage and shows the RAM and flash figures as grouped byte
 * counts and as two doughnut charts. A host passes a target to UpdateConfigView, which stores it
 * in Tag and starts an asynchronous request only when the control is visible and the device is
 * connected or offline. OnVisibleChanged replays the stored target whenever visibility changes.
 * DisplayResourceInfo writes the label texts and overwrites the value cells of two fixed-row
 * DataTables, then rebinds each chart. The constructor sets the row order, and the indexes in
 * DisplayResourceInfo and the palette order in InitializeComponentCustom must stay in step with
 * it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using RENLEZA.Devices.Services.ResourceInfo;
using RENLEZA.Framework.Plugins;
using DRAVEVIO.CT.Win.Common.ApplicationModules;
using DRAVEVIO.CT.PecTool.Core.Target;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.ResourceInfo
{
    /// <summary>
    /// Runs inside a host that supplies targets and feeds results back, and it never reads the
    /// reply to its own request. UpdateConfigView only triggers the service, while
    /// DisplayResourceInfo is a separate public entry that must be called with the resulting
    /// ResourceInfo. The two DataTables are created once and stay bound as the charts' DataSource,
    /// so a refresh changes only cell values and calls DataBind again. Tag is the only place the
    /// current target is kept, and _service is reassigned on each accepted call.
    /// </summary>
    internal class ResourceInfoControl : UserControl
    {
        /// <summary>
        /// Memory chart source, created once with Used at row 0 and Free at row 1; later only its
        /// values change.
        /// </summary>
        private readonly DataTable _memDataTable = new DataTable();
        /// <summary>
        /// Flash chart source with rows Application, Data, FPGA, System and Free at indexes 0 to 4.
        /// </summary>
        private readonly DataTable _flashDataTable = new DataTable();
        /// <summary>
        /// Stays null until an UpdateConfigView call gets past the visibility and device manager
        /// checks, and is looked up again on each such call.
        /// </summary>
        private IResourceInfoProvider _service;

        /// <summary>
        /// Container that Dispose releases; the null check there covers the case where it was never
        /// assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.Misc.UltraGroupBox memInfoGroupBox;
        private Infragistics.Win.UltraWinChart.UltraChart memInfoChart;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        /// <summary>
        /// Of the memory labels, only memTotalValue, memUsedValue and memFreeValue change at run
        /// time; the other labels keep the text ApplyResources gives them.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel memTotalValue;
        private Infragistics.Win.Misc.UltraLabel memUsedValue;
        private Infragistics.Win.Misc.UltraLabel memFreeValue;
        private Infragistics.Win.Misc.UltraLabel byteLabel;
        private Infragistics.Win.Misc.UltraLabel MemTotalSize;
        private Infragistics.Win.Misc.UltraLabel MemUsedSize;
        private Infragistics.Win.Misc.UltraLabel MemFreeSize;
        private Infragistics.Win.Misc.UltraGroupBox discInfoGroupBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraWinChart.UltraChart flashInfoChart;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        /// <summary>
        /// These four value labels take DiscInfo's application, data, FPGA and system sizes; the
        /// disc value labels below take its free, used and total sizes.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel appSystemValue;
        private Infragistics.Win.Misc.UltraLabel appFpgaValue;
        private Infragistics.Win.Misc.UltraLabel appDataValue;
        private Infragistics.Win.Misc.UltraLabel appSizeValue;
        private Infragistics.Win.Misc.UltraLabel DiscUsedSize;
        private Infragistics.Win.Misc.UltraLabel DiscFreeSize;
        private Infragistics.Win.Misc.UltraLabel DiscTotalSize;
        private Infragistics.Win.Misc.UltraLabel discFreeValue;
        private Infragistics.Win.Misc.UltraLabel discUsedValue;
        private Infragistics.Win.Misc.UltraLabel discTotalValue;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel AppSystemSize;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel AppFpgaSize;
        private Infragistics.Win.Misc.UltraLabel ApplicationSize;
        private Infragistics.Win.Misc.UltraLabel AppDataSize;

        /// <summary>
        /// A new control shows every slice at 0 and keeps its resource-file label texts until
        /// DisplayResourceInfo first runs.
        /// </summary>
        public ResourceInfoControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the charts exist only once that method
            // has created them.
            InitializeComponentCustom();

            // Rows start at zero so each chart can bind before any device data arrives; the Value
            // column is double, so sizes stored later become doubles.
            _memDataTable.Columns.Add("Value", typeof(double));
            // The string column gives each row its name, which the chart reads because
            // InitializeComponent sets Data.UseRowLabelsColumn.
            _memDataTable.Columns.Add("Label", typeof(string));
            // Two rows, matching the two colors in the memory palette.
            _memDataTable.Rows.Add(0, "Used");
            _memDataTable.Rows.Add(0, "Free");
            memInfoChart.DataSource = _memDataTable;
            memInfoChart.DataBind();

            _flashDataTable.Columns.Add("Value", typeof(double));
            _flashDataTable.Columns.Add("Label", typeof(string));
            // Five rows, matching the five colors in customColors2.
            _flashDataTable.Rows.Add(0, "Application");
            _flashDataTable.Rows.Add(0, "Data");
            _flashDataTable.Rows.Add(0, "FPGA");
            _flashDataTable.Rows.Add(0, "System");
            _flashDataTable.Rows.Add(0, "Free");
            flashInfoChart.DataSource = _flashDataTable;
            flashInfoChart.DataBind();
        }

        /// <summary>
        /// Tag is set before the visibility check so a hidden control still remembers its target
        /// for OnVisibleChanged.
        /// </summary>
        public void UpdateConfigView(ICtCombinedPecTarget combinedPecTarget)
        {
            // A null target returns before Tag is touched, so the previously stored target stays
            // in place.
            if (combinedPecTarget == null)
                return;

            // Each accepted call overwrites Tag, so OnVisibleChanged always replays the most
            // recent target.
            Tag = combinedPecTarget;

            // While hidden, no request is sent; it is deferred until the control is shown again.
            if (!Visible)
            {
                return;
            }

            // With no device manager the call ends with Tag updated and _service left as it was.
            if (combinedPecTarget.DeviceManager == null)
                return;

            // The service is resolved before the connection check, so _service is refreshed even
            // when the device is disconnected; an offline device answers with the data it holds.
            _service = combinedPecTarget.DeviceManager.ServiceProvider.GetDeviceService<IResourceInfoProvider>();
            // Example: connected → request; not connected but an offline controller → request;
            // neither → return after _service was already reassigned.
            if (!combinedPecTarget.DeviceManager.IsConnected && !combinedPecTarget.DeviceManager.IsOfflineController)
            {
                return;
            }

            // Any result this call returns is ignored here; the data reaches the screen only when
            // DisplayResourceInfo is called with it.
            _service.GetResourceInfoAsync();
        }


        /// <summary>
        /// Runs on both show and hide; the hide case stops at the Visible check inside
        /// UpdateConfigView.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // The base call raises VisibleChanged for other handlers before any request is
            // started.
            base.OnVisibleChanged(e);

            // Tag stays null until the first UpdateConfigView call with a non-null target.
            if (Tag == null)
                return;
            // Assumes only UpdateConfigView ever sets Tag; any other object in Tag makes this cast
            // throw.
            var source = (ICtCombinedPecTarget)Tag;
            // Each hide-then-show cycle sends a fresh request for the stored target.
            UpdateConfigView(source);
        }

        /// <summary>
        /// N0 adds group separators and drops decimals, so 1048576 shows as 1,048,576 under an
        /// en-US culture. It sets control properties directly, so it must run on the UI thread.
        /// </summary>
        public void DisplayResourceInfo(RENLEZA.Devices.Services.ResourceInfo.ResourceInfo resourceInfo)
        {
            //display mem info
            memFreeValue.Text = resourceInfo.MemInfo.FreeSize.ToString("N0");
            // A null resourceInfo or MemInfo throws on the first line, before any label changes.
            memUsedValue.Text = resourceInfo.MemInfo.UsedSize.ToString("N0");
            memTotalValue.Text = resourceInfo.MemInfo.TotalSize.ToString("N0");

            // Indexes follow the constructor's row order; Total appears only as text, not as a
            // slice.
            _memDataTable.Rows[0][0] = resourceInfo.MemInfo.UsedSize;
            // Example: Used 3,000,000 and Free 1,000,000 give a ring split 75% red and 25% green.
            _memDataTable.Rows[1][0] = resourceInfo.MemInfo.FreeSize;
            memInfoChart.DataBind();

            //display flash info
            discFreeValue.Text = resourceInfo.DiscInfo.FreeSize.ToString("N0");
            // If DiscInfo is null, the exception comes after the memory labels and chart have
            // already been updated.
            discUsedValue.Text = resourceInfo.DiscInfo.UsedSize.ToString("N0");
            discTotalValue.Text = resourceInfo.DiscInfo.TotalSize.ToString("N0");
            appSizeValue.Text = resourceInfo.DiscInfo.ApplicationSize.ToString("N0");
            appDataValue.Text = resourceInfo.DiscInfo.DataSize.ToString("N0");
            appFpgaValue.Text = resourceInfo.DiscInfo.FpgaSize.ToString("N0");
            appSystemValue.Text = resourceInfo.DiscInfo.SystemSize.ToString("N0");

            // Used and Total are not slices, so the ring shows the four occupied regions plus
            // Free.
            _flashDataTable.Rows[0][0] = resourceInfo.DiscInfo.ApplicationSize;
            _flashDataTable.Rows[1][0] = resourceInfo.DiscInfo.DataSize;
            _flashDataTable.Rows[2][0] = resourceInfo.DiscInfo.FpgaSize;
            _flashDataTable.Rows[3][0] = resourceInfo.DiscInfo.SystemSize;
            // Free is written last, at the row that takes the green palette entry. Example: 2, 1,
            // 1, 2 and 2 MB give slices of 25%, 12.5%, 12.5%, 25% and 25%.
            _flashDataTable.Rows[4][0] = resourceInfo.DiscInfo.FreeSize;
            // Rebinding makes the chart read the values just written into the table.
            flashInfoChart.DataBind();
        }

        /// <summary>
        /// Designer-tracked components are released here; child controls are disposed by the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it was assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class runs whether disposing is true or false.
            base.Dispose(disposing);
        }

        #region Custom Components
        /// <summary>
        /// Replaces the designer's Pink-to-DarkRed LinearRange color model on both charts, so it
        /// must follow InitializeComponent or the designer settings would win.
        /// </summary>
        private void InitializeComponentCustom()
        {
            // Keep the palette entries in the same order as the table rows: red for Used, green
            // for Free.
            Color[] customColors = new Color[] { Color.Red, Color.Green };
            // Palette index i colors table row i, so adding or reordering memory rows means
            // editing this array too.
            memInfoChart.ColorModel.CustomPalette = customColors;
            // CustomLinear makes the chart take slice colors from CustomPalette instead of the
            // designer's color range.
            memInfoChart.ColorModel.ModelStyle = ColorModels.CustomLinear;

            // Four reds for the occupied flash regions, with green last for the Free row.
            Color[] customColors2 = new Color[] { Color.Red, Color.OrangeRed, Color.Crimson, Color.Firebrick, Color.Green };
            // Index 4 (green) lines up with the Free row. The first four entries are shades of
            // red, so the occupied regions are told apart mainly by the legend.
            flashInfoChart.ColorModel.CustomPalette = customColors2;
            // Set after the palette, in the same order as for the memory chart.
            flashInfoChart.ColorModel.ModelStyle = ColorModels.CustomLinear;
        }
        #endregion Custom Component

        #region InitializeComponent
        /// <summary>
        /// Positions and texts come from the resource file through ApplyResources; both charts are
        /// doughnut charts with all axes hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceInfoControl));
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea1 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement3 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea2 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement4 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement5 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea3 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement6 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement7 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea4 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement8 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement9 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.View3DAppearance view3DAppearance1 = new Infragistics.UltraChart.Resources.Appearance.View3DAppearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement10 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea5 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement11 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement12 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea6 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement13 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement14 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea7 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement15 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement16 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea8 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement17 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement18 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect2 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.View3DAppearance view3DAppearance2 = new Infragistics.UltraChart.Resources.Appearance.View3DAppearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.memInfoGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.memInfoChart = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.memTotalValue = new Infragistics.Win.Misc.UltraLabel();
            this.memUsedValue = new Infragistics.Win.Misc.UltraLabel();
            this.memFreeValue = new Infragistics.Win.Misc.UltraLabel();
            this.byteLabel = new Infragistics.Win.Misc.UltraLabel();
            this.MemTotalSize = new Infragistics.Win.Misc.UltraLabel();
            this.MemUsedSize = new Infragistics.Win.Misc.UltraLabel();
            this.MemFreeSize = new Infragistics.Win.Misc.UltraLabel();
            this.discInfoGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.flashInfoChart = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.appSystemValue = new Infragistics.Win.Misc.UltraLabel();
            this.appFpgaValue = new Infragistics.Win.Misc.UltraLabel();
            this.appDataValue = new Infragistics.Win.Misc.UltraLabel();
            this.appSizeValue = new Infragistics.Win.Misc.UltraLabel();
            this.DiscUsedSize = new Infragistics.Win.Misc.UltraLabel();
            this.DiscFreeSize = new Infragistics.Win.Misc.UltraLabel();
            this.DiscTotalSize = new Infragistics.Win.Misc.UltraLabel();
            this.discFreeValue = new Infragistics.Win.Misc.UltraLabel();
            this.discUsedValue = new Infragistics.Win.Misc.UltraLabel();
            this.discTotalValue = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.AppSystemSize = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.AppFpgaSize = new Infragistics.Win.Misc.UltraLabel();
            this.ApplicationSize = new Infragistics.Win.Misc.UltraLabel();
            this.AppDataSize = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memInfoGroupBox)).BeginInit();
            this.memInfoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memInfoChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.discInfoGroupBox)).BeginInit();
            this.discInfoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flashInfoChart)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.memInfoGroupBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.discInfoGroupBox);
            // 
            // memInfoGroupBox
            // 
            this.memInfoGroupBox.Controls.Add(this.memInfoChart);
            this.memInfoGroupBox.Controls.Add(this.ultraLabel3);
            this.memInfoGroupBox.Controls.Add(this.ultraLabel2);
            this.memInfoGroupBox.Controls.Add(this.memTotalValue);
            this.memInfoGroupBox.Controls.Add(this.memUsedValue);
            this.memInfoGroupBox.Controls.Add(this.memFreeValue);
            this.memInfoGroupBox.Controls.Add(this.byteLabel);
            this.memInfoGroupBox.Controls.Add(this.MemTotalSize);
            this.memInfoGroupBox.Controls.Add(this.MemUsedSize);
            this.memInfoGroupBox.Controls.Add(this.MemFreeSize);
            resources.ApplyResources(this.memInfoGroupBox, "memInfoGroupBox");
            this.memInfoGroupBox.Name = "memInfoGroupBox";
            // 
            // memInfoChart
            // 
            this.memInfoChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart;
            resources.ApplyResources(this.memInfoChart, "memInfoChart");
            // 
            // 
            // 
            this.memInfoChart.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement1.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement1.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.memInfoChart.Axis.PE = paintElement1;
            this.memInfoChart.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.memInfoChart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.memInfoChart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.memInfoChart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.memInfoChart.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.memInfoChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.memInfoChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.X.Labels.Visible = false;
            this.memInfoChart.Axis.X.LineThickness = 1;
            this.memInfoChart.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.memInfoChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.X.MajorGridLines.Visible = true;
            this.memInfoChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.memInfoChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.X.MinorGridLines.Visible = false;
            this.memInfoChart.Axis.X.TickmarkInterval = 10;
            this.memInfoChart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.memInfoChart.Axis.X.Visible = false;
            this.memInfoChart.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.memInfoChart.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.memInfoChart.Axis.X2.Labels.ItemFormatString = "";
            this.memInfoChart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.memInfoChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.memInfoChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.memInfoChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.X2.Labels.Visible = false;
            this.memInfoChart.Axis.X2.LineThickness = 1;
            this.memInfoChart.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.memInfoChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.X2.MajorGridLines.Visible = true;
            this.memInfoChart.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.memInfoChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.X2.MinorGridLines.Visible = false;
            this.memInfoChart.Axis.X2.TickmarkInterval = 10;
            this.memInfoChart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.memInfoChart.Axis.X2.Visible = false;
            this.memInfoChart.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.memInfoChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.memInfoChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.memInfoChart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.memInfoChart.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.memInfoChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.memInfoChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.Y.Labels.Visible = false;
            this.memInfoChart.Axis.Y.LineThickness = 1;
            this.memInfoChart.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.memInfoChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.Y.MajorGridLines.Visible = true;
            this.memInfoChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.memInfoChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.Y.MinorGridLines.Visible = false;
            this.memInfoChart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.memInfoChart.Axis.Y.Visible = false;
            this.memInfoChart.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.memInfoChart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.memInfoChart.Axis.Y2.Labels.ItemFormatString = "";
            this.memInfoChart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.memInfoChart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.memInfoChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.memInfoChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.Y2.Labels.Visible = false;
            this.memInfoChart.Axis.Y2.LineThickness = 1;
            this.memInfoChart.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.memInfoChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.Y2.MajorGridLines.Visible = true;
            this.memInfoChart.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.memInfoChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.Y2.MinorGridLines.Visible = false;
            this.memInfoChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.memInfoChart.Axis.Y2.Visible = false;
            this.memInfoChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.memInfoChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.memInfoChart.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.memInfoChart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.memInfoChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.memInfoChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.Z.Labels.Visible = false;
            this.memInfoChart.Axis.Z.LineThickness = 1;
            this.memInfoChart.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.memInfoChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.Z.MajorGridLines.Visible = true;
            this.memInfoChart.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.memInfoChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.Z.MinorGridLines.Visible = false;
            this.memInfoChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.memInfoChart.Axis.Z.Visible = false;
            this.memInfoChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.memInfoChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.memInfoChart.Axis.Z2.Labels.ItemFormatString = "";
            this.memInfoChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.memInfoChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.memInfoChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.memInfoChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.memInfoChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.memInfoChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Axis.Z2.Labels.Visible = false;
            this.memInfoChart.Axis.Z2.LineThickness = 1;
            this.memInfoChart.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.memInfoChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.Z2.MajorGridLines.Visible = true;
            this.memInfoChart.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.memInfoChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.memInfoChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.memInfoChart.Axis.Z2.MinorGridLines.Visible = false;
            this.memInfoChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.memInfoChart.Axis.Z2.Visible = false;
            // 
            // 
            // 
            this.memInfoChart.ColorModel.AlphaLevel = ((byte)(255));
            this.memInfoChart.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.memInfoChart.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.memInfoChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.LinearRange;
            // 
            // 
            // 
            paintElement2.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            chartArea1.GridPE = paintElement2;
            chartArea1.Key = "area1";
            chartArea1.PE = paintElement3;
            // 
            // 
            // 
            paintElement5.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            chartArea2.GridPE = paintElement5;
            chartArea2.Key = "area2";
            chartArea2.PE = paintElement4;
            // 
            // 
            // 
            paintElement6.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            chartArea3.GridPE = paintElement6;
            chartArea3.Key = "area3";
            chartArea3.PE = paintElement7;
            // 
            // 
            // 
            paintElement9.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            chartArea4.GridPE = paintElement9;
            chartArea4.Key = "area4";
            chartArea4.PE = paintElement8;
            this.memInfoChart.CompositeChart.ChartAreas.Add(chartArea1);
            this.memInfoChart.CompositeChart.ChartAreas.Add(chartArea2);
            this.memInfoChart.CompositeChart.ChartAreas.Add(chartArea3);
            this.memInfoChart.CompositeChart.ChartAreas.Add(chartArea4);
            this.memInfoChart.Data.UseRowLabelsColumn = true;
            this.memInfoChart.Effects.Effects.Add(gradientEffect1);
            this.memInfoChart.Legend.Visible = true;
            this.memInfoChart.Name = "memInfoChart";
            this.memInfoChart.TitleBottom.Visible = false;
            this.memInfoChart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.memInfoChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.memInfoChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            view3DAppearance1.XRotation = 220F;
            this.memInfoChart.Transform3D = view3DAppearance1;
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Tag = "";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Tag = "";
            // 
            // memTotalValue
            // 
            resources.ApplyResources(appearance1, "appearance1");
            this.memTotalValue.Appearance = appearance1;
            resources.ApplyResources(this.memTotalValue, "memTotalValue");
            this.memTotalValue.Name = "memTotalValue";
            this.memTotalValue.Tag = "";
            // 
            // memUsedValue
            // 
            resources.ApplyResources(appearance2, "appearance2");
            this.memUsedValue.Appearance = appearance2;
            resources.ApplyResources(this.memUsedValue, "memUsedValue");
            this.memUsedValue.Name = "memUsedValue";
            this.memUsedValue.Tag = "";
            // 
            // memFreeValue
            // 
            resources.ApplyResources(appearance3, "appearance3");
            this.memFreeValue.Appearance = appearance3;
            resources.ApplyResources(this.memFreeValue, "memFreeValue");
            this.memFreeValue.Name = "memFreeValue";
            this.memFreeValue.Tag = "";
            // 
            // byteLabel
            // 
            resources.ApplyResources(this.byteLabel, "byteLabel");
            this.byteLabel.Name = "byteLabel";
            this.byteLabel.Tag = "";
            // 
            // MemTotalSize
            // 
            resources.ApplyResources(this.MemTotalSize, "MemTotalSize");
            this.MemTotalSize.Name = "MemTotalSize";
            this.MemTotalSize.Tag = "";
            // 
            // MemUsedSize
            // 
            resources.ApplyResources(this.MemUsedSize, "MemUsedSize");
            this.MemUsedSize.Name = "MemUsedSize";
            this.MemUsedSize.Tag = "";
            // 
            // MemFreeSize
            // 
            resources.ApplyResources(this.MemFreeSize, "MemFreeSize");
            this.MemFreeSize.Name = "MemFreeSize";
            this.MemFreeSize.Tag = "";
            // 
            // discInfoGroupBox
            // 
            this.discInfoGroupBox.Controls.Add(this.ultraLabel10);
            this.discInfoGroupBox.Controls.Add(this.flashInfoChart);
            this.discInfoGroupBox.Controls.Add(this.ultraLabel9);
            this.discInfoGroupBox.Controls.Add(this.ultraLabel8);
            this.discInfoGroupBox.Controls.Add(this.ultraLabel7);
            this.discInfoGroupBox.Controls.Add(this.appSystemValue);
            this.discInfoGroupBox.Controls.Add(this.appFpgaValue);
            this.discInfoGroupBox.Controls.Add(this.appDataValue);
            this.discInfoGroupBox.Controls.Add(this.appSizeValue);
            this.discInfoGroupBox.Controls.Add(this.DiscUsedSize);
            this.discInfoGroupBox.Controls.Add(this.DiscFreeSize);
            this.discInfoGroupBox.Controls.Add(this.DiscTotalSize);
            this.discInfoGroupBox.Controls.Add(this.discFreeValue);
            this.discInfoGroupBox.Controls.Add(this.discUsedValue);
            this.discInfoGroupBox.Controls.Add(this.discTotalValue);
            this.discInfoGroupBox.Controls.Add(this.ultraLabel6);
            this.discInfoGroupBox.Controls.Add(this.ultraLabel4);
            this.discInfoGroupBox.Controls.Add(this.AppSystemSize);
            this.discInfoGroupBox.Controls.Add(this.ultraLabel5);
            this.discInfoGroupBox.Controls.Add(this.AppFpgaSize);
            this.discInfoGroupBox.Controls.Add(this.ApplicationSize);
            this.discInfoGroupBox.Controls.Add(this.AppDataSize);
            resources.ApplyResources(this.discInfoGroupBox, "discInfoGroupBox");
            this.discInfoGroupBox.Name = "discInfoGroupBox";
            // 
            // ultraLabel10
            // 
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Tag = "";
            // 
            // flashInfoChart
            // 
            this.flashInfoChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart;
            resources.ApplyResources(this.flashInfoChart, "flashInfoChart");
            // 
            // 
            // 
            this.flashInfoChart.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement10.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement10.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.flashInfoChart.Axis.PE = paintElement10;
            this.flashInfoChart.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.flashInfoChart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.flashInfoChart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.flashInfoChart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.flashInfoChart.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.flashInfoChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.flashInfoChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.X.Labels.Visible = false;
            this.flashInfoChart.Axis.X.LineThickness = 1;
            this.flashInfoChart.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.flashInfoChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.X.MajorGridLines.Visible = true;
            this.flashInfoChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.flashInfoChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.X.MinorGridLines.Visible = false;
            this.flashInfoChart.Axis.X.TickmarkInterval = 10;
            this.flashInfoChart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.flashInfoChart.Axis.X.Visible = false;
            this.flashInfoChart.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.flashInfoChart.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.flashInfoChart.Axis.X2.Labels.ItemFormatString = "";
            this.flashInfoChart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.flashInfoChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.flashInfoChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.flashInfoChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.X2.Labels.Visible = false;
            this.flashInfoChart.Axis.X2.LineThickness = 1;
            this.flashInfoChart.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.flashInfoChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.X2.MajorGridLines.Visible = true;
            this.flashInfoChart.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.flashInfoChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.X2.MinorGridLines.Visible = false;
            this.flashInfoChart.Axis.X2.TickmarkInterval = 10;
            this.flashInfoChart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.flashInfoChart.Axis.X2.Visible = false;
            this.flashInfoChart.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.flashInfoChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.flashInfoChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.flashInfoChart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.flashInfoChart.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.flashInfoChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.flashInfoChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.Y.Labels.Visible = false;
            this.flashInfoChart.Axis.Y.LineThickness = 1;
            this.flashInfoChart.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.flashInfoChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.Y.MajorGridLines.Visible = true;
            this.flashInfoChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.flashInfoChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.Y.MinorGridLines.Visible = false;
            this.flashInfoChart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.flashInfoChart.Axis.Y.Visible = false;
            this.flashInfoChart.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.flashInfoChart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.flashInfoChart.Axis.Y2.Labels.ItemFormatString = "";
            this.flashInfoChart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.flashInfoChart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.flashInfoChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.flashInfoChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.Y2.Labels.Visible = false;
            this.flashInfoChart.Axis.Y2.LineThickness = 1;
            this.flashInfoChart.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.flashInfoChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.Y2.MajorGridLines.Visible = true;
            this.flashInfoChart.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.flashInfoChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.Y2.MinorGridLines.Visible = false;
            this.flashInfoChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.flashInfoChart.Axis.Y2.Visible = false;
            this.flashInfoChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.flashInfoChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.flashInfoChart.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.flashInfoChart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.flashInfoChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.flashInfoChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.Z.Labels.Visible = false;
            this.flashInfoChart.Axis.Z.LineThickness = 1;
            this.flashInfoChart.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.flashInfoChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.Z.MajorGridLines.Visible = true;
            this.flashInfoChart.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.flashInfoChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.Z.MinorGridLines.Visible = false;
            this.flashInfoChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.flashInfoChart.Axis.Z.Visible = false;
            this.flashInfoChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.flashInfoChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.flashInfoChart.Axis.Z2.Labels.ItemFormatString = "";
            this.flashInfoChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.flashInfoChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.flashInfoChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.flashInfoChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.flashInfoChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.flashInfoChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Axis.Z2.Labels.Visible = false;
            this.flashInfoChart.Axis.Z2.LineThickness = 1;
            this.flashInfoChart.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.flashInfoChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.Z2.MajorGridLines.Visible = true;
            this.flashInfoChart.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.flashInfoChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.flashInfoChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.flashInfoChart.Axis.Z2.MinorGridLines.Visible = false;
            this.flashInfoChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.flashInfoChart.Axis.Z2.Visible = false;
            // 
            // 
            // 
            this.flashInfoChart.ColorModel.AlphaLevel = ((byte)(255));
            this.flashInfoChart.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.flashInfoChart.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.flashInfoChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.LinearRange;
            // 
            // 
            // 
            paintElement11.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            chartArea5.GridPE = paintElement11;
            chartArea5.Key = "area1";
            chartArea5.PE = paintElement12;
            // 
            // 
            // 
            paintElement14.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            chartArea6.GridPE = paintElement14;
            chartArea6.Key = "area2";
            chartArea6.PE = paintElement13;
            // 
            // 
            // 
            paintElement15.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            chartArea7.GridPE = paintElement15;
            chartArea7.Key = "area3";
            chartArea7.PE = paintElement16;
            // 
            // 
            // 
            paintElement18.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            chartArea8.GridPE = paintElement18;
            chartArea8.Key = "area4";
            chartArea8.PE = paintElement17;
            this.flashInfoChart.CompositeChart.ChartAreas.Add(chartArea5);
            this.flashInfoChart.CompositeChart.ChartAreas.Add(chartArea6);
            this.flashInfoChart.CompositeChart.ChartAreas.Add(chartArea7);
            this.flashInfoChart.CompositeChart.ChartAreas.Add(chartArea8);
            this.flashInfoChart.Data.UseRowLabelsColumn = true;
            this.flashInfoChart.Effects.Effects.Add(gradientEffect2);
            this.flashInfoChart.Legend.Visible = true;
            this.flashInfoChart.Name = "flashInfoChart";
            this.flashInfoChart.TitleBottom.Visible = false;
            this.flashInfoChart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.flashInfoChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.flashInfoChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            view3DAppearance2.XRotation = 220F;
            this.flashInfoChart.Transform3D = view3DAppearance2;
            // 
            // ultraLabel9
            // 
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Tag = "";
            // 
            // ultraLabel8
            // 
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Tag = "";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Tag = "";
            // 
            // appSystemValue
            // 
            resources.ApplyResources(appearance4, "appearance4");
            this.appSystemValue.Appearance = appearance4;
            resources.ApplyResources(this.appSystemValue, "appSystemValue");
            this.appSystemValue.Name = "appSystemValue";
            this.appSystemValue.Tag = "";
            // 
            // appFpgaValue
            // 
            resources.ApplyResources(appearance5, "appearance5");
            this.appFpgaValue.Appearance = appearance5;
            resources.ApplyResources(this.appFpgaValue, "appFpgaValue");
            this.appFpgaValue.Name = "appFpgaValue";
            this.appFpgaValue.Tag = "";
            // 
            // appDataValue
            // 
            resources.ApplyResources(appearance6, "appearance6");
            this.appDataValue.Appearance = appearance6;
            resources.ApplyResources(this.appDataValue, "appDataValue");
            this.appDataValue.Name = "appDataValue";
            this.appDataValue.Tag = "";
            // 
            // appSizeValue
            // 
            resources.ApplyResources(appearance7, "appearance7");
            this.appSizeValue.Appearance = appearance7;
            resources.ApplyResources(this.appSizeValue, "appSizeValue");
            this.appSizeValue.Name = "appSizeValue";
            this.appSizeValue.Tag = "";
            // 
            // DiscUsedSize
            // 
            resources.ApplyResources(this.DiscUsedSize, "DiscUsedSize");
            this.DiscUsedSize.Name = "DiscUsedSize";
            this.DiscUsedSize.Tag = "";
            // 
            // DiscFreeSize
            // 
            resources.ApplyResources(this.DiscFreeSize, "DiscFreeSize");
            this.DiscFreeSize.Name = "DiscFreeSize";
            this.DiscFreeSize.Tag = "";
            // 
            // DiscTotalSize
            // 
            resources.ApplyResources(this.DiscTotalSize, "DiscTotalSize");
            this.DiscTotalSize.Name = "DiscTotalSize";
            this.DiscTotalSize.Tag = "";
            // 
            // discFreeValue
            // 
            resources.ApplyResources(appearance8, "appearance8");
            this.discFreeValue.Appearance = appearance8;
            resources.ApplyResources(this.discFreeValue, "discFreeValue");
            this.discFreeValue.Name = "discFreeValue";
            this.discFreeValue.Tag = "";
            // 
            // discUsedValue
            // 
            resources.ApplyResources(appearance9, "appearance9");
            this.discUsedValue.Appearance = appearance9;
            resources.ApplyResources(this.discUsedValue, "discUsedValue");
            this.discUsedValue.Name = "discUsedValue";
            this.discUsedValue.Tag = "";
            // 
            // discTotalValue
            // 
            resources.ApplyResources(appearance10, "appearance10");
            this.discTotalValue.Appearance = appearance10;
            resources.ApplyResources(this.discTotalValue, "discTotalValue");
            this.discTotalValue.Name = "discTotalValue";
            this.discTotalValue.Tag = "";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Tag = "";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Tag = "";
            // 
            // AppSystemSize
            // 
            resources.ApplyResources(this.AppSystemSize, "AppSystemSize");
            this.AppSystemSize.Name = "AppSystemSize";
            this.AppSystemSize.Tag = "";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Tag = "";
            // 
            // AppFpgaSize
            // 
            resources.ApplyResources(this.AppFpgaSize, "AppFpgaSize");
            this.AppFpgaSize.Name = "AppFpgaSize";
            this.AppFpgaSize.Tag = "";
            // 
            // ApplicationSize
            // 
            resources.ApplyResources(this.ApplicationSize, "ApplicationSize");
            this.ApplicationSize.Name = "ApplicationSize";
            this.ApplicationSize.Tag = "";
            // 
            // AppDataSize
            // 
            resources.ApplyResources(this.AppDataSize, "AppDataSize");
            this.AppDataSize.Name = "AppDataSize";
            this.AppDataSize.Tag = "";
            // 
            // ResourceInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ResourceInfoControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memInfoGroupBox)).EndInit();
            this.memInfoGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memInfoChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.discInfoGroupBox)).EndInit();
            this.discInfoGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flashInfoChart)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
