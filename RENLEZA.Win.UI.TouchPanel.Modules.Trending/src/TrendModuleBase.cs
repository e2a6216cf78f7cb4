/*
 * Hosts a tabbed trend chart with a legend and two toolbars, and keeps one TrendConfiguration per
 * tab in a per-device collection held in RuntimeCache, so each device's tabs and selected tab
 * survive reloads. InitControl runs InitTrending once, and later reloads go through ReloadModule.
 * Each pass picks the cached configuration for the selected tab, creates the chart on first use,
 * sets its time range, resizes the tab strip and pushes data and UI state to the chart, legend and
 * toolbars. Toolbar clicks and value changes write into the current Configuration and then
 * re-apply it. Loading from disk fills successive tab slots with new configurations before one
 * final InitTrending, and device, tab and visibility changes all end in a reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DRAVEVIO.CT.Trending.ServicesCommon;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Valtatra;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Win.UI.Plugins.Editors;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    public partial class TrendModuleBase : ModuleControlBase
    {
        /// <summary>
        /// Tool keys in trendToolbarManager; they must match the keys given to the tools in
        /// InitializeComponent, because the toolbar handlers switch on them.
        /// </summary>
        private const string LegendKey = "Legend";
        private const string ChartModeKey = "ChartMode";
        private const string GroupConfigurationKey = "GroupConfiguration";
        private const string ShowHideMarkersKey = "ShowHideMarkers";
        private const string TimeMeasureKey = "TimeMeasure";
        private const string ZoomOutKey = "ZoomOut";
        private const string ZoomInKey = "ZoomIn";
        private const string SourceKey = "Source";
        private const string LogInfoKey = "LogInfo";

        /// <summary>
        /// Passed on to the chart and to the save helpers; it stays null when only the
        /// parameterless constructor runs.
        /// </summary>
        private readonly IEditorProvider _editorProvider;
        /// <summary>
        /// The selected tab's configuration, which is also an entry of the cached collection, so
        /// changes made to it stay in the cache until the slot is replaced or cleared.
        /// </summary>
        private TrendConfiguration _configuration;
        /// <summary>
        /// Makes InitControl run its setup only once per instance.
        /// </summary>
        private bool _trendingInitialized;
        private readonly ILogInfoControlProvider _logInfoControlProvider;

        protected ILogInfoControlProvider LogInfoControlProvider
        {
            get { return _logInfoControlProvider; }
        }

        private ScrollableTrendingChart _chart;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        protected int SelectedTabIndex
        {
            get
            {
                // Falls back to 0 when no tab is active, so callers always get a slot index.
                if (trendingSlots.ActiveTab != null)
                {
                    return trendingSlots.ActiveTab.Index;
                }
                return 0;
            }
        }

        protected IDeviceManager DeviceManager { get; set; }

        protected UltraToolbar TimeMeasureToolbar
        {
            get
            {
                return trendToolbarManager.Toolbars["UltraToolbarTimeMeasure"];
            }
        }

        protected UltraToolbar TrendToolbar
        {
            get
            {
                return trendToolbarManager.Toolbars["UltraToolbarTrend"];
            }
        }

        protected ScrollableTrendingChart Chart
        {
            get { return _chart; }
            // Moves the RangeChanged subscription from the old chart to the new one, so only the
            // current chart drives the Zoom Out button; null is rejected because the handler is
            // attached right away.
            private set
            {
                if (value == null) throw new ArgumentNullException("value");
                if (_chart != null)
                {
                    _chart.ChartWrapper.XAxis.Range.Changed -= RangeChanged;
                }
                _chart = value;
                _chart.ChartWrapper.XAxis.Range.Changed += RangeChanged;
            }
        }

        protected ToolBase ZoomOutButton
        {
            get { return trendToolbarManager.Tools[ZoomOutKey]; }
        }

        /// <summary>
        /// IsInitializing is set before the designer controls are built, so handlers fired during
        /// InitializeComponent (splitter resize, splitter move, tab change, visibility) return
        /// early; it stays true until the first InitTrending finishes.
        /// </summary>
        protected TrendModuleBase()
            : base()
        {
            IsInitializing = true;
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the legend exists before the formatter
        /// is assigned to it.
        /// </summary>
        protected TrendModuleBase(IEditorProvider editorProvider, ILogInfoControlProvider logInfoControl, IDataPointFormatter dataPointFormatter, IHistoryProvider<string> historyProvider = null)
            : this()
        {
            if (editorProvider == null) throw new ArgumentNullException("editorProvider");
            if (logInfoControl == null) throw new ArgumentNullException("logInfoControl");

            _editorProvider = editorProvider;
            _logInfoControlProvider = logInfoControl;

            legend.DataPointFormatter = dataPointFormatter;
        }

        /// <summary>
        /// Dispatches toolbar clicks by tool key. For Zoom In and Zoom Out, the bool the chart
        /// returns becomes the clicked button's Enabled state, and the opposite button is always
        /// re-enabled, since a step in one direction can be undone. SaveSettings, LoadSettings and
        /// ClearSettings come from the settings popup menu.
        /// </summary>
        private void TrendToolbarManagerToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case GroupConfigurationKey:
                    ConfigureGroups();
                    break;
                case ShowHideMarkersKey:
                    ShowHideMarkers(e.Tool);
                    break;
                case ZoomInKey:
                    trendToolbarManager.Tools[ZoomInKey].SharedProps.Enabled = Chart.ZoomIn(ZoomMode.Centered);
                    ZoomOutButton.SharedProps.Enabled = true;
                    break;
                case "SaveSettings":
                    SaveSetting();
                    break;
                case "ClearSettings":
                    ReloadBaseConfiguration();
                    break;
                case "LoadSettings":
                    ApplyConfigurationFromDisk();
                    break;
                case ZoomOutKey:
                    ZoomOutButton.SharedProps.Enabled = Chart.ZoomOut();
                    trendToolbarManager.Tools[ZoomInKey].SharedProps.Enabled = true;
                    break;
                case TimeMeasureKey:
                    // TimeMeasure is a StateButtonTool, and its Checked state decides the cursor
                    // mode.
                    ToggleCursorMode(e.Tool as StateButtonTool);
                    break;
                case LogInfoKey:
                    ShowLogInfo();
                    break;
            }
        }

        /// <summary>
        /// True from construction until the first InitTrending ends, and again during each later
        /// InitTrending; handlers that react to layout, tab or visibility changes check it so they
        /// do not re-enter the setup.
        /// </summary>
        protected bool IsInitializing { get; private set; }

        public UltraTabStripControl TrendingTabs
        {
            get
            {
                return trendingSlots;
            }
        }

        [Browsable(false)]
        protected LogGroup Logs
        {
            // Configuration must be set before this and the two accessors below are used; each one
            // reads through Configuration.LogInfo.
            get
            {
                return Configuration.LogInfo.Data;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ILogGroupInfo LogInfo
        {
            get
            {
                return Configuration.LogInfo;
            }
        }

        [Browsable(false)]
        private VirtualLogGroupCollection VirtualGroups
        {
            get
            {
                return Configuration.LogInfo.VirtualGroups;
            }
        }

        protected TrendConfiguration Configuration
        {
            get { return _configuration; }
            // The hook runs only when the reference actually changes, so re-assigning the same
            // instance, as every reload of the same tab does, raises nothing.
            private set
            {
                var oldConfiguration = _configuration;
                _configuration = value;
                if (oldConfiguration == _configuration) return;

                OnConfigurationChanged(oldConfiguration, value);
            }
        }

        /// <summary>
        /// Called after the field is updated; either argument can be null, on the first load or
        /// after the slots are cleared.
        /// </summary>
        protected virtual void OnConfigurationChanged(TrendConfiguration oldConfiguration, TrendConfiguration newConfiguration)
        {
        }

        /// <summary>
        /// Only ever turns Zoom Out on; while the button is enabled the handler returns at once,
        /// and the button is turned off by ZoomOut's return value.
        /// </summary>
        private void RangeChanged(object sender, RangeChangedEventArgs<DateTime> e)
        {
            if (ZoomOutButton.SharedProps.Enabled) return;

            // Zoom Out button is disabled only if currently displayed range reaches the maximum  
            // possible amount (this is the amount of data we received after trending selection - 
            // not the whole amount of data in the *.zip package)
            var chartLength = Chart.ChartWrapper.XAxis.Range.LengthInMilliseconds();
            var min = Logs.GetFirstTimestamp();
            var max = Logs.GetLastTimestamp();
            var logRange = max.Subtract(min).TotalMilliseconds;
            // Enabled only while the visible length is below both the chart's MaximumRange minus 1
            // ms and the span between the first and last log timestamps. Example: a 60 000 ms log
            // shown over 30 000 ms with MaximumRange 120 000 gives 30 000 < 119 999 and 30 000 <
            // 60 000, so Zoom Out turns on; with all 60 000 ms visible the second test fails and
            // it stays off.
            ZoomOutButton.SharedProps.Enabled = chartLength < Chart.Configuration.MaximumRange - 1 && chartLength < logRange;
        }

        /// <summary>
        /// Guarded so the base setup and InitTrending run once even if the host calls InitControl
        /// again.
        /// </summary>
        protected override void InitControl()
        {
            if (_trendingInitialized) return;

            base.InitControl();

            InitTrending();
            _trendingInitialized = true;
        }

        /// <summary>
        /// Builds or rebuilds the screen for the current tab. IsInitializing is held true for the
        /// whole run and cleared in finally, so an exception does not leave the resize and tab
        /// handlers muted.
        /// </summary>
        protected void InitTrending()
        {
            try
            {
                IsInitializing = true;

                InitChartControl();
                InitTrendingInternal();
            }
            finally
            {
                IsInitializing = false;
            }
        }

        protected virtual void PrepareChart()
        {
        }

        /// <summary>
        /// The order matters. The configuration is loaded before PrepareChart and before the chart
        /// receives it. The time range is set before the tabs are adjusted; selecting a tab there
        /// returns early in OnTrendingTabChanged because IsInitializing is true. Data is pushed
        /// before the UI settings, because the cursor labels read Chart.IsEmpty.
        /// </summary>
        protected virtual void InitTrendingInternal()
        {
            LoadCachedConfigurationForCurrentTab();

            if (Configuration == null)
            {
                // nie ma danych do wyœwietlenia
                return;
            }

            PrepareChart();

            Chart.Configuration.TrendingConfiguration = Configuration;

            InitTimeRanges();

            AddRemoveTabs();

            RefreshChartAndLegendData();

            ApplyChartUiConfiguration();

            ShowTrendInfo();
        }

        /// <summary>
        /// Makes the tab count one more than the highest configuration Index in the cached
        /// collection, adding tabs named "Log n" or removing trailing ones, then selects the cached
        /// tab. Example: indexes 0 and 2 give maxIndex 3, so a strip with one tab grows to Log 1,
        /// Log 2 and Log 3. The collection is not empty here because
        /// LoadCachedConfigurationForCurrentTab adds an entry first; LINQ Max throws on an empty
        /// sequence.
        /// </summary>
        private void AddRemoveTabs()
        {
            int maxIndex = GetModuleConfigurations().Select(c => c.Index).Max() + 1;
            if (maxIndex > trendingSlots.Tabs.Count)
            {
                for (int i = trendingSlots.Tabs.Count; i < maxIndex; i++)
                {
                    string header = String.Format("Log {0}", i + 1);
                    trendingSlots.Tabs.Add(header, header);
                }
            }
            else if (maxIndex < trendingSlots.Tabs.Count)
            {
                // Removes from the end backwards, so the indexes still to be removed stay valid.
                for (int i = trendingSlots.Tabs.Count - 1; i >= maxIndex; i--)
                {
                    trendingSlots.Tabs.RemoveAt(i);
                }
            }

            // Selection is skipped when the cached index lies beyond the remaining tabs.
            int cachedTabIndex = GetCachedTabIndex();
            if (cachedTabIndex < trendingSlots.Tabs.Count)
            {
                trendingSlots.Tabs[cachedTabIndex].Selected = true;
            }
        }

        /// <summary>
        /// Virtual so a derived module can choose another initial window; the base shows the first
        /// and last visible timestamps stored in the configuration.
        /// </summary>
        protected virtual void InitTimeRanges()
        {
            Chart.SetTimeRange(Configuration.FirstVisibleTimestamp, Configuration.LastVisibleTimestamp, false);
        }

        protected virtual ScrollableTrendingChart CreateChartControl()
        {
            return new ScrollableTrendingChart(_editorProvider);
        }

        /// <summary>
        /// Creates the chart through CreateChartControl when none exists yet, which also hooks
        /// RangeChanged through the Chart setter. It then docks the chart in chartPanel and
        /// attaches the cursor, visible-range and chart-mode handlers.
        /// </summary>
        protected virtual void InitChartControl()
        {
            if (Chart == null)
            {
                Chart = CreateChartControl();
            }

            chartPanel.Controls.Add(Chart);
            Chart.Dock = DockStyle.Fill;

            Chart.ChartWrapper.XAxis.Cursor.SelectedRange.Changed -= OnChartCursorRangeChanged;
            Chart.ChartWrapper.XAxis.Cursor.SelectedRange.Changed += OnChartCursorRangeChanged;
            Chart.Configuration.VisibleRangeChanged -= OnVisibleChartRangeChanged;
            Chart.Configuration.VisibleRangeChanged += OnVisibleChartRangeChanged;
            Chart.ChartModeChanged -= ChartChartModeChanged;
            Chart.ChartModeChanged += ChartChartModeChanged;
        }

        private void ChartChartModeChanged(object sender, EventArgs e)
        {
            ReflectChartMode();
        }

        /// <summary>
        /// Builds a fresh slot configuration for the device in the Initialization state, with an
        /// empty LogGroup. With formatSettings it is built from those saved settings; without them
        /// the legend defaults to horizontal, which RefreshLegend shows above the chart.
        /// </summary>
        protected virtual TrendConfiguration CreateTrendConfigurationInstance(IDeviceInformation deviceInfo, int tabIndex, XElement formatSettings)
        {
            var trendConfiguration = formatSettings == null ? new TrendConfiguration(deviceInfo.DeviceId, tabIndex) : new TrendConfiguration(deviceInfo.DeviceId, tabIndex, formatSettings);
            trendConfiguration.LogInfo = new LogGroupInfo(new LogGroup(), deviceInfo);
            trendConfiguration.TrendState = TrendState.Initializing;
            if (formatSettings == null)
            {
                trendConfiguration.LegendConfiguration.Orientation = Orientation.Horizontal;
            }
            return trendConfiguration;
        }

        /// <summary>
        /// Saves the chart cursor position and the current legend splitter size into the outgoing
        /// configuration before the chart is cleared, so a later reload of the same slot restores
        /// them. It is the first step of every reload and of every slot replacement.
        /// </summary>
        protected internal virtual void CleanUpConfiguration()
        {
            if (Configuration != null)
            {
                Configuration.CursorPosition = Chart.CursorPosition;
                StoreLegendSize();
            }

            if (Chart != null)
            {
                Chart.ClearChart(); //zabezpieczenie na wypadek gdyby ktoœ z zewn¹trz zni³ Configuration wczeœniej
            }
        }

        protected internal virtual void DisposeConfiguration()
        {
        }

        /// <summary>
        /// Copies the splitter distance into the legend size on the axis the orientation controls
        /// (width for a vertical legend, height for a horizontal one) and keeps the other
        /// dimension. Size is a struct, so the local copy is changed and then written back.
        /// </summary>
        private void StoreLegendSize()
        {
            XLegendSettings settings = Configuration.LegendConfiguration;
            Size size = settings.Size;
            if (settings.Orientation == Orientation.Vertical)
            {
                size.Width = splitContainer1.SplitterDistance;
            }
            else
            {
                size.Height = splitContainer1.SplitterDistance;
            }
            settings.Size = size;
        }

        private void ShowHideMarkers(ToolBase tool)
        {
            var tbtn = (StateButtonTool)tool;
            var newMode = tbtn.Checked;  // !tbtn.Checked, when ToolClick event    
            // Applies the toggle to the chart and to the configuration, then re-applies all UI
            // settings so every tool agrees with the configuration.
            Chart.ShowMarkers = newMode;
            Configuration.ShowMarkers = newMode;
            ApplyChartUiConfiguration();
        }

        private bool IsRangeSelectionMode
        {
            get { return Configuration.CursorMode == CursorMode.Range; }
        }

        /// <summary>
        /// A cursor selection means the view can be zoomed out again. The legend follows the cursor
        /// only outside realtime; in realtime the legend timer supplies the timestamp.
        /// </summary>
        private void OnChartCursorRangeChanged(object sender, RangeChangedEventArgs<DateTime> e)
        {
            ZoomOutButton.SharedProps.Enabled = true;
            if (Configuration.TrendState != TrendState.Recording)
            {
                legend.SetValueTimestamps(e.CurrentStart, e.CurrentEnd);
            }
            UpdateCursorModeLabels();
        }

        private void OnLegendResized(object sender, SplitterEventArgs e)
        {
            // Skipped during setup, when RefreshLegend itself moves the splitter.
            if (IsInitializing) return;

            StoreLegendSize();
        }

        protected virtual void OnVisibleChartRangeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// These wrappers hand TrendingUtil this control, the current configuration and the chart,
        /// so they always act on the selected tab.
        /// </summary>
        protected void SaveLogs(string defaultFolder, string fileName)
        {
            TrendingUtil.SaveLogs(this, defaultFolder, fileName, Configuration, Chart, _editorProvider);
        }

        protected DirectoryInfo ExportLogs(string defaultFolder, string fileName, DataFileType? outputFormat)
        {
            return TrendingUtil.ExportLogs(this, defaultFolder, fileName, Configuration, Chart, outputFormat);
        }

        protected void ExportLogsImage(string defaultFolder, string fileName)
        {
            TrendingUtil.ExportLogsImage(this, defaultFolder, fileName, Chart);
        }

        /// <summary>
        /// Virtual so a derived module can change how its cache entries are separated.
        /// </summary>
        protected internal virtual string GetSelectedTabCacheId(string deviceId)
        {
            return GetCachedId("SelectedTab", deviceId);
        }

        protected internal virtual string GetTrendConfigurationCacheId(string deviceId)
        {
            return GetCachedId("TrendConfiguration", deviceId);
        }

        private string GetCachedId(string what, string deviceId)
        {
            // Keys combine the runtime type's full name, a purpose tag and the device id, so each
            // derived module and each device get separate entries.
            return RuntimeCache.CreateID(this.GetType().FullName, what, deviceId);
        }

        protected virtual void ShowTrendInfo()
        {
        }

        protected void SetTrendInfoText(string logName)
        {
            // The @ in front of logName is only a verbatim identifier and does not change the
            // value.
            GetTextBox(TrendToolbar, SourceKey).Text = @logName;
        }

        /// <summary>
        /// Always gives LogInfo to the legend first so it matches the slot, then clears the chart
        /// instead of loading it when there are no log entries.
        /// </summary>
        protected void RefreshChartAndLegendData()
        {
            legend.LogInfo = LogInfo;
            if (LogInfo.LogEntries.Count == 0)
            {
                Chart.ClearChart();
                return;
            }

            Chart.SetLogs(LogInfo);
        }

        /// <summary>
        /// Pushes the whole configuration into the UI: markers, cursor mode and saved cursor range,
        /// chart mode, legend layout, and the enabled state of the tools that need data.
        /// </summary>
        protected void ApplyChartUiConfiguration()
        {
            Chart.ShowMarkers = Configuration.ShowMarkers;
            var showHideMarkersBtn = (StateButtonTool)TrendToolbar.Tools[ShowHideMarkersKey];
            showHideMarkersBtn.Checked = Configuration.ShowMarkers;

            var newMode = IsRangeSelectionMode;
            var timeMeasureBtn = (StateButtonTool)TimeMeasureToolbar.Tools[TimeMeasureKey];
            var xAxisCursor = Chart.ChartWrapper.XAxis.Cursor;
            xAxisCursor.IsSelectingEnabled = newMode;
            // A CursorRange whose End is DateTime.MinValue means no saved cursor; the cursor is
            // then hidden and reset to an inverted MaxValue..MinValue range.
            if (Configuration.CursorRange.End != DateTime.MinValue)
            {
                xAxisCursor.SelectedRange.Update(Configuration.CursorRange);
                xAxisCursor.IsVisible = true;
            }
            else
            {
                xAxisCursor.SelectedRange.Update(DateTime.MaxValue, DateTime.MinValue);
                xAxisCursor.IsVisible = false;
            }
            timeMeasureBtn.Checked = newMode;
            // Runs after the cursor's selecting flag and visibility are set above, because it
            // reads both.
            UpdateCursorModeLabels();

            Chart.ChartMode = Configuration.ChartMode;
            ReflectChartMode();

            RefreshLegend();

            // Log info, group configuration and source need data, so they are disabled when the
            // log group is null or empty.
            var noData = LogInfo.Data == null || LogInfo.Data.Count == 0;
            trendToolbarManager.Tools[LogInfoKey].SharedProps.Enabled = !noData;
            trendToolbarManager.Tools[GroupConfigurationKey].SharedProps.Enabled = !noData;
            trendToolbarManager.Tools[SourceKey].SharedProps.Enabled = !noData;
        }

        /// <summary>
        /// Writes the ChartMode combo text from the configuration with ToolValueChanged detached,
        /// so setting the text does not loop back into SwitchChartMode. Groups shows the groups
        /// label and Splitted the split label, which matches SwitchChartMode, where UserGroups
        /// selects Groups and SplitMode selects Splitted.
        /// </summary>
        protected virtual void ReflectChartMode()
        {
            var chartModeTool = GetTextBox(TrendToolbar, ChartModeKey);

            trendToolbarManager.ToolValueChanged -= TrendToolbarManagerToolValueChanged;
            switch (Configuration.ChartMode)
            {
                case ChartMode.Merged:
                    chartModeTool.Text = Resources.ChartModeMerged;
                    break;
                case ChartMode.Splitted:
                    chartModeTool.Text = Resources.ChartModeSplit;
                    break;
                case ChartMode.Groups:
                    chartModeTool.Text = Resources.ChartModeGroups;
                    break;
            }
            trendToolbarManager.ToolValueChanged += TrendToolbarManagerToolValueChanged;
        }

        /// <summary>
        /// Applies legend visibility, orientation and size from the configuration to the split
        /// container and to the Legend combo text. A 0x0 size means no stored size; it is replaced
        /// by the legend's optimized size, which is also written back to the settings.
        /// </summary>
        private void RefreshLegend()
        {
            XLegendSettings settings = Configuration.LegendConfiguration;
            legend.TrendConfiguration = Configuration;
            splitContainer1.Panel1Collapsed = !settings.IsEnabled;
            splitContainer1.Orientation = settings.Orientation;

            var size = settings.Size;
            if(size.Height == 0 && size.Width == 0)
            {
                size = settings.Size = legend.GetOptimizedLegendSize();
            }

            // resizing legend can result in exceptions
            if (settings.Orientation == Orientation.Horizontal)
            {
                // The minimum panel size is set before the splitter distance: the legend's minimum
                // height for a top legend, its minimum width for a left one.
                splitContainer1.Panel1MinSize = legend.MinLegendHeight;
                splitContainer1.SplitterDistance = size.Height;
            }
            else
            {
                splitContainer1.Panel1MinSize = legend.MinLegendWidth;
                splitContainer1.SplitterDistance = size.Width;
            }

            var legendModeTool = GetTextBox(TrendToolbar, LegendKey);
            if (settings.IsEnabled)
            {
                legendModeTool.Text = settings.Orientation == Orientation.Horizontal ? Resources.LegendTop : Resources.LegendLeft;
            }
            else
            {
                legendModeTool.Text = Resources.LegendHide;
            }
        }

        private static TextBoxTool GetTextBox(UltraToolbar toolbar, string key)
        {
            // Returns the tool under key cast to TextBoxTool so that its Text can be set.
            return (TextBoxTool)toolbar.Tools[key];
        }

        private void SplitContainer1Resize(object sender, EventArgs e)
        {
            // Skips the legend re-layout during setup, before the control sits on a form, while
            // that form is minimized, and when no configuration exists.
            if (IsInitializing || ParentForm == null || ParentForm.WindowState == FormWindowState.Minimized) return;
            if (Configuration == null) return;
            RefreshLegend();
        }

        /// <summary>
        /// Resets the legend size to the optimized size and picks the orientation from the log
        /// count: up to 6 entries in Logs go on top, more go on the left. Example: 4 logs give
        /// horizontal and 7 give vertical. Only the settings change; RefreshLegend has to run to
        /// show them.
        /// </summary>
        public void OptimizeLegend()
        {
            if (Configuration == null) return;
            XLegendSettings settings = Configuration.LegendConfiguration;
            settings.Size = legend.GetOptimizedLegendSize();
            settings.Orientation = (Logs == null || Logs.Count <= 6) ? Orientation.Horizontal : Orientation.Vertical;
        }

        /// <summary>
        /// Ignored during setup and when the previous or new tab is missing. Otherwise it stores
        /// the new index for the current device, so DeviceManager must be set, and reloads, which
        /// swaps in that tab's configuration. Zoom In is then enabled while the visible range is
        /// above MinimumRange, and Zoom Out while it is below MaximumRange.
        /// </summary>
        protected virtual void OnTrendingTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (IsInitializing || e.PreviousSelectedTab == null || e.Tab == null) return;

            string deviceId = DeviceManager.DeviceId;
            string key = GetSelectedTabCacheId(deviceId);
            RuntimeCache.SetItem(key, e.Tab.Index);
            ReloadModule();

            trendToolbarManager.Tools[ZoomInKey].SharedProps.Enabled = Chart.Configuration.VisibleRange > Chart.Configuration.MinimumRange;
            ZoomOutButton.SharedProps.Enabled = Chart.Configuration.VisibleRange < Chart.Configuration.MaximumRange;
        }

        /// <summary>
        /// Does nothing without data; otherwise it opens the modal dialog on the current log
        /// group's virtual groups.
        /// </summary>
        private void ConfigureGroups()
        {
            if (LogInfo.Data == null || LogInfo.Data.Count == 0)
            {
                return;
            }

            using (var dialog = new GroupConfigurationDialog(VirtualGroups))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Checked means range measurement and unchecked means a single cursor. The configuration,
        /// the chart cursor's selecting flag and the labels change here.
        /// </summary>
        private void ToggleCursorMode(StateButtonTool btnToggleCursorMode)
        {
            var isRange = btnToggleCursorMode.Checked;

            CursorMode mode = isRange ? CursorMode.Range : CursorMode.Cursor;
            _configuration.CursorMode = mode;
            Chart.ChartWrapper.XAxis.Cursor.IsSelectingEnabled = isRange;

            UpdateCursorModeLabels();
        }

        /// <summary>
        /// Runs on the designer's 2000 ms timer, but acts only in realtime with a configuration
        /// loaded, and gives the same timestamp as both start and end.
        /// </summary>
        private void LegendValueUpdateTimerTick(object sender, EventArgs e)
        {
            if (DesignMode) return;
            if (Configuration == null) return;
            if (Configuration.TrendState != TrendState.Recording) return;

            // We use timestamp of latest acquired common point to show legend's values
            //
            var ts = Logs.GetLastCommonTimestamp();
            legend.SetValueTimestamps(ts, ts);
        }

        /// <summary>
        /// A new device becomes the DeviceManager and triggers a reload, which switches to that
        /// device's cached tabs. When the device goes away while a configuration exists,
        /// DeviceManager still holds the previous device, so its cached slots and tab index are
        /// cleared. Command availability is re-evaluated in every case.
        /// </summary>
        protected override void AfterActiveDeviceChange(object sender, DeviceChangeEventArgs e)
        {
            if (e.NewDevice != null)
            {
                DeviceManager = e.NewDevice;
                ReloadModule();
            }

            if (e.NewDevice == null && Configuration != null)
            {
                ClearsConfigurationSlots();
            }

            ValidateCommandAvailability();
        }

        protected virtual void ValidateCommandAvailability()
        {
        }

        /// <summary>
        /// Reloads on every visibility change, shown or hidden, once a device is known and no setup
        /// is running.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (DeviceManager == null || IsInitializing)
            {
                return;
            }
            ReloadModule();
        }

        /// <summary>
        /// Any StateButtonTool goes to ToggleCursorMode, and combo boxes are routed by key. For a
        /// combo, the DataValue of the selected list item is used and the displayed text is the
        /// fallback, so the values seen are the designer keys such as LegendTop or SplitMode.
        /// </summary>
        private void TrendToolbarManagerToolValueChanged(object sender, ToolEventArgs e)
        {
            var comboBox = e.Tool as ComboBoxTool;
            if (comboBox == null)
            {
                var tool = e.Tool as StateButtonTool;
                if (tool != null)
                {
                    ToggleCursorMode(tool);
                }
                return;
            }

            var text = comboBox.Text;
            ValueListItem selectedItem = comboBox.ValueList.SelectedItem as ValueListItem;
            if(selectedItem != null) text = selectedItem.DataValue as string;

            switch (e.Tool.Key)
            {
                case ChartModeKey:
                    SwitchChartMode(text);
                    break;
                case LegendKey:
                    SwitchLegendMode(text);
                    break;
            }
        }

        /// <summary>
        /// Maps the combo keys to chart modes; any other key, Merged included, gives Merged.
        /// Example: "SplitMode" gives Splitted. Only the chart's mode is set here.
        /// </summary>
        protected void SwitchChartMode(string toolKey)
        {
            var mode = ChartMode.Merged;
            switch (toolKey)
            {
                case "UserGroups":
                    mode = ChartMode.Groups;
                    break;
                case "SplitMode":
                    mode = ChartMode.Splitted;
                    break;
            }
            Chart.ChartMode = mode;
        }

        /// <summary>
        /// Stores the current splitter size first, so the size for the old orientation is kept
        /// before the orientation changes. An unknown key leaves the settings unchanged but still
        /// refreshes the legend.
        /// </summary>
        private void SwitchLegendMode(string toolKey)
        {
            XLegendSettings settings = Configuration.LegendConfiguration;
            StoreLegendSize();
            switch (toolKey)
            {
                case "LegendTop":
                    settings.IsEnabled = true;
                    settings.Orientation = Orientation.Horizontal;
                    break;
                case "LegendLeft":
                    settings.IsEnabled = true;
                    settings.Orientation = Orientation.Vertical;
                    break;
                case "HideLegend":
                    settings.IsEnabled = false;
                    break;
            }
            RefreshLegend();
        }

        protected virtual void ShowLogInfo()
        {
        }

        /// <summary>
        /// Refuses with an information box when there are no logs. The suggested name is the device
        /// name, " @ ", and the current invariant-culture time with characters not allowed in file
        /// names replaced by "-"; the save goes to the trending configuration folder.
        /// </summary>
        private void SaveSetting()
        {
            if (Logs == null || Logs.Count == 0)
            {
                Dialogs.ShowInformation(Resources.NoTrendDataAvailableForExport);
                return;
            }

            string dateTime = RENLEZA.Core.Util.DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);
            dateTime = Core.Util.FileUtil.RemoveInvalidChars(dateTime, "-");
            var device = LogInfo.DeviceInfo.DeviceName;
            string name = string.Format("{0} @ {1}", device, dateTime);

            TrendingUtil.SaveLogsDescriptorsWithDialogs(TrendConfigurationFolderPath, name, Configuration, Chart, _editorProvider);
        }

        /// <summary>
        /// The module's folder for saved trend configurations, under the Trending configuration folder.
        /// </summary>
        protected virtual string TrendConfigurationFolderName
        {
            get { return string.Empty; }
        }

        private string TrendConfigurationFolderPath
        {
            // The folder is the app environment's config files folder, then Trending, then
            // TrendConfigurationFolderName.
            get { return string.Format(@"{0}\Trending\{1}", AppEnvironment.Resolve<AppEnvironmentSettingsProvider>().GetConfigFilesFolder(), TrendConfigurationFolderName); }
        }

        /// <remarks>
        /// Obsolete only, no warnings - New Logs button can be added to base module. 
        /// Now each module has its own button
        /// </remarks>
        [Obsolete("New Logs button can be added to base module. Now each module has its own button")]
        protected void CreateNewTab()
        {
            // Appends a tab named after its 1-based position and selects it. When not
            // initializing, the selection change stores the index and reloads, and
            // LoadCachedConfigurationForCurrentTab then creates a configuration for the new slot.
            var index = TrendingTabs.Tabs.Count;
            string name = String.Format("Log {0}", index + 1);
            var ultraTab = TrendingTabs.Tabs.Insert(index, name, name);
            TrendingTabs.SelectedTab = ultraTab;
        }

        /// <summary>
        /// Returns the per-device collection from RuntimeCache, creating and caching an empty one
        /// on first use; without a DeviceManager the empty string serves as the device id. Callers
        /// change the returned collection without storing it back.
        /// </summary>
        private TrendConfigurationCollection GetModuleConfigurations()
        {
            string sourceId = string.Empty;
            if (DeviceManager != null)
            {
                sourceId = DeviceManager.DeviceId;
            }
            string cacheId = GetTrendConfigurationCacheId(sourceId);

            var list = (TrendConfigurationCollection)RuntimeCache.GetItem(cacheId);
            if (list == null)
            {
                list = new TrendConfigurationCollection();
                RuntimeCache.SetItem(cacheId, list);
            }
            return list;
        }

        /// <summary>
        /// Picks the configuration for the cached tab index. If there is none, it creates one with
        /// an empty DeviceInformationBase and adds it to the collection. Assigning through the
        /// property raises OnConfigurationChanged when the slot changes.
        /// </summary>
        protected virtual void LoadCachedConfigurationForCurrentTab()
        {
            TrendConfigurationCollection configurationList = GetModuleConfigurations();
            int tabIndex = GetCachedTabIndex();

            this.Configuration = configurationList.TryGetByKey(tabIndex);

            if (_configuration == null)
            {
                var info = new DeviceInformationBase();
                Configuration = CreateTrendConfigurationInstance(info, tabIndex, null);

                configurationList.Add(_configuration);

                var cachedLegendSize = _configuration.LegendConfiguration.Size;
                // A new configuration with a 0x0 legend size gets an optimized size and an
                // orientation; with an empty log group the count is 0, which gives horizontal.
                if (cachedLegendSize.Width == 0 && cachedLegendSize.Height == 0)
                {
                    OptimizeLegend();
                }
            }

            if (Chart != null)
            {
                // init call
                Chart.Configuration.TrendingConfiguration = _configuration;
            }
        }

        private int GetCachedTabIndex()
        {
            // Defaults to tab 0 when nothing is stored for the current device; a stored value must
            // be a boxed int.
            int tabIndex = 0;
            string key = GetCacheIdForDeviceQue();
            if (RuntimeCache.GetItem(key) != null)
            {
                tabIndex = (int)RuntimeCache.GetItem(key);
            }
            return tabIndex;
        }

        private void ClearCachedTabIndex()
        {
            // With the entry removed, the next load starts from tab 0.
            RuntimeCache.RemoveItem(GetCacheIdForDeviceQue());
        }

        private string GetCacheIdForDeviceQue()
        {
            // Key under which OnTrendingTabChanged stores the selected tab, with an empty device
            // id when no DeviceManager is set.
            var sourceId = "";
            if (DeviceManager != null)
            {
                sourceId = DeviceManager.DeviceId;
            }
            return GetSelectedTabCacheId(sourceId);
        }

        [Obsolete("Uzywane tylko w Fast")]
        protected void ClearCurrentConfigurationSlot()
        {
            // Cleanup runs while Configuration is still set because it saves the cursor and legend
            // size into it. After the selected slot is removed, InitTrending creates a fresh
            // configuration at the same index.
            DisposeCurrentConfigurationInternal();

            int selectedIndex = GetCachedTabIndex();
            var configs = GetModuleConfigurations();
            configs.Remove(selectedIndex);

            Configuration = null;
            InitTrending();
        }

        protected void ClearsConfigurationSlots()
        {
            // Removes every slot and the stored tab index for the current device, then rebuilds.
            // This leaves one new configuration at tab 0, and AddRemoveTabs trims the strip to a
            // single tab.
            DisposeCurrentConfigurationInternal();

            var configs = GetModuleConfigurations();
            configs.Clear();
            ClearCachedTabIndex();
            Configuration = null;
            InitTrending();
        }

        private void DisposeCurrentConfigurationInternal()
        {
            // Cleanup comes before disposal so the cursor and legend size are saved first.
            CleanUpConfiguration();
            DisposeConfiguration();
        }

        protected void ReloadModule()
        {
            CleanUpConfiguration();
            InitTrending();
        }

        protected void UpdateCurrentConfigurations(TrendConfiguration trendConfiguration, bool init)
        {
            // Replaces the slot with the configuration's Index: the current configuration is
            // cleaned and disposed, any entry with the same index is removed, and the new one is
            // added. With init false the caller must call InitTrending later, which lets several
            // slots be filled before one rebuild.
            if (trendConfiguration == null) throw new ArgumentNullException("trendConfiguration");

            DisposeCurrentConfigurationInternal();

            var config = GetModuleConfigurations();
            config.Remove(trendConfiguration.Index);
            config.Add(trendConfiguration);

            if (init)
            {
                InitTrending();
            }
        }

        /// <summary>
        /// Current FAST, SLOW, TREC
        /// </summary>
        /// <param name="maxTimeRange"></param>
        /// <returns></returns>
        protected bool LoadFromDiskCommon(int maxTimeRange, Func<int, bool> specificAction)
        {
            return LoadFromDiskCommon(maxTimeRange, specificAction, GetCachedTabIndex());
        }

        protected bool LoadFromDiskCommon(int maxTimeRange, Func<int, bool> specificAction, int tabIndex)
        {
            // Rejects a maxTimeRange larger than the chart's MaximumRange before anything is
            // loaded. specificAction gets the first tab index to fill and returns false to abort
            // without touching the screen; on success the module is rebuilt once.
            if (maxTimeRange > Chart.Configuration.MaximumRange) throw new ArgumentOutOfRangeException("maxTimeRange");

            if (!specificAction(tabIndex))
            {
                return false;
            }

            InitTrending();
            return true;
        }

        /// <summary>
        /// Turns one loaded log into the configuration for slot tabIndex and advances tabIndex, so
        /// consecutive calls fill consecutive tabs. Saved formatting settings, when found, supply
        /// the view; otherwise the window is derived from the data and the legend is optimized.
        /// Example: starting at 0, three logs fill slots 0, 1 and 2 and leave tabIndex at 3.
        /// </summary>
        protected void HandleSingleLogInfo(ILogGroupInfo logInfo, int maxTimeRange, ref int tabIndex)
        {
            // that's pretty dodgy, however we need to preload markers 
            // with the log
            var settings = global::DRAVEVIO.CT.Trending.ServicesCommon.TrendingUtilServices.TryLoadFormattingSettings(logInfo);

            IDeviceInformation deviceInfo = logInfo.DeviceInfo;
            TrendConfiguration trendConfiguration = CreateTrendConfigurationInstance(deviceInfo, tabIndex, settings);
            tabIndex++;

            trendConfiguration.LogInfo = logInfo;
            trendConfiguration.TrendState = TrendState.PlaybackFromDisplayRange;

            if (settings == null)
            {
                InitTimeRanges(maxTimeRange, Chart.Configuration, logInfo, trendConfiguration);
            }

            UpdateCurrentConfigurations(trendConfiguration, false);

            if (settings == null)
            {
                XLegendSettings legendSettings = trendConfiguration.LegendConfiguration;
                legendSettings.Orientation = (logInfo.Data == null || logInfo.Data.Count <= 6) ? Orientation.Horizontal : Orientation.Vertical;
            }
        }

        /// <summary>
        /// FAST
        /// </summary>
        /// <param name="rootFolder"></param>
        /// <returns></returns>
        protected bool LoadFromDisk(DirectoryInfo rootFolder, int maxTimeRange)
        {
            // Starts at the cached tab index; when TrendingUtil.LoadFromDisk reports nothing
            // loaded, false is returned and the module is left as it was.
            return LoadFromDiskCommon(maxTimeRange, tabIndex =>
                {
                    IList<LogGroupInfo> logInfos;
                    var loaded = TrendingUtil.LoadFromDisk(rootFolder, out logInfos, LogInfoControlProvider);
                    if (!loaded)
                    {
                        return false;
                    }
                    foreach (var logInfo in logInfos)
                    {
                        HandleSingleLogInfo(logInfo, maxTimeRange, ref tabIndex);
                    }
                    return true;
                });
        }

        /// <summary>
        /// TREC and SLOW (from files)
        /// </summary>
        /// <param name="logInfos"></param>
        /// <param name="maxTimeRange"></param>
        /// <param name="customHandler"></param>
        /// <returns></returns>

        [Obsolete("TREC and SLOW only")]
        protected bool LoadOfflineFiles(IList<LogGroupInfo> logInfos, int maxTimeRange, LogGroupInfoHandler customHandler)
        {
            // Always starts at slot 0 and passes each log through customHandler when one is given.
            // It never returns false, so the module is always rebuilt.
            return LoadFromDiskCommon(maxTimeRange, tabIndex =>
            {
                foreach (var logInfo in logInfos)
                {
                    LogGroupInfo info = logInfo;
                    if (customHandler != null)
                    {
                        info = customHandler(info);
                    }

                    HandleSingleLogInfo(info, maxTimeRange, ref tabIndex);
                }
                return true;
            }, 0);
        }

        protected void InitTimeRanges(int maxTimeRange, ChartConfiguration chartConfiguration, ILogGroupInfo logInfo, TrendConfiguration localConfiguration)
        {
            // A first timestamp of DateTime.MaxValue means the data has no samples. Otherwise the
            // window starts at the first sample and its length is clamped: a longer span is cut to
            // maxTimeRange, and a span shorter than MinimumRange is stretched to it. Example: 600
            // 000 ms of data with maxTimeRange 300 000 gives first..first+300 000 ms; 200 ms with
            // MinimumRange 1 000 gives first..first+1 000 ms.
            if (logInfo.Data.GetFirstTimestamp() == DateTime.MaxValue)
            {
                // marker we got nothing
                return;
            }

            var firstRt = logInfo.Data.GetFirstTimestamp();
            var lastRt = logInfo.Data.GetLastTimestamp();
            var recorderRange = (int)lastRt.Subtract(firstRt).TotalMilliseconds;
            if (recorderRange > maxTimeRange)
            {
                lastRt = firstRt.AddMilliseconds(maxTimeRange);
            }
            else if (recorderRange < chartConfiguration.MinimumRange)
            {
                lastRt = firstRt.AddMilliseconds(chartConfiguration.MinimumRange);
            }
            // The viewing options of the current configuration are copied into the new one before
            // its range is set, so a loaded log keeps the options in use.
            localConfiguration.UpdateUiSettings(_configuration, false);
            // update and store min and max for the trace
            localConfiguration.SetTimeStampsRange(firstRt, lastRt);
            localConfiguration.CursorMode = CursorMode.Cursor; // cursor by default
        }

        /// <summary>
        /// The Start box shows the cursor time in cursor mode and the start time in range mode.
        /// Stop and Range appear only in range mode, and all three are hidden while the cursor is
        /// invisible or the chart is empty, when their texts are also cleared.
        /// </summary>
        private void UpdateCursorModeLabels()
        {
            var mode = _configuration.CursorMode;
            var tool = GetTextBox(TimeMeasureToolbar, "Start");
            if (mode == CursorMode.Cursor)
            {
                tool.SharedProps.Caption = "Cursor";
                tool.SharedProps.ToolTipText = "Displays Current Cursor Time";
            }
            else
            {
                tool.SharedProps.Caption = "Start";
                tool.SharedProps.ToolTipText = "Displays Start Time";
            }
            var xAxisCursor = Chart.ChartWrapper.XAxis.Cursor;
            bool visible = xAxisCursor.IsVisible;
            bool isSelectionMode = mode == CursorMode.Range;
            tool.SharedProps.Visible = visible && !Chart.IsEmpty;

            tool = GetTextBox(TimeMeasureToolbar, "Stop");
            tool.SharedProps.Visible = visible && isSelectionMode && !Chart.IsEmpty;

            tool = GetTextBox(TimeMeasureToolbar, "Range");
            tool.SharedProps.Visible = visible && isSelectionMode && !Chart.IsEmpty;

            if (!visible)
            {
                UpdateTimeLabels(string.Empty, string.Empty, string.Empty);
                return;
            }

            var format = LocalizationUtil.GetDateFormat(TargetLocale.Invariant);
            var start = xAxisCursor.SelectedRange.Start;
            var end = xAxisCursor.SelectedRange.End;

            // Without selecting, only the cursor position is shown, with seven fractional digits.
            if (!xAxisCursor.IsSelectingEnabled)
            {
                UpdateTimeLabels(xAxisCursor.Position.ToString("HH:mm:ss.fffffff", format), string.Empty, string.Empty);
                return;
            }

            // Precision follows the selected span: under 2 s shows seven fractional digits, a day
            // or more uses the general date and time pattern G, and anything between shows
            // milliseconds. Example: a 1.5 s range uses HH:mm:ss.fffffff and a 3 h range uses
            // HH:mm:ss.fff.
            var timeSpan = end.Subtract(start);
            var timestampFormat = "HH:mm:ss.fff";
            if (timeSpan.TotalSeconds < 2)
            {
                timestampFormat = "HH:mm:ss.fffffff";
            }
            else if (timeSpan.Days > 0)
            {
                timestampFormat = "G";
            }

            UpdateTimeLabels(start.ToString(timestampFormat, format), end.ToString(timestampFormat, format), DateTimeUtil.FormatTimeSpan(timeSpan, TargetLocale.Invariant));
        }

        private void UpdateTimeLabels(string startText, string endText, string rangeText)
        {
            GetTextBox(TimeMeasureToolbar, "Start").Text = startText;
            GetTextBox(TimeMeasureToolbar, "Stop").Text = endText;
            GetTextBox(TimeMeasureToolbar, "Range").Text = rangeText;
        }

        /// <summary>
        /// Loads one saved log descriptor from the trending configuration folder into a
        /// configuration for the selected tab in the Offline state, then merges it into the current
        /// configuration through ApplyConfiguration.
        /// </summary>
        private void ApplyConfigurationFromDisk()
        {
            LogGroupInfo logInfo;
            bool loaded = TrendingUtil.LoadFromDisk(new DirectoryInfo(TrendConfigurationFolderPath), out logInfo, true, LogInfoControlProvider);
            if (!loaded)
            {
                return;
            }

            // that's pretty dirty, however we need to preload markers 
            // with the log
            var elm = TrendingUtilServices.TryLoadFormattingSettings(logInfo);

            IDeviceInformation deviceInfo = logInfo.DeviceInfo;
            int index = SelectedTabIndex;
            TrendConfiguration trendConfiguration = CreateTrendConfigurationInstance(deviceInfo, index, elm);
            trendConfiguration.LogInfo = logInfo;

            trendConfiguration.TrendState = TrendState.ShowTrend;
            ApplyConfiguration(trendConfiguration);
        }

        [Obsolete("Cache")]
        private void ReloadBaseConfiguration()
        {
            // Restores the snapshot that ApplyConfiguration cached before the first merge for this
            // slot and configuration type, and shows a warning when there is none.
            var key = TrendingConfigurationKey;
            var configuration = RuntimeCache.GetItem(key) as TrendConfiguration;
            if (configuration == null)
            {
                Dialogs.ShowWarning(Resources.CachedItemNotFound);
                return;
            }
            ApplyConfiguration(configuration);
        }

        [Obsolete("Cache")]
        private bool IsNotEmptyCache
        {
            get { return RuntimeCache.ContainsItem(TrendingConfigurationKey); }
        }

        [Obsolete("Cache, ale zale¿ny od bie¿¹cej konfiguracji")]
        private string TrendingConfigurationKey
        {
            // The key depends on the current Configuration's Index and runtime type, so each slot
            // has its own snapshot; Configuration must not be null.
            get { return String.Format("Base TrendingConfiguration @ {0} : {1}", Configuration.Index, Configuration.GetType().AssemblyQualifiedName); }
        }

        [Obsolete("Cache, ale zale¿ny od bie¿¹cej konfiguracji")]
        private void ApplyConfiguration(TrendConfiguration trendConfiguration)
        {
            // Before the first merge for this key, a clone of the current configuration is cached
            // as the base that ClearSettings returns to. The loaded settings are then merged into
            // the current configuration object instead of replacing it, and the module reloads to
            // show them.
            var key = TrendingConfigurationKey;
            var configuration = Configuration;
            if (!RuntimeCache.ContainsItem(key))
            {
                var clone = (TrendConfiguration)configuration.Clone();
                RuntimeCache.SetItem(key, clone);
            }

            configuration.UpdateUiSettings(trendConfiguration, false, true);
            configuration.UpdateConfigurationToLoadedSettings(trendConfiguration);
            ReloadModule();
        }
    }
}
