/*
 * Records long-term trend data for the active device and drives the recording life cycle:
 * Initializing, then Recording (which can toggle with Freeze), then StoppedRecording, and back to
 * Recording on restart. Toolbar clicks arrive in a single dispatcher, which calls a state-changing
 * method. Each such method first checks the current state with CheckState and then calls
 * ReflectTrendState, which syncs the update timer, scroll bar and button enablement with
 * Configuration.TrendState. At construction, the per-device configurations are read from the
 * service into RuntimeCache, and each gets a one-shot PropertyChanged handler. While recording,
 * the timer keeps the chart window pinned to the newest timestamp. Loading, saving and exporting
 * go through base-class helpers into a "Slow Trending" subfolder of the app-data or export folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Data_Points;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Monitoring;
using RENLEZA.Devices.Services.SlowTrending;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Valtatra;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Resx;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Win.UI.Modules.Trending.Util;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using Hardcodet.XItems;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using DRAVEVIO.CT.Common.UI.Settings;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    /// <summary>
    /// Component representing a module for slow trending.
    /// This module is handling a logging of the long-term monitored data into a log files.
    /// </summary>
    public sealed partial class SlowTrendingModule : TrendModuleBase
    {
        /// <summary>
        /// Used both as the configuration folder name reported to the base class and as the
        /// subfolder name created under the app-data and export folders.
        /// </summary>
        private const string SlowTrendingDataFolder = "Slow Trending";

        /// <summary>
        /// These keys must match the tool keys created in the designer, because both the click
        /// dispatcher and the enable/visible lookups index tools by them.
        /// </summary>
        private const string LoadKey = "Load";
        private const string SaveKey = "Save";
        private const string ExportKey = "Export";
        private const string ExportAsImageKey = "ExportToImage";
		private const string ConfigureDeviceKey = "ConfigureDevice";
        private const string FreezeKey = "Freeze";
        private const string RecordKey = "Record";
        private const string RestartKey = "Restart";
        private const string StopRecordingKey = "StopRecording";
        private const string ClearLogsKey = "ClearLogs";
        private const string NewLogsKey = "NewLogs";

        /// <summary>
        /// Handled by the dispatcher; the button passes the current configuration straight to the
        /// service's auto-restart save.
        /// </summary>
        private const string SaveAutoRestartKey = "AutoRestartSave";
        
        
        #region Construct / Dispose

        /// <summary>
        /// All recording commands (start, stop, restart, reconfigure, dispose, auto-restart save)
        /// are delegated to this service; the module itself only tracks UI state.
        /// </summary>
        private readonly ISlowTrendingServiceNoDevice _service;
        private readonly IUserGroupHandler _userGroupHandler;
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        /// <summary>
        /// The chart update interval and the displayed time ranges are read through this provider.
        /// The range values are in seconds and are multiplied by 1000 wherever the chart needs
        /// milliseconds.
        /// </summary>
        private readonly SlowTrendSettingsProvider _settingsProvider;

        private SlowTrendSettings TrendSettings
        {
            get { return _settingsProvider.Model; }
        }

        /// <summary>
        /// Looked up by name on every access. A toolbar with this key must therefore exist in the
        /// toolbar manager, or the indexer fails.
        /// </summary>
        private UltraToolbar SlowTrendingToolbar
        {
            get { return trendToolbarManager.Toolbars["UltraToolbarSlowTrending"]; }
        }

        /// <summary>
        /// Runs the designer initialization before the public constructor assigns any fields, so
        /// the controls exist when later steps touch them.
        /// </summary>
        private SlowTrendingModule(IEditorProvider editorProvider, ILogInfoControlProvider logInfoControl, IDataPointFormatter dataPointFormatter)
            : base(editorProvider, logInfoControl, dataPointFormatter, null)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null checks cover the four arguments stored here; the other three are passed to the base
        /// constructor unchecked.
        /// </summary>
        public SlowTrendingModule(ISlowTrendingServiceNoDevice slowTrendingServiceNoDevice,
            IUserGroupHandler userGroupHandler,
            AppEnvironmentSettingsProvider appEnvironmentSettings,
            IEditorProvider editorProvider, 
            ILogInfoControlProvider logInfoControl,
            SlowTrendSettingsProvider settingsProvider,
            IDataPointFormatter dataPointFormatter)
            : this(editorProvider, logInfoControl, dataPointFormatter)
        {
            if (slowTrendingServiceNoDevice == null) { throw new ArgumentNullException("slowTrendingServiceNoDevice"); }
            if (userGroupHandler == null) { throw new ArgumentNullException("userGroupHandler"); }
            if (appEnvironmentSettings == null) { throw new ArgumentNullException("appEnvironmentSettings"); }
            if (settingsProvider == null) { throw new ArgumentNullException("settingsProvider"); }

            _service = slowTrendingServiceNoDevice;
            _userGroupHandler = userGroupHandler;
            _appEnvironmentSettings = appEnvironmentSettings;
            _settingsProvider = settingsProvider;

            // Simulates a change from no device to the current active device. This subscribes to
            // its offline log-loaded event and runs the base device-change handling; it must come
            // after the fields are set.
            AfterActiveDeviceChange(null, new DeviceChangeEventArgs(null, AppEnvironment.ActiveDevice));

            // Fills the runtime cache before InitControl runs, so any configuration lookup during
            // initialization can find cached entries.
            LoadConfigurationsFromService();

            InitControl();
        }

        protected override void InitControl()
        {
            base.InitControl();

            // Freezing the x-axis from the chart side is routed into the same FreezeChart path the
            // toolbar button uses.
            Chart.ChartWrapper.XAxis.FrozenChanged += FrozenChanged;
        }

        private void LoadConfigurationsFromService()
        {
            var configurationsByDevice = _service.GetConfigurationsForDevices();
            AddConfigurationsToCache(configurationsByDevice);
        }

        private void AddConfigurationsToCache(IDictionary<string, TrendConfigurationCollection> configurationsByDevice)
        {
            foreach (var deviceId in configurationsByDevice.Keys)
            {
                // Each device's collection is stored under its own cache id. Calling this again
                // for the same device replaces the earlier collection.
                var cacheId = GetTrendConfigurationCacheId(deviceId);

                var configurationsForDevice = configurationsByDevice[deviceId];

                foreach (var singleConfiguration in configurationsForDevice)
                {
                    // Each configuration gets the handler once; the handler removes itself on its
                    // first call, so it reacts only to the first property change.
                    singleConfiguration.PropertyChanged += ConfigurationPropertyChanged;
                }

                RuntimeCache.SetItem(cacheId, configurationsForDevice);
            }
        }

        private void ConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Disposed items are ignored before the cast, so a late notification from a disposed
            // configuration causes no work and no unsubscribe.
            if (sender is XItem && ((XItem)sender).IsDisposed)
            { return; }

            var singleConfiguration = (TrendConfiguration)sender;
            // Unsubscribing before the thread check means the call re-posted to the UI thread
            // unsubscribes again. Removing a handler that is not attached is a no-op for events.
            singleConfiguration.PropertyChanged -= ConfigurationPropertyChanged;

            // The notification can come from a non-UI thread. The timer and chart must be touched
            // on the UI thread, so the call is re-posted with BeginInvoke.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<PropertyChangedEventArgs>(ConfigurationPropertyChanged), sender, e);
                return;
            }

            bool needEnableTimer = Configuration.TrendState == TrendState.Recording;

            updateTimer.Enabled = needEnableTimer;

            if (needEnableTimer)
            {
                // Only when recording resumes are the current logs pushed to the chart again, so
                // the timer ticks have data to scroll through.
                Chart.SetLogs(Configuration.LogInfo);
            }

            ReflectTrendState();
        }

        private void FrozenChanged(object sender, EventArgs e)
        {
            var xAxisControl = sender as IXAxis;

            // Only a transition into the frozen state is acted on. Unfreezing and states where no
            // recording runs (stopped or not yet started) are ignored, which keeps FreezeChart's
            // state check from throwing.
            if (xAxisControl == null || !xAxisControl.IsFrozen || Configuration.TrendState == TrendState.Stopped || Configuration.TrendState == TrendState.Initializing)
                return;

            FreezeChart();
        }

        #endregion Construct / Dispose

        #region Trending protected overrides

        protected override void InitTrendingInternal()
        {
            // DeviceManager must be set before the base initialization, because the base work and
            // later command validation read it.
            DeviceManager = AppEnvironment.ActiveDevice;
            
            base.InitTrendingInternal();

            ArrangeToolbars();

            // Replaces the designer's 1500 ms default with the configured update interval.
            updateTimer.Interval = TrendSettings.ChartUpdateInterval;

            ReflectTrendState();

            // Example: a minimum of 60 s becomes 60000 ms on the chart.
            Chart.Configuration.MinimumRange = TrendSettings.MinDisplayedTimeRangeInSeconds * 1000; // converting to miliseconds
            Chart.Configuration.MaximumRange = TrendSettings.MaxDisplayedTimeRangeInSeconds * 1000; // converting to miliseconds
        }

        protected override TrendConfiguration CreateTrendConfigurationInstance(IDeviceInformation deviceInfo, int tabIndex, System.Xml.Linq.XElement formatSettings)
        {
            return _service.CreateConfiguration(deviceInfo, tabIndex, formatSettings);
        }

        protected override string TrendConfigurationFolderName
        {
            get { return SlowTrendingDataFolder; }
        }

        protected override void CleanUpConfiguration()
        {
            // The timer is stopped first so no tick runs against a configuration that the base
            // class is cleaning up.
            updateTimer.Enabled = false;
            base.CleanUpConfiguration();
        }

        protected override void DisposeConfiguration()
        {
            // The service releases its part of the configuration before the base class disposes
            // its own.
            _service.DisposeConfiguration(Configuration);
            base.DisposeConfiguration();
        }

        #endregion Trending protected overrides

        #region Virtual members overrides

        protected override void ShowLogInfo()
        {
            // The dialog is disposed by the using block after it closes.
            using (var trendLogGroupInfoDialog = new TrendLogGroupInfoDialog(Configuration.LogInfo))
            {
                trendLogGroupInfoDialog.ShowDialog(this);
            }
        }

        protected override void AfterActiveDeviceChange(object sender, DeviceChangeEventArgs e)
        {
            // The handler is removed from the previous device so that only the active device's
            // offline service can push loaded log files into this chart.
            if (e.OldDevice != null)
            {
                var oldDevice = e.OldDevice.ServiceProvider.TryGetDeviceService<IOfflineSlowTrendingService>();
                if (oldDevice != null)
                {
                    oldDevice.LogFilesLoadedEvent -= ServiceLogFilesLoadedEvent;
                }
            }

            if (e.NewDevice != null)
            {
                // Devices without an offline slow-trending service are skipped; they simply never
                // raise the loaded event here.
                var newDevice = e.NewDevice.ServiceProvider.TryGetDeviceService<IOfflineSlowTrendingService>();
                if (newDevice != null)
                {
                    newDevice.LogFilesLoadedEvent += ServiceLogFilesLoadedEvent;
                }
            }
            base.AfterActiveDeviceChange(sender, e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            ValidateCommandAvailability();
        }

        protected override void ValidateCommandAvailability()
        {
            // With no device manager, all recording commands are hidden; NewLogs keeps whatever
            // visibility it last had.
            if (DeviceManager == null)
            {
                SetCommonCommandsAvailability(false);
                return;
            }

            // Offline mode is detected only by comparing the device manager id with a fixed
            // string.
            bool IsOfflineMode = DeviceManager.DeviceManagerId == "AC800-PEC-OFFLINE";
            SetCommonCommandsAvailability(!IsOfflineMode);

            //branching for special legacy cases
			SlowTrendingToolbar.Tools[NewLogsKey].SharedProps.Visible = !IsOfflineMode;
        }

        protected override void ShowTrendInfo()
        {
            var log = Configuration.LogInfo;

            // A missing log or missing log data leaves the info text unchanged.
            if (log == null || log.Data == null) { return; }

            SetTrendInfoText(log.Data.Name);
        }

        #endregion Virtual members overrides

        #region Event handlers

        /// <summary>
        /// Each tick moves the chart window so that its right edge is the newest logged timestamp.
        /// </summary>
        private void UpdateTimerTick(object sender, EventArgs e)
        {
            // The timer stops itself when the state is no longer Recording, for example after a
            // freeze that was set outside ReflectTrendState.
            if (Configuration.TrendState != TrendState.Recording)
            {
                updateTimer.Enabled = false;
                return;
            }

            if (Logs == null || Logs.HasNoData) { return; }

            try
            {
                DateTime lastDateTimeValue = Logs.GetLastTimestamp();
                int visibleRange = Chart.Configuration.VisibleRange;

                // A zero visible range means the chart has none yet, so the default is used.
                // Example: 600 s gives 600000 ms.
                if (visibleRange == 0)
                {
                    visibleRange = TrendSettings.DefaultTimeRangeInSeconds * 1000;
                }

                // Example: a last timestamp of 12:10:00 with a range of 600000 ms gives a window
                // from 12:00:00 to 12:10:00.
                DateTime minimalDateTime = lastDateTimeValue.AddMilliseconds(-1 * visibleRange);

                Chart.SetTimeRange(minimalDateTime, lastDateTimeValue, true);

                // Zoom out stays enabled while the window is at least 2 ms below the maximum.
                // Example: with a maximum of 3600 s, it is enabled up to a range of 3599998 ms.
                ZoomOutButton.SharedProps.Enabled = visibleRange < (TrendSettings.MaxDisplayedTimeRangeInSeconds * 1000) - 1;
            }
            catch
            {
                //just stop tracking on error in online mode
                StopRecordingWithoutAsking();
                // Recording is stopped without a prompt so the timer does not keep failing. The
                // exception is still rethrown to the caller.
                throw;
            }
        }

        private void TrendToolbarManagerToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys without a case, such as the Valtatra export tools in the designer, fall to
            // default and do nothing.
            switch (e.Tool.Key)
            {
                //common
                case LoadKey:
                    LoadLogs();
                    break;
                case SaveKey:
                    SaveLogs();
                    break;
                case ExportKey:
                    ExportLogsAsSingleCsv();
                    break;
                case ExportAsImageKey:
                    ExportLogsAsImage();
                    break;
                case ConfigureDeviceKey:
                    ConfigureDataPoints();
                    break;

                //slow
                case FreezeKey:
                    FreezeUnfreeze(e.Tool);
                    break;
                case RecordKey:
                    StartRecording();
                    break;
                case RestartKey:
                    RestartRecording();
                    break;
                case StopRecordingKey:
                    StopRecording();
                    break;
                case ClearLogsKey:
                    // Clearing the slots is done entirely by the base class; no state check is
                    // made here.
                    base.ClearsConfigurationSlots();
                    break;
                case NewLogsKey:
                    CreateNewTab();
                    break;
                case SaveAutoRestartKey:
                    _service.SaveAutorestartConfiguration(Configuration);
                    break;

                default:
                    break;
            }
        }

        #endregion Event handlers

        #region Trending internals

        private void CheckState(IEnumerable<TrendState> correctStates)
        {
            // The state is accepted when it is one of the listed states; otherwise an
            // InvalidOperationException naming the current state is thrown.
            if (correctStates.Contains(Configuration.TrendState)) { return; }

            if (correctStates.Contains(TrendState.Freeze)) { return; }

            throw new InvalidOperationException(string.Format("Invalid state: {0}", Configuration.TrendState));
        }

        private void CheckState(TrendState correctState)
        {
            // Convenience overload that wraps the single state in an array.
            CheckState(new[] { correctState });
        }

        private void ReflectTrendState()
        {
            TrendState trendState = Configuration.TrendState;

            // The timer runs only in Recording; Freeze, stopped and initializing states all stop
            // it.
            updateTimer.Enabled = (trendState == TrendState.Recording);

            // Set properties depending on trend state
            Chart.ShowScrollBar = trendState != TrendState.Recording;

            StateButtonTool freezeButton = (StateButtonTool)trendToolbarManager.Tools[FreezeKey];
            freezeButton.SharedProps.Enabled = Configuration.IsRecording;
            // The button's checked look follows the state, so a freeze started from the chart axis
            // also shows as pressed.
            freezeButton.Checked = (trendState == TrendState.Freeze);

            // Summary of button states: Stop is enabled in Recording or Freeze, Restart only in
            // StoppedRecording, and Record only in Initializing.
            SetButtonEnabled(StopRecordingKey, (trendState == TrendState.Recording || trendState == TrendState.Freeze));
            SetButtonEnabled(RestartKey, (trendState == TrendState.Stopped));
            SetButtonEnabled(RecordKey, (trendState == TrendState.Initializing));
        }

        private void ConfigureDataPoints()
        {
            IDeviceManager device = DeviceManager;

            if (device == null) { return; }

            // Configuration needs a live connection, so a disconnected device only produces a
            // warning.
            if (!device.IsConnected)
            {
                Dialogs.ShowWarning(Resources.Warning_NoConnectedDevices);
                return;
            }

            List<MonitoredItem> items = new List<MonitoredItem>();

            //Consider it as reconfiguration
            if (device.DeviceId.Equals(Configuration.DeviceId))
            {
                // When the tab already belongs to this device, the points it logs, with their log
                // indices, are passed to the browser as the current selection.
                items.AddRange(LogInfo.Data.Select(log => new MonitoredItem(log.LoggedDataPoint.DataPointId, log.LogIndex)));
            }

            ConfigureItems(Configuration, items, device);
            // Called even after a cancelled dialog; it only re-syncs the UI with the current
            // state.
            ReflectTrendState();
        }

        private void ConfigureItems(TrendConfiguration configuration, List<MonitoredItem> items, IDeviceManager device)
        {
            IDataPointGroup rootGroup = device.DataProvider.GetVirtualRootGroup();

            IDataPointGroup userGroup = _userGroupHandler.TryGetUserGroup(device.DataProvider);

            IEnumerable<CTDataType> serviceSupportedTypes = _service.GetSupportedTypes();
            IEnumerable<CTDataType> chartSupportedTypes = Chart.GetSupportedTypes();

            // Only data types that both the service can record and the chart can draw are offered.
            // Example: if the service supports {A, B} and the chart supports {B, C}, only B is
            // listed.
            var supportedTypes = serviceSupportedTypes.Intersect(chartSupportedTypes);

            Func<IDataPointDescriptor, bool> predicate =
                dataPointDescriptor => supportedTypes.Contains(dataPointDescriptor.DataType);

            var filteredRootGroup = new FilteredDataPointGroup(rootGroup, predicate);
            var filteredUgGroup = new FilteredDataPointGroup(userGroup, predicate);

            var presenter = new SlowTrendingItemBrowserPresenter(device, filteredUgGroup, filteredRootGroup, items);

            using (var browser = new TrendItemBrowser(presenter))
            {
                if (browser.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                
                var addedItems = presenter.GetAddedItems();
                var removedItems = presenter.GetRemovedItems();

                // A dialog confirmed with no additions or removals changes nothing and leaves the
                // timer running.
                if (removedItems.Count == 0 && addedItems.Count == 0) { return; }

                // The timer is held off while the configuration changes; it is re-enabled later by
                // ReflectTrendState or by the configuration's property-change handler.
                updateTimer.Enabled = false;

                //If we reconfigured according to the real monitored device, we should update the configuration
                bool needRenameTab = !device.DeviceId.Equals(configuration.DeviceId);

                if (needRenameTab)
                {
                    var deviceInfo = device.GetDeviceInformation();
                    configuration = _service.CreateConfiguration(deviceInfo, TrendingTabs.SelectedTab.Index);

                    // New monitoring is started for configuration
                    configuration.TrendState = TrendState.Recording;

                    UpdateCurrentConfigurations(configuration, true);
                }

                // The item differences are applied to whichever configuration is now in use,
                // whether new or existing.
                _service.UpdateConfiguration(configuration, addedItems, removedItems);
                
                // update information in dialog
                configuration.LogInfo.Refresh();

                // update names and other required settings
                ApplyChartUiConfiguration();

                // refresh chart and legend
                RefreshChartAndLegendData();
            }
        }

        private void StartRecording()
        {
            // Only a tab still in Initializing can start; other states throw.
            CheckState(TrendState.Initializing);

            // A tab whose logs come from a device that is unregistered or disconnected cannot go
            // live; the warning names the device model, name and id.
            if (!ValidateLiveModeCompatibility())
            {
                Dialogs.ShowWarning(CreateNoDeviceForLiveDataMessage(LogInfo.DeviceInfo));
                return;
            }

            ShowPrepareLogFilesDialog(delegate
            {
                // Runs on the progress dialog's worker thread, which is why the chart and state
                // updates after it are marshalled with Invoke.
                _service.StartMonitoringFromLocalData(Configuration);

                // UpdateTimerTick calls this Chart.SetTimeRange with VisibleRange
                // so we need to set the start time before.

                Invoke(new Action(delegate
                                      {
                                          // Make sure chart has properly set start time
                                          // so we don't see zero width chart for a brief moment
                                          // when chart is not updated yet.

                                          int rangeInSeconds = TrendSettings.DefaultTimeRangeInSeconds;
                                          int rangeInMs = rangeInSeconds * 1000;
                                          DateTime minimalDateTime = DateTime.Now.AddMilliseconds(-1 * rangeInMs);
                                          // The window is set before the state becomes Recording,
                                          // so the first timer tick already has a non-zero visible
                                          // range to reuse.
                                          Chart.SetTimeRange(minimalDateTime, rangeInMs, false);

                                          RefreshChartAndLegendData();

                                          Configuration.TrendState = TrendState.Recording;
                                          Configuration.CursorMode = CursorMode.None;
                                          ReloadModule();
                                      }));
            });

            ShowTrendInfo();
        }

        private void StopRecordingInternal(Func<bool> confirmStoppingAction)
        {
            // The state check comes before the confirmation, so an invalid state throws without
            // showing a prompt.
            CheckState(new[] { TrendState.Recording, TrendState.Freeze });

            // A declined confirmation leaves recording and UI unchanged.
            if (!confirmStoppingAction.Invoke())
            {
                return;
            }

            _service.StopRecording(Configuration);
            ReflectTrendState();
        }

        private void StopRecording()
        {
            StopRecordingInternal(() => Dialogs.ShowYesNo(Resources.Confirm_StopLogging, MessageBoxIcon.Warning) == DialogResult.Yes);
        }

        private void StopRecordingWithoutAsking()
        {
            // Used from the timer's error path, where no prompt can be shown.
            StopRecordingInternal(() => true);
        }

        private void RestartRecording()
        {
            CheckState(TrendState.Stopped);

            _service.RestartRecording(Configuration);

            ReflectTrendState();

            // The chart UI is only re-applied when a cursor mode actually has to be cleared.
            if (Configuration.CursorMode == CursorMode.None)
            {
                return;
            }
            Configuration.CursorMode = CursorMode.None;

            ApplyChartUiConfiguration();
        }

        private void FreezeChart()
        {
            // Repeated freeze requests, such as the axis event followed by the button handler, are
            // ignored once frozen.
            if (Configuration.TrendState == TrendState.Freeze) { return; }

            CheckState(TrendState.Recording);

            Configuration.TrendState = TrendState.Freeze;

            ReflectTrendState();
        }

        private void UnFreezeChart()
        {
            // A tab that stopped while frozen is left stopped, so unfreezing does not restart it.
            if (Configuration.TrendState == TrendState.Stopped) { return; }

            CheckState(TrendState.Freeze);

            Configuration.TrendState = TrendState.Recording;

            ReflectTrendState();
        }

        #endregion Trending internals

        #region Helper methods

        /// <summary>
        /// Gets whether the device of the current logs is registered and connected.
        /// </summary>
        private bool ValidateLiveModeCompatibility()
        {
            // ReSharper disable UseIndexedProperty
            string deviceId = LogInfo.DeviceInfo.DeviceId;

            // The connection is checked only after the registry confirms the id, so the device
            // manager lookup never runs for unknown ids.
            return AppEnvironment.DeviceRegistry.ContainsDevice(deviceId) &&
                AppEnvironment.DeviceRegistry.GetDeviceManager(deviceId).IsConnected;
            // ReSharper restore UseIndexedProperty
        }

        /// <summary>
        /// Gets the actual directory where the slow trending configuration and saved log files are located (on disk).
        /// </summary>
        /// <param name="getExport">If this parameter is <c>true</c> the export folder is used. Otherwise, user data folder is used.</param>
        [Obsolete("Service should be handling that")]
        private DirectoryInfo GetTrendDataFolder(bool getExport)
        {
            // Example: with getExport set, the result is the export folder combined with "Slow
            // Trending"; the folder is created if missing.
            string dataFolder = getExport
                                    ? _appEnvironmentSettings.GetExportFolder()
                                    : _appEnvironmentSettings.GetAppDataFolder();

            dataFolder = Path.Combine(dataFolder, SlowTrendingDataFolder);

            var dir = new DirectoryInfo(dataFolder);

            if (!dir.Exists)
            {
                dir.Create();
            }

            return dir;
        }

        private static void ShowPrepareLogFilesDialog(Action longLastingAction)
        {
            // Adapts the action to the dialog's worker-thread event signature; the event arguments
            // are ignored.
            var backgroundWorker = new DoWorkEventHandler(delegate(object sender, DoWorkEventArgs e)
                                                              {
                                                                  longLastingAction();
                                                              });

            using (var progressDialog = CreatePrepareLogFilesDialog())
            {
                // The handler is attached only for this run and detached afterwards, although the
                // dialog is disposed anyway.
                progressDialog.WorkerThreadStarted += backgroundWorker;

                progressDialog.RunWorkerThread();

                progressDialog.WorkerThreadStarted -= backgroundWorker;
            }
        }

        private static CTProgressDialog CreatePrepareLogFilesDialog()
        {
            // Cancellation is disabled because the wrapped action has no way to be interrupted.
            var prepareLogFilesDialog = new CTProgressDialog
                                            {
                                                EnableCancellation = false,
                                                ProgressMessage = Resources.Status_PrepareLogFiles,
                                                AutoIncrementInterval = 200
                                            };
            prepareLogFilesDialog.SetDialogImage(DialogImage.ExportData);

            return prepareLogFilesDialog;
        }

        private static string CreateNoDeviceForLiveDataMessage(IDeviceInformation devInfo)
        {
            return string.Format(Resources.Warning_NoDeviceForLiveData,
                devInfo.ModelName, devInfo.DeviceName, devInfo.DeviceId);
        }

        private void SetButtonEnabled(string key, bool enabled)
        {
            var button = (ButtonTool)trendToolbarManager.Tools[key];
            button.SharedProps.Enabled = enabled;
        }

        #endregion Helper methods

        #region Toolbar handling

        /// <summary>
        /// Stacks the toolbars in two rows: the slow-trending toolbar and the time-measure toolbar
        /// share row 0, and the trend toolbar is in row 1. This overrides the designer's docking
        /// row.
        /// </summary>
        private void ArrangeToolbars()
        {
            
            SlowTrendingToolbar.DockedRow = 0;
            SlowTrendingToolbar.DockedColumn = 0;

            TimeMeasureToolbar.DockedRow = 0;
            TimeMeasureToolbar.DockedColumn = 1;


            TrendToolbar.DockedRow = 1;
            TrendToolbar.DockedColumn = 0;
        }

        private void FreezeUnfreeze(ToolBase tool)
        {
            StateButtonTool toolbutton = (StateButtonTool)tool;
            // Setting the axis first raises FrozenChanged, which may already freeze the tab before
            // the state transition below runs.
            Chart.ChartWrapper.XAxis.IsFrozen = toolbutton.Checked;

            // When the button is disabled, only the axis flag follows the check state; the trend
            // state is not changed.
            if (!toolbutton.SharedProps.Enabled) { return; }
            if (toolbutton.Checked)
            {
                FreezeChart();
            }
            else
            {
                UnFreezeChart();
            }
        }

        #endregion Toolbar handling

        #region Files handling

        [Obsolete("Service should be handling that")]
        private void LoadLogs()
        {
            // The timer is paused while files load. If the load reports that no update is needed,
            // ReflectTrendState restores the timer and buttons for the current state.
            updateTimer.Enabled = false;
            DirectoryInfo trendingFolder = GetTrendDataFolder(false);
            bool needUpdate = LoadFromDisk(trendingFolder, TrendSettings.DefaultTimeRangeInSeconds * 1000);
            if (!needUpdate)
            {
                ReflectTrendState();
            }
        }

        [Obsolete("Service should be handling that")]
        private void SaveLogs()
        {
            // Saves into the app-data subfolder.
            DoSthWithLogs(false, base.SaveLogs);
        }

        [Obsolete("Service should be handling that")]
        private void ExportLogsAsSingleCsv()
        {
            // Exports one CSV into the export subfolder; the third argument is passed as null.
            DoSthWithLogs(true, (folderName, fileName) => base.ExportLogs(folderName, fileName, null));
        }

        private void ExportLogsAsImage()
        {
            DoSthWithLogs(true, base.ExportLogsImage);
        }

        private void DoSthWithLogs(bool export, Action<string, string> func)
        {

            // Physical number of channels decide if action can be executed
            if (Logs == null || Logs.Count == 0)
            {
                Dialogs.ShowInformation(Resources.NoTrendDataAvailableForExport);
                return;
            }

            // calculate default file name
            string fileName, deviceName;
            // Live tabs are named after the device plus a timestamp; tabs showing loaded data
            // reuse the log name.
            if (Configuration.DisplaysLiveData)
            {
                deviceName = LogInfo.DeviceInfo.DeviceName;
                fileName = CommonTrendingUtil.GetLogFileNameWithTimestamp(deviceName);
            }
            else
            {
                fileName = LogInfo.Name;
            }

            string folderName = GetTrendDataFolder(export).FullName;
            func(folderName, fileName);
        }

        private void ServiceLogFilesLoadedEvent(object sender, IList<LogGroupInfo> logGroups)
        {
            // Loaded-file notifications can come from another thread, so the call is re-posted to
            // the UI thread before the chart is touched.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, IList<LogGroupInfo>>(ServiceLogFilesLoadedEvent), sender, logGroups);
                return;
            }
            ChartConfiguration config = Chart.Configuration;
            // Files are loaded using the chart's maximum range. On failure, the chart UI and
            // legend are left as they were.
            bool loadSuccessful = LoadOfflineFiles(logGroups, config.MaximumRange, null);

            if (!loadSuccessful)
            {
                return;
            }

            ApplyChartUiConfiguration();
            RefreshChartAndLegendData();
        }

        #endregion Files handling

        /// <summary>
        /// Shows or hides the recording commands of the slow trending toolbar.
        /// </summary>
        /// <param name="visible">If <c>true</c> the commands are shown for use.</param>
        private void SetCommonCommandsAvailability(bool visible)
        {
            // Visibility rather than enablement is toggled here, so these commands disappear
            // entirely in offline mode or without a device.
            SlowTrendingToolbar.Tools[RestartKey].SharedProps.Visible = visible;
            SlowTrendingToolbar.Tools[StopRecordingKey].SharedProps.Visible = visible;
            SlowTrendingToolbar.Tools[RecordKey].SharedProps.Visible = visible;
            SlowTrendingToolbar.Tools[FreezeKey].SharedProps.Visible = visible;
			SlowTrendingToolbar.Tools[ConfigureDeviceKey].SharedProps.Visible = visible;
        }
    }
}
