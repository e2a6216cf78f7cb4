/*
 * Drives a trend view for transient recordings: a toolbar click picks a recorder from a browse
 * dialog, and the chosen recorder's manager reads, triggers or reconfigures it. Manager replies
 * arrive through callbacks that may run off the UI thread, so each one re-posts itself to the UI
 * thread before it builds a trend configuration per log group and re-initialises the chart. Files
 * loaded from disk go through the shared base loader, and TREC files are merged into
 * _currentGroupInfo so that the next load extends the same merge. The current recorder and manager
 * live on the active tab's TrendConfiguration, and the trigger mark, toolbar layout and command
 * visibility are refreshed whenever trending is initialised or the module becomes visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.CT.Common.UI.Settings;
using DRAVEVIO.CT.Win.Common.ApplicationModules;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Monitoring;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Util.Valtatra;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.UI;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Settings;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.ViewModels;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Properties;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// TREC module
    /// </summary>
    public sealed class TrecModule : TrecModuleBase
    {
        #region Constants

        // Button tool identifiers
        private const String ConfigureKey = "Configure";
        /// <summary>
        /// Each key must equal a tool key created in InitializeComponent, because
        /// TrendToolbarManagerToolClick switches on the clicked tool's key and unknown keys are
        /// ignored.
        /// </summary>
        private const String BrowseLocalKey = "Browse Local";
        private const String TriggerCurrentKey = "TriggerCurrent";
        private const String ReadLatestCurrentKey = "ReadLatestCurrent";
        private const String LoadKey = "Load";
        private const String ReadSingleLogFromDeviceKey = "ReadSingleLogFromDevice";
        private const string ReadLatestLogFromDeviceKey = "ReadLatestLogFromDevice";
        private const String TriggerDeviceKey = "TriggerDevice";
        private const String SaveKey = "Save";
        private const String ExportKey = "Export";
        private const String NewLogsKey = "NewLogs";
        private const String ClearLogsKey = "ClearLogs";
        private const String ReadAllLogsFromDeviceKey = "ReadAllLogsFromDevice";
        private const String ExportCoimtradeBinKey = "ExportValtatraBinary";
        private const String ExportCoimtradeAsciiKey = "ExportValtatraASCII";
        private const String ExportToImage = "ExportToImage";
        private const string ShowEventsKey = "ShowEvents";
        private const string AlignLogsKey = "AlignLogs"; 

        #endregion

        #region Fields

        /// <summary>
        /// Passed to the recorder browse view model so it can resolve application environment
        /// settings.
        /// </summary>
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        /// <summary>
        /// Used only when configuring in read mode, to look up the user's data point group for the
        /// recorder's device.
        /// </summary>
        private readonly IUserGroupHandler _userGroupHandler;
        private readonly IEditorProvider _editorProvider;
        private readonly TrecSettingsProvider _trecSettingsProvider;
        /// <summary>
        /// The group that the next disk load merges into; null makes the next load start fresh, and
        /// ClearLoadedLogs resets it to null.
        /// </summary>
        private ITrecLogGroupInfo _currentGroupInfo;
        /// <summary>
        /// Licensing gate: it decides whether Configure is enabled and whether recorder files may
        /// be deleted from the browse dialog.
        /// </summary>
        private readonly TransientRecorderLicensingProvider _availabilitySource;
        /// <summary>
        /// True only when the current group is mergeable and holds more than one merged file;
        /// saving is refused and the trend info text changes while it is true.
        /// </summary>
        private bool MergeInProgres => _currentGroupInfo is MergeableLogGroupInfo mergeable && mergeable.MergedCount > 1;

        /// <summary>
        /// Looked up by the key of the toolbar built in InitializeComponent, so renaming that
        /// toolbar breaks every access here.
        /// </summary>
        private UltraToolbar TrecToolbar => trendToolbarManager.Toolbars["UltraToolbar2"];
        
        /// <summary>
        /// Cast of the base configuration; the recorder and manager below are stored on it, so they
        /// follow whichever tab configuration is current.
        /// </summary>
        private TrecTrendConfiguration TrendConfiguration => (TrecTrendConfiguration)Configuration;

        private ITransientRecorder CurrentRecorder
        {
            get { return TrendConfiguration.Recorder; }
            set { TrendConfiguration.Recorder = value; }
        }

        /// <summary>
        /// Valid because CreateChartControl always returns a TriggerMarkTrendingChart.
        /// </summary>
        private TriggerMarkTrendingChart TriggerChart
        {
            get { return (TriggerMarkTrendingChart)Chart; }
        }

        private ITrecManager CurrentTrecManager
        {
            get { return TrendConfiguration.Manager; }
            set { TrendConfiguration.Manager = value; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the module title.
        /// </summary>
        public String Title
        {
            get { return Resources.Title; }
        }

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="TrecModule"/> class.
        /// </summary>
        public TrecModule(
            AppEnvironmentSettingsProvider appEnvironmentSettings,
            IUserGroupHandler userGroupHandler,
            IEditorProvider editorProvider,
            IAvailabilitySource availabilitySource,
            ILogInfoControlProvider logInfoControl,
            TrecSettingsProvider trecSettingsProvider,
            IDataPointFormatter dataPointFormatter)
            : base(editorProvider, appEnvironmentSettings, logInfoControl, dataPointFormatter)
        {
            // Created before InitializeComponent so the dictionary exists before any handler can
            // run; it is replaced wholesale by each browse callback.
            _logInfos = new Dictionary<int, TrecLogInformationCollection>();

            InitializeComponent();

            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }

            if (userGroupHandler == null)
            {
                throw new ArgumentNullException("userGroupHandler");
            }

            if (editorProvider == null)
            {
                throw new ArgumentNullException("editorProvider");
            }

            if (trecSettingsProvider == null)
            {
                throw new ArgumentNullException("trecSettingsProvider");
            }

            _appEnvironmentSettings = appEnvironmentSettings;
            _userGroupHandler = userGroupHandler;
            _editorProvider = editorProvider;
            _trecSettingsProvider = trecSettingsProvider;

            // Treats the currently active device as newly selected so its manager's
            // log-files-loaded event is subscribed at startup.
            AfterActiveDeviceChange(null, new DeviceChangeEventArgs(null, AppEnvironment.ActiveDevice));
            InitControl();
            _availabilitySource = new TransientRecorderLicensingProvider(availabilitySource);
            // The Configure button follows the licence check; AlignLogs stays disabled until a
            // TREC file has been merged from disk.
            TrecToolbar.Tools[ConfigureKey].SharedProps.Enabled = _availabilitySource.ChangeRecordingConfiguration();
            TrecToolbar.Tools[AlignLogsKey].SharedProps.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and may be null when the designer added
            // none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Per-recorder log information keyed by recorder id, as delivered by the last
        /// BrowseStoredLogInformation callback.
        /// </summary>
        private IDictionary<int, TrecLogInformationCollection> _logInfos;

        /// <summary>
        /// Sets the chart's trigger timestamp from the loaded logs; it does nothing when no
        /// configuration is loaded yet.
        /// </summary>
        private void SetTriggerMark()
        {
            if (Configuration == null)
            {
                return;
            }

            // Logs read from a device carry the trigger time directly; other logs, such as files
            // loaded from disk, may store it as a "trigger-time" group property instead.
            var trecLogGroup = Logs as TrecLogGroup;
            if (trecLogGroup == null)
            {
                if (Configuration != null &&
                    Configuration.LogInfo != null &&
                    Configuration.LogInfo.GroupProperties != null &&
                    Configuration.LogInfo.GroupProperties["trigger-time"] != null &&
                    Configuration.LogInfo.GroupProperties["trigger-time"].Value != null)
                {
                    // The property value is parsed from its string form with the current culture;
                    // a missing property leaves the previous timestamp in place.
                    TriggerChart.Settings.Timestamp = DateTime.Parse(Configuration.LogInfo.GroupProperties["trigger-time"].Value.ToString());
                }
            }
            else
            {
                TriggerChart.Settings.Timestamp = trecLogGroup.LogInformation.TriggerTime;
            }
        }

        /// <summary>
        /// Initializes the trending.
        /// </summary>
        protected override void InitTrendingInternal()
        {
            // The cached configuration must be loaded first, because SetTriggerMark reads
            // Configuration and LogInfo from it.
            LoadCachedConfigurationForCurrentTab();

            SetTriggerMark();

            base.InitTrendingInternal();
            LoadTrecManagers();

            Settings = _trecSettingsProvider.Model;
            TriggerChart.Settings.Color = Color.FromArgb(Settings.TriggerMarkColor);
            TriggerChart.Settings.IsVisible = Settings.PlotMark;
            // Non-short-circuit AND of two bools: the timestamp label is drawn only when both the
            // mark and the timestamp are enabled in settings.
            TriggerChart.Settings.DrawLabel = Settings.PlotMark & Settings.PlotTimestamp;
            TriggerChart.Settings.LabelPosition = Settings.TimestampPosition;

            DeviceManager = AppEnvironment.ActiveDevice;

            // Passing null does not clear CurrentRecorder; it only disables the trigger-current
            // and read-latest-current buttons and sets their captions to the no-system text.
            SetCurrentRecorder(null);
            ArrangeToolbars();
        }

        /// <summary>
        /// Places the TREC toolbar and the time-measure toolbar side by side in row 0 and the trend
        /// toolbar alone in row 1.
        /// </summary>
        private void ArrangeToolbars()
        {
            TrecToolbar.DockedRow = 0; TrecToolbar.DockedColumn = 0;
            TimeMeasureToolbar.DockedRow = 0; TimeMeasureToolbar.DockedColumn = 1;
            TrendToolbar.DockedRow = 1; TrendToolbar.DockedColumn = 0;
        }

        /// <summary>
        /// Creates the trending control instance
        /// </summary>
        /// <returns>
        /// Trending control
        /// </returns>
        protected override ScrollableTrendingChart CreateChartControl()
        {
            // The chart type here is what lets TriggerChart cast Chart and draw the trigger mark.
            return new TriggerMarkTrendingChart(_editorProvider);
        }

        /// <summary>
        /// Initializes the trend chart.
        /// </summary>
        protected override void InitChartControl()
        {
            base.InitChartControl();
            Chart.ShowScrollBar = true;
        }

        /// <summary>
        /// Prepare Chart for first time display
        /// </summary>
        protected override void PrepareChart()
        {
            // With no data, only a minimum range of 1 is set, so the chart can still be shown
            // while empty.
            if (Logs == null || Logs.HasNoData)
            {
                Chart.Configuration.MinimumRange = 1;
                return;
            }

            var logInfo = (ITrecLogGroupInfo)base.LogInfo;
            // The buffer is sized to the sample count of the first log in the group, since no more
            // samples than that were loaded.
            Chart.Configuration.BufferSize = (int)Logs.GetLogs().GetByIndex(0).Count;
            // Ten sampling intervals, divided by 1000 and clamped to at least 1: an interval of
            // 500 gives 5, while an interval of 50 gives 0.5 or 0 and is raised to 1.
            Chart.Configuration.MinimumRange = Math.Max(1, 10 * logInfo.SamplingInterval / 1000);
            Chart.SetTimeRange(Configuration.FirstVisibleTimestamp, Configuration.LastVisibleTimestamp, false);
            ((DifferentialTrendingChart)Chart).ReferenceDate = logInfo.TriggerDate;
        }

        /// <summary>
        /// A device qualifies only when it is connected and its service provider offers an
        /// ITrecManager.
        /// </summary>
        private static bool IsDeviceUseful(IDeviceManager device)
        {
            return device.IsConnected && device.ServiceProvider.ProvidesService<ITrecManager>();
        }

        /// <summary>
        /// Called after active device change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CT.Core.Environment.DeviceChangeEventArgs"/> instance containing the event data.</param>
        protected override void AfterActiveDeviceChange(object sender, DeviceChangeEventArgs e)
        {
            // The handler is detached from the old device's manager so that file-load events from
            // a device that is no longer active do not reach this module.
            if (e.OldDevice != null)
            {
                var oldDevice = e.OldDevice.ServiceProvider.GetDeviceService<ITrecManager>();
                oldDevice.LogFilesLoadedEvent -= ServiceLogFilesLoadedEvent;
            }

            if (e.NewDevice != null)
            {
                var newDevice = e.NewDevice.ServiceProvider.GetDeviceService<ITrecManager>();
                newDevice.LogFilesLoadedEvent += ServiceLogFilesLoadedEvent;
            }

            base.AfterActiveDeviceChange(sender, e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Command visibility is rechecked each time the module is shown, because the active
            // device may have changed while it was hidden.
            base.OnVisibleChanged(e);
            ValidateCommandAvailability();
        }

        /// <summary>
        /// A null recorder, for example after a cancelled browse, only resets the current-recorder
        /// buttons; otherwise the recorder and its manager are stored on the tab configuration.
        /// </summary>
        private void SetCurrentRecorder(ITransientRecorder recorder)
        {
            if (recorder == null)
            {
                SetTriggerReadLatestCurrentButtons(null);
                return;
            }

            CurrentRecorder = recorder;
            // Indexed by the parent device id, so BrowseRecorders must already have registered
            // that device's manager.
            CurrentTrecManager = TrecManagers[recorder.ParentDeviceId];
            SetTriggerReadLatestCurrentButtons(recorder.Name);
        }

        private void SetTriggerReadLatestCurrentButtons(string selectedSystem)
        {
            // An empty or null name means no recorder is selected, and both current-recorder
            // buttons are disabled and captioned with the no-system text.
            var isSelected = !string.IsNullOrEmpty(selectedSystem);
            trendToolbarManager.Tools[TriggerCurrentKey].SharedProps.Enabled = isSelected;
            trendToolbarManager.Tools[TriggerCurrentKey].SharedProps.Caption = isSelected ? selectedSystem
                : Resources.NoSystemSelected;
            trendToolbarManager.Tools[ReadLatestCurrentKey].SharedProps.Enabled = isSelected;
            trendToolbarManager.Tools[ReadLatestCurrentKey].SharedProps.Caption = isSelected ? selectedSystem
                : Resources.NoSystemSelected;
        }

        private void TrendToolbarManagerToolClick(object sender, ToolClickEventArgs e)
        {
            // Load and Browse Local run the same disk load; Export with a null format leaves the
            // choice of format to the base export.
            switch (e.Tool.Key)
            {
                case LoadKey:
                    LoadFileFromDisk();
                    break;
                case ReadSingleLogFromDeviceKey:
                    LoadFileFromDevice();
                    break;
                case ReadLatestCurrentKey:
                    ReadLatestFromCurrent();
                    break;
                case ReadLatestLogFromDeviceKey:
                    ReadLatestFromDevice();
                    break;
                case TriggerDeviceKey:
                    TriggerDevice();
                    break;
                case TriggerCurrentKey:
                    TriggerCurrentDevice();
                    break;
                case SaveKey:
                    SaveLogs();
                    break;
                case ExportKey:
                    ExportLogs(null);
                    break;
                case BrowseLocalKey:
                    LoadFileFromDisk();
                    break;
                case ConfigureKey:
                    ConfigureDevice();
                    break;
                case NewLogsKey:
                    CreateNewTab();
                    break;
                case ClearLogsKey:
                    ClearLoadedLogs();
                    break;
                case ReadAllLogsFromDeviceKey:
                    ShowAllLogs();
                    break;
                case ExportCoimtradeAsciiKey:
                    ExportLogs(DataFileType.Ascii);
                    break;
                case ExportCoimtradeBinKey:
                    ExportLogs(DataFileType.Binary);
                    break;
                case ExportToImage:
                    ExportLogsAsImage();
                    break;
                case ShowEventsKey:
                    ShowEventsView();
                    break;
                case AlignLogsKey:
                    ShowAlignLogs();
                    break;
            }
        }

        /// <summary>
        /// Opens the alignment dialog with one AlignmentData per merged group and redraws the chart
        /// only when the dialog ends with OK.
        /// </summary>
        private void ShowAlignLogs()
        {
            var group = _currentGroupInfo as MergeableLogGroupInfo;
            if (group == null)
            {
                return;
            }

            // Only groups merged from disk reach this point; any other current group makes the
            // method return without showing the dialog.
            var data = group.MergedGroups.Select(mergeInfo => new AlignmentData(mergeInfo)).ToList();
            using var alignDialog = new DataAlignmentSettingsDialog(data);
            if (alignDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            ApplyChartUiConfiguration();
            RefreshChartAndLegendData();
        }

        /// <summary>
        /// The predicate accepts every recorder, so any recorder of the browsed device can be
        /// chosen for configuration, even one without stored logs.
        /// </summary>
        private void ConfigureDevice()
        {
            ITransientRecorder rec = BrowseRecorders(
                delegate { return true; });

            ProcessRecorder(
                rec,
                mngr =>
            {
                SetCurrentRecorder(rec);
                // Editing happens on a clone, so a cancelled dialog leaves the recorder's
                // configuration untouched; the clone is written back only after OK.
                ITrecConfiguration clone = rec.GetCurrentConfigurationClone();

                bool isReadMode = clone.ConfigurationMode == ConfigurationMode.Configurable;

                Form form;
                // In read mode the item browser lets the user pick recordable data points, capped
                // at the recorder's maximum, starting from the points currently recorded.
                if (isReadMode)
                {
                    IDataPointGroup dataPointGroup = mngr.GetRecordableItems();
                    int maxItems = rec.MaxMonitoredDataPoints;
                    IDeviceManager deviceManager = AppEnvironment.DeviceRegistry.GetDeviceManager(rec.ParentDeviceId);
                    IDataPointGroup userGroup = _userGroupHandler.TryGetUserGroup(deviceManager.DataProvider);
                    var currentDps =
                        clone.RecordedDataPoints.Select(dp => new MonitoredItem(dp.MonitoredDataPoint.DataPointId, dp.Index))
                            .ToList();
                    form = new TrendItemBrowser(new TrecItemBrowserPresenter(
                        new TrecRecorderConfiguration(rec, mngr, clone),
                        _editorProvider,
                        deviceManager,
                        userGroup,
                        dataPointGroup,
                        maxItems,
                        currentDps));
                }
                else
                {
                    // Otherwise the recorded points are listed in a dialog without a cancel button
                    // or value column.
                    ItemGridUtil.CurrentUser = AppEnvironment.UserManager;
                    List<IDataPointDescriptor> monitoredDataPoints = clone.RecordedDataPoints.Select(dp => dp.MonitoredDataPoint).ToList();
                    var adapter = new TrecAdvancedSettingsModel(clone, rec, mngr);
                    form = new TrecItemListDialog(adapter, _editorProvider)
                    {
                        ShowCancelButton = false, 
                        Text = Resources.TrecModule_ConfigureDevice_SignalsListDialogTitle
                    };
                    ((TrecItemListDialog)form).ItemList.ShowValueColumn = false;
                    ((TrecItemListDialog)form).ItemList.ShowDataPointDetails = false;
                    ((TrecItemListDialog)form).Items.ListDataPoints(monitoredDataPoints, true);
                }

                using (form)
                {
                    if (form.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    try
                    {
                        // The change is sent asynchronously, and failures are reported through
                        // ProgressHandler rather than thrown.
                        mngr.SetConfiguration(clone, ProgressHandler);
                    }
                    catch (ArgumentException e)
                    {
                        // Only argument errors about the recorder are shown to the user; any other
                        // ArgumentException propagates.
                        if (e.ParamName == "recorder")
                        {
                            Dialogs.ShowError(e.Message);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                // Called with each configuration result; successes are ignored, and nothing is
                // shown once the module is being disposed.
                void ProgressHandler(ConfigurationRequestResult requestResult)
                {
                    if (Disposing || requestResult.Status == DataRequestStatus.Success)
                    {
                        return;
                    }

                    string device = AppEnvironment.DeviceRegistry.GetDeviceManager(requestResult.Recorder.ParentDeviceId).DeviceName;
                    Dialogs.ShowError(string.Format(Resources.Error_ConfigurationChangeFailed, requestResult.Recorder.Name, device));
                }
            });
        }

        private void TriggerDevice()
        {
            // Any recorder may be triggered, whether or not it has stored logs.
            ITransientRecorder rec = BrowseRecorders(
                (trec, logs) => true);

            TriggerDevice(rec);
            // A cancelled browse passes null here, which disables the current-recorder buttons
            // without changing CurrentRecorder.
            SetCurrentRecorder(rec);
        }

        private void TriggerCurrentDevice()
        {
            // Triggers again the recorder last selected by a trigger, read or configure action on
            // this tab.
            TriggerDevice(CurrentRecorder);
        }

        private void TriggerDevice(ITransientRecorder recorder)
        {
            ProcessRecorder(
                recorder,
                mngr =>
                {
                    mngr.TriggerRecorder(recorder.RecorderId);
                });
        }

        private void LoadFileFromDevice()
        {
            // Only recorders with at least one stored log can be chosen for reading a single file.
            ITransientRecorder rec = BrowseRecorders(
                delegate(ITransientRecorder trec, TrecLogInformationCollection logs) { return logs.Count > 0; });

            ProcessRecorder(
                rec,
                mngr => LoadUserDefinedFile(mngr, rec));
        }

        private void ShowAllLogs()
        {
            // Reads every stored log of the active device directly; nothing happens when that
            // device is disconnected or lacks the recorder service.
            IDeviceManager device = AppEnvironment.ActiveDevice;
            if (!IsDeviceUseful(device))
            {
                return;
            }

            ITrecManager manager = device.ServiceProvider.GetDeviceService<ITrecManager>();
            manager.BrowseStoredLogInformation(UpdateFileInformation);
        }

        /// <summary>
        /// Callback from BrowseStoredLogInformation; it may arrive on a worker thread and is
        /// re-posted to the UI thread before any dialog is shown.
        /// </summary>
        private void UpdateFileInformation(ITrecManager manager, IDictionary<int, TrecLogInformationCollection> infos)
        {
            if (Disposing)
            {
                return;
            }

            try
            {
                _logInfos = infos;
                if (InvokeRequired)
                {
                    BeginInvoke(new RecorderBrowseHandler(UpdateFileInformation), manager, infos);
                    return;
                }
                TransientRecorderCollection recorders = manager.GetRecorders();
                // All recorders' logs are flattened into one collection so a single file browser
                // can list them together.
                var aggregateFileInfos = new TrecLogInformationCollection(manager.DeviceId, 0);
                foreach (ITransientRecorder recorder in recorders)
                {
                    TrecLogInformationCollection recorderLogInfos = _logInfos[recorder.RecorderId];
                    foreach (TrecLogInformation info in recorderLogInfos)
                    {
                        // File ids are offset by the recorder id times 10000 to keep them distinct
                        // across recorders: recorder 2 with file 15 becomes 20015, while recorder
                        // 1 with file 15 becomes 10015.
                        info.FileId = (recorder.RecorderId * 10000) + info.FileId;
                        aggregateFileInfos.Add(info);
                    }
                }

                using(var browser = new TrecFileBrowser(aggregateFileInfos))
                {
                    if (browser.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    IList<ITrecLogInformation> files = browser.RecorderFiles;
                    // The chosen files are read and then handed to DisplayRetrievedLogsList, one
                    // tab per file.
                    manager.ReadLogs(files, DisplayRetrievedLogsList);
                }
            }
            catch
            {
                //Do not care...
                return;
            }
        }

        private void ReadLatestFromDevice()
        {
            // Only recorders with stored logs can be chosen, since the latest log is read from the
            // list that the manager returns.
            ITransientRecorder rec = BrowseRecorders(
                (trec, logs) => logs.Count > 0);

            ProcessRecorder(
                rec,
                mngr =>
                {
                    mngr.ReadStoredLogInformation(
                        rec.RecorderId,
                        LoadLatestFile);
                });
        }

        private void ReadLatestFromCurrent()
        {
            // Captured before the call so the lambda reads the same recorder that ProcessRecorder
            // received.
            ITransientRecorder rec = CurrentRecorder;
            ProcessRecorder(
                CurrentRecorder,
                mngr =>
                {
                    mngr.ReadStoredLogInformation(
                        rec.RecorderId,
                        LoadLatestFile);
                });
        }        

        /// <summary>
        /// Common step for device actions: a null recorder from a cancelled browse ends the action,
        /// and otherwise the action runs with the manager of the recorder's device.
        /// </summary>
        private void ProcessRecorder(ITransientRecorder recorder, Action<ITrecManager> specificAction)
        {
            if (recorder == null)
            {
                return;
            }

            ITrecManager mngr = TrecManagers[recorder.ParentDeviceId];
            specificAction(mngr);
        }

        /// <summary>
        /// Callback from ReadStoredLogInformation; it is re-posted to the UI thread, and an empty
        /// list produces a warning naming the recorder and its device.
        /// </summary>
        private void LoadLatestFile(ITransientRecorder recorder, TrecLogInformationCollection infos)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TrecLogInformationHandler(LoadLatestFile), recorder, infos);
                return;
            }

            if (infos.Count == 0)
            {
                string error = Resources.Error_LatestFileNotFound;
                string device = AppEnvironment.DeviceRegistry.GetDeviceManager(recorder.ParentDeviceId).DeviceName;
                error = string.Format(error, recorder.Name, device);
                Dialogs.ShowWarning(error);
                return;
            }

            ITrecManager mngr = TrecManagers[recorder.ParentDeviceId];
            // The last entry in the collection is taken as the latest log and read into a single
            // trend.
            ITrecLogInformation info = infos.GetByIndex(infos.Count - 1);
            mngr.ReadLogs(info, DisplayRetrievedLogs);
        }

        private void LoadFileFromDisk()
        {
            DirectoryInfo folder = GetTrecFolder();
            // The default number of displayed samples caps the visible time range of the loaded
            // file.
            int maxTimeRange = Settings.DefaultDisplayedSamples;
            bool loaded = LoadFromDisk(folder, maxTimeRange, _currentGroupInfo);
            if (!loaded)
            {
                return;
            }

            // The loaded group becomes the merge target for the next disk load until
            // ClearLoadedLogs resets it.
            _currentGroupInfo = (ITrecLogGroupInfo)base.LogInfo;

            // We cannot buffer more samples than we loaded
            Chart.Configuration.BufferSize = (int)Logs.GetLogs().GetByIndex(0).Count;

            ApplyChartUiConfiguration();
            RefreshChartAndLegendData();
        }

        [Obsolete("PCT: TREC only")]
        private bool LoadFromDisk(DirectoryInfo rootFolder, int maxTimeRange, ITrecLogGroupInfo currentGroupInfo)
        {
            return LoadFromDiskCommon(maxTimeRange, tabIndex =>
            {
                bool loaded = TrendingUtil.LoadFromDisk(rootFolder, out ILogGroupInfo groupInfo, out bool isTrec, !(currentGroupInfo == null), LogInfoControlProvider);
                if (!loaded)
                {
                    return false;
                }

                MergeableLogGroupInfo info;
                if (!isTrec)
                {
                    // A non-TREC file is wrapped on its own and cannot be aligned, so the
                    // AlignLogs button is disabled.
                    groupInfo = new TrecLogGroupInfo(groupInfo);
                    TrecToolbar.Tools[AlignLogsKey].SharedProps.Enabled = false;
                }
                else
                {
                    // An existing mergeable group on the configuration is extended; otherwise a
                    // new one is started from the current group.
                    if (base.Configuration.LogInfo is TrecMergeableLogGroupInfo)
                    {
                        info = base.Configuration.LogInfo as TrecMergeableLogGroupInfo;
                    }
                    else
                    {
                        info = new TrecMergeableLogGroupInfo(currentGroupInfo);
                    }

                    var groupCapturedInInfo = groupInfo;
                    // Files are compared by full path, so loading a file that is already part of
                    // the merge returns false and changes nothing.
                    if (info.GetMergedLogs().Any(info => info.GroupFile.FullName == groupCapturedInInfo.GroupFile.FullName))
                    {
                        return false;
                    }

                    info.MergeWith(groupInfo);
                    groupInfo = info;
                    TrecToolbar.Tools[AlignLogsKey].SharedProps.Enabled = true;
                }

                // Shows the resulting group in a tab, limited to maxTimeRange samples.
                HandleSingleLogInfo(groupInfo, maxTimeRange, ref tabIndex);
                return true;
            });
        }

        private void SaveLogs()
        {
            if ((Logs == null) || (Logs.Count == 0))
            {
                ShowInfo(Resources.NoTrecDataAvailableForExport);
                return;
            }

            // A merged view of more than one file cannot be saved, although it can still be
            // exported.
            if (MergeInProgres)
            {
                ShowInfo(Resources.SavingDisabled);
                return;
            }

            string folder = GetTrecFolder().FullName;
            // The file name is taken from the loaded log group's name, for example the "device /
            // recorder" name given to device reads.
            string name = LogInfo.Data.Name;
            base.SaveLogs(folder, name);
        }

        private void ExportLogs(DataFileType? outputFormat)
        {
            if ((Logs == null) || (Logs.Count == 0))
            {
                ShowInfo(Resources.NoTrecDataAvailableForExport);
                return;
            }

            string folder = GetTrecFolder(true).FullName;
            string name = LogInfo.Data.Name;
            base.ExportLogs(folder, name, outputFormat);
        }

        private void ExportLogsAsImage()
        {
            if ((Logs == null) || (Logs.Count == 0))
            {
                ShowInfo(Resources.NoTrecDataAvailableForExport);
                return;
            }

            string folder = GetTrecFolder(true).FullName;
            string name = LogInfo.Data.Name;
            base.ExportLogsImage(folder, name);
        }

        private ITransientRecorder BrowseRecorders(
            Func<ITransientRecorder, TrecLogInformationCollection, bool> selectableRecorderPredicate)
        {
            // The view model lists the active device's recorders, marks as selectable only those
            // the predicate accepts, and allows file deletion only when the licence permits it.
            var viewModel = new DeviceTrecViewModel(
                AppEnvironment.ActiveDevice,
                _appEnvironmentSettings,
                SynchronizationContext.Current,
                selectableRecorderPredicate,
                _availabilitySource.DeleteTransientRecorderFileOnController,
                AppEnvironment.UserManager);
            viewModel.Init();
            using (var browser = new TrecBrowser(viewModel))
            {
                if (browser.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                // The browsed device's manager is registered once, so the later lookup by device
                // id in ProcessRecorder and the callbacks succeeds.
                if (!TrecManagers.Contains(viewModel.DeviceService.DeviceId))
                {
                    TrecManagers.Add(viewModel.DeviceService);
                }

                return viewModel.SelectedRecorder.Recorder;
            }
        }

        private void LoadUserDefinedFile(ITrecManager trecManager, ITransientRecorder recorder)
        {
            trecManager.ReadStoredLogInformation(
                recorder.RecorderId,
                SelectLogFile);
        }

        /// <summary>
        /// Lets the user pick one or more stored files of a recorder and reads them, each into its
        /// own tab.
        /// </summary>
        private void SelectLogFile(ITransientRecorder recorder, TrecLogInformationCollection infos)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TrecLogInformationHandler(SelectLogFile), recorder, infos);
                return;
            }

            using (var browser = new TrecFileBrowser(infos))
            {
                if (browser.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ITrecManager mngr = TrecManagers[recorder.ParentDeviceId];
                IList<ITrecLogInformation> files = browser.RecorderFiles;
                mngr.ReadLogs(files, DisplayRetrievedLogsList);
            }
        }

        /// <summary>
        /// Shows one log read from a device in the selected tab, after marshalling to the UI thread
        /// and rejecting failed or empty reads.
        /// </summary>
        private void DisplayRetrievedLogs(
            DataRequestStatus status,
            ITransientRecorder recorder,
            TrecLogGroup logs)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TrecLogHandler(DisplayRetrievedLogs), status, recorder, logs);
                return;
            }

            if (status != DataRequestStatus.Success)
            {
                Dialogs.ShowError(Resources.Error_ReadTrecLogFailed);
                return;
            }

            if (logs.HasNoData)
            {
                Dialogs.ShowWarning(string.Format(Resources.Warning_ReadLogsNoData, recorder.Name));
                return;
            }

            IDeviceManager deviceManager = AppEnvironment.DeviceRegistry.GetDeviceManager(recorder.ParentDeviceId);
            IDeviceInformation deviceInfo = deviceManager.GetDeviceInformation();
            var logGroupInfo = new TrecLogGroupInfo(recorder, logs, deviceInfo);
            TrendConfiguration configuration = CreateTrendConfigurationInstance(deviceInfo, SelectedTabIndex);
            configuration.TrendState = TrendState.ShowTrend;
            // The trend is named "device / recorder", which is also the name that SaveLogs and the
            // export methods use for the file.
            logs.Name = string.Format("{0} / {1}", logGroupInfo.DeviceInfo.DeviceName, recorder.Name);

            configuration.LogInfo = logGroupInfo;

            // Disable all but the first 12 log entries in the group info, as this is what will be stored in the trend configuration
            for (int i = 12; i < logGroupInfo.LogEntries.Count; i++)
            {
                logGroupInfo.LogEntries.GetByIndex(i).Enabled = false;
            }

            try
            {
                UpdateCurrentConfigurations(configuration);

                // The current chart layout is saved into the new configuration before InitTrending
                // rebuilds the chart.
                Configuration.StoreChartConfiguration(Chart.Configuration);

                CalculateDisplayTime(logs);
                OptimizeLegend();

                InitTrending();
                OptimizeLegend();
                // The recorder just read becomes the target of the trigger-current and
                // read-latest-current buttons.
                SetCurrentRecorder(recorder);
            }
            catch
            {
                Dialogs.ShowError(Resources.Error_ReadTrecLogFailed);
            }
        }

        /// <summary>
        /// Shows several logs read from devices, placing each in a consecutive tab from the
        /// selected one onward: with tab 2 selected and three logs, they fill tabs 2, 3 and 4.
        /// </summary>
        private void DisplayRetrievedLogsList(DataRequestStatus status,
                    IList<TrecLogGroup> logsList)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TrecLogListHandler(DisplayRetrievedLogsList), status, logsList);
                return;
            }

            if (status != DataRequestStatus.Success)
            {
                Dialogs.ShowError(Resources.Error_ReadTrecLogFailed);
                return;
            }

            try
            {
                int tabIndex = SelectedTabIndex;
                foreach (TrecLogGroup logs in logsList)
                {
                    ITrecManager manager = TrecManagers[logs.LogInformation.DeviceId];
                    TransientRecorderCollection recorders = manager.GetRecorders();
                    ITransientRecorder recorder = recorders[logs.LogInformation.RecorderId];

                    // A log without data shows a warning and is skipped; the remaining logs are
                    // still processed and InitTrending below still runs.
                    if (logs.HasNoData)
                    {
                        string error = Resources.Warning_ReadLogsNoData;
                        error = string.Format(error, recorder.Name);
                        Dialogs.ShowWarning(error);
                        continue;
                    }

                    IDeviceManager deviceManager = AppEnvironment.DeviceRegistry.GetDeviceManager(recorder.ParentDeviceId);
                    TrendConfiguration configuration = CreateTrendConfigurationInstance(deviceManager.GetDeviceInformation(), tabIndex);

                    tabIndex++;
                    configuration.TrendState = TrendState.ShowTrend;
                    TrecLogGroupInfo recorderInfo = new TrecLogGroupInfo(recorder, logs, deviceManager.GetDeviceInformation());
                    logs.Name = string.Format("{0} / {1}", recorderInfo.DeviceInfo.DeviceName, recorder.Name);
                    configuration.LogInfo = recorderInfo;

                    // Disable all but the first 12 log entries in the group info, as this is what will be stored in the trend configuration
                    for (int i = 12; i < recorderInfo.LogEntries.Count; i++)
                    {
                        recorderInfo.LogEntries.GetByIndex(i).Enabled = false;
                    }

                    UpdateCurrentConfigurations(configuration, false);
                    CalculateDisplayTime(logs);

                    ChartConfiguration chartConfig = Chart.Configuration;
                    int maxWaveSamples = Settings.DefaultDisplayedSamples;
                    // When the default sample count exceeds the chart's maximum range, the
                    // exception ends the loop; InitTrending still runs for the tabs filled so far.
                    if (maxWaveSamples > chartConfig.MaximumRange)
                    {
                        throw new ArgumentOutOfRangeException("maxTimeRange");
                    }

                    InitTimeRanges(maxWaveSamples, chartConfig, recorderInfo, configuration);
                    OptimizeLegend();
                }
            }
            catch
            {
            }

            // Runs once after all tabs are filled rather than once per log.
            InitTrending();
        }

        /// <summary>
        /// Shows the trend info.
        /// </summary>
        protected override void ShowTrendInfo()
        {
            // Without log info or logs, the trend info text is left unchanged.
            ITrecLogGroupInfo trecLogInfo = (ITrecLogGroupInfo)Configuration.LogInfo;
            if ((trecLogInfo == null) || (base.Logs == null))
            {
                return;
            }

            string trendInfo;
            if (!MergeInProgres)
            {
                trendInfo = base.Logs.Name;
                // DateTime.MinValue means no trigger date is known, so only the log name is shown.
                if (trecLogInfo.TriggerDate != DateTime.MinValue)
                {
                    trendInfo += "  " + trecLogInfo.TriggerDate;
                }
            }
            else
            {
                trendInfo = Resources.Merged_log_files;
            }

            SetTrendInfoText(trendInfo);
        }

        /// <summary>
        /// Show Log File Info
        /// </summary>
        protected override void ShowLogInfo()
        {
            ShowLogInformation();
        }

        private void ClearLoadedLogs()
        {
            // Resetting the merge target makes the next disk load start a new group instead of
            // merging into the cleared one.
            ClearsConfigurationSlots();
            _currentGroupInfo = null;
        }

        /// <summary>
        /// Raised by the active device's manager when log files have been loaded; the synchronous
        /// Invoke blocks the raising thread until the chart is updated.
        /// </summary>
        private void ServiceLogFilesLoadedEvent(object sender, IList<LogGroupInfo> logGroups)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, IList<LogGroupInfo>>(ServiceLogFilesLoadedEvent), sender, logGroups);
                return;
            }

            var maxTimeRange = Settings.DefaultDisplayedSamples;
            // Each loaded group is wrapped as a TREC group so the trigger mark and trend info can
            // read it.
            var loaded = LoadOfflineFiles(logGroups, maxTimeRange, groupInfo => new TrecLogGroupInfo(groupInfo));

            if (!loaded || logGroups.Count == 0)
            {
                return;
            }

            // We cannot buffer more samples than we loaded
            Chart.Configuration.BufferSize = (int)Logs.GetLogs().GetByIndex(0).Count;

            ApplyChartUiConfiguration();
            RefreshChartAndLegendData();
        }                   

        /// <summary>
        /// Validates the command availability.
        /// </summary>
        protected override void ValidateCommandAvailability()
        {
            // With no device manager, all device commands are hidden.
            if (DeviceManager == null)
            {
                SetCommonButtonsVisibility(false);
                return;
            }

            // Device commands are hidden when the device manager id equals this fixed id and shown
            // for any other device.
            SetCommonButtonsVisibility(DeviceManager.DeviceManagerId != "AC800-PEC-OFFLINE");
        }

        /// <summary>
        /// Changes only visibility and affects only the device commands; Load, Save, Export and the
        /// other tools keep their state.
        /// </summary>
        private void SetCommonButtonsVisibility(bool visible)
        {
            TrecToolbar.Tools[ReadSingleLogFromDeviceKey].SharedProps.Visible = visible;
            TrecToolbar.Tools[ReadAllLogsFromDeviceKey].SharedProps.Visible = visible;
            TrecToolbar.Tools[ReadLatestLogFromDeviceKey].SharedProps.Visible = visible;
            TrecToolbar.Tools[TriggerDeviceKey].SharedProps.Visible = visible;
            TrecToolbar.Tools[ConfigureKey].SharedProps.Visible = visible;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer-owned component container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The four dock areas host the toolbars of trendToolbarManager on each edge of the module
        /// and are all wired to it in InitializeComponent.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TrendModuleBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TrendModuleBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TrendModuleBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TrendModuleBase_Toolbars_Dock_Area_Bottom;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrecModule));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Load");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReadSingleLogFromDevice");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReadAllLogsFromDevice");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ReadLatestLogFromDevice");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("TriggerDevice");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Configure");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewLogs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearLogs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowEvents");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignLogs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReadSingleLogFromDevice");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ReadLatestLogFromDevice");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReadLatestCurrent");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReadLatestCurrent");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("TriggerDevice");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TriggerCurrent");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TriggerCurrent");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Configure");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReadAllLogsFromDevice");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearLogs");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Load");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportValtatraBinary");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportValtatraASCII");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToImage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportValtatraBinary");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportValtatraASCII");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowEvents");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewLogs");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignLogs");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToImage");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            this._TrendModuleBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TrendModuleBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TrendModuleBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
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
            // 
            // trendToolbarManager
            // 
            this.trendToolbarManager.MenuSettings.ForceSerialization = true;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            resources.ApplyResources(buttonTool9.SharedProps, "buttonTool9.SharedProps");
            buttonTool9.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool1.SharedProps, "buttonTool1.SharedProps");
            buttonTool1.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool10.SharedProps, "buttonTool10.SharedProps");
            buttonTool10.ForceApplyResources = "SharedProps";
            resources.ApplyResources(popupMenuTool12.SharedProps, "popupMenuTool12.SharedProps");
            popupMenuTool12.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool3.SharedProps, "buttonTool3.SharedProps");
            buttonTool3.ForceApplyResources = "SharedProps";
            resources.ApplyResources(popupMenuTool1.SharedProps, "popupMenuTool1.SharedProps");
            popupMenuTool1.ForceApplyResources = "SharedProps";
            popupMenuTool14.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(popupMenuTool14.SharedProps, "popupMenuTool14.SharedProps");
            popupMenuTool14.ForceApplyResources = "SharedProps";
            buttonTool31.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool31.SharedProps, "buttonTool31.SharedProps");
            buttonTool31.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool40.SharedProps, "buttonTool40.SharedProps");
            buttonTool40.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool6.SharedProps, "buttonTool6.SharedProps");
            buttonTool6.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool12.SharedProps, "buttonTool12.SharedProps");
            buttonTool12.ForceApplyResources = "SharedProps";
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool9,
            buttonTool1,
            buttonTool10,
            popupMenuTool12,
            buttonTool3,
            popupMenuTool1,
            popupMenuTool14,
            buttonTool31,
            buttonTool40,
            buttonTool6,
            buttonTool12,
            buttonTool18});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.trendToolbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.trendToolbarManager.ToolbarSettings.ForceSerialization = true;
            appearance1.Image = resources.GetObject("appearance1.Image");
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
            resources.ApplyResources(buttonTool8.SharedProps, "buttonTool8.SharedProps");
            buttonTool8.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance2.Image = PecToolResources.Save;
            buttonTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(buttonTool16.SharedPropsInternal, "buttonTool16.SharedPropsInternal");
            resources.ApplyResources(buttonTool16.SharedProps, "buttonTool16.SharedProps");
            buttonTool16.ForceApplyResources = "SharedProps|SharedPropsInternal";
            popupMenuTool13.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance3.Image = resources.GetObject("appearance3.Image");
            popupMenuTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(popupMenuTool13.SharedPropsInternal, "popupMenuTool13.SharedPropsInternal");
            resources.ApplyResources(buttonTool23.SharedProps, "buttonTool23.SharedProps");
            buttonTool23.ForceApplyResources = "SharedProps";
            popupMenuTool13.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool23});
            resources.ApplyResources(popupMenuTool13.SharedProps, "popupMenuTool13.SharedProps");
            popupMenuTool13.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance4.Image = PecToolResources.ReadLatest;
            buttonTool26.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(buttonTool26.SharedPropsInternal, "buttonTool26.SharedPropsInternal");
            resources.ApplyResources(buttonTool26.SharedProps, "buttonTool26.SharedProps");
            buttonTool26.ForceApplyResources = "SharedProps|SharedPropsInternal";
            popupMenuTool15.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance5.Image = PecToolResources.TriggerPEC;
            popupMenuTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            resources.ApplyResources(popupMenuTool15.SharedPropsInternal, "popupMenuTool15.SharedPropsInternal");
            resources.ApplyResources(buttonTool27.SharedProps, "buttonTool27.SharedProps");
            buttonTool27.ForceApplyResources = "SharedProps";
            popupMenuTool15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool27});
            resources.ApplyResources(popupMenuTool15.SharedProps, "popupMenuTool15.SharedProps");
            popupMenuTool15.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance6.Image = PecToolResources.TriggerLatest;
            buttonTool28.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(buttonTool28.SharedPropsInternal, "buttonTool28.SharedPropsInternal");
            buttonTool28.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            resources.ApplyResources(buttonTool28.SharedProps, "buttonTool28.SharedProps");
            buttonTool28.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance7.Image = PecToolResources.ConfigurePEC;
            buttonTool32.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            resources.ApplyResources(buttonTool32.SharedPropsInternal, "buttonTool32.SharedPropsInternal");
            resources.ApplyResources(buttonTool32.SharedProps, "buttonTool32.SharedProps");
            buttonTool32.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance8.Image = resources.GetObject("appearance8.Image");
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            resources.ApplyResources(buttonTool2.SharedProps, "buttonTool2.SharedProps");
            buttonTool2.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance9.Image = PecToolResources.Clear;
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
            resources.ApplyResources(buttonTool5.SharedProps, "buttonTool5.SharedProps");
            buttonTool5.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance10.Image = PecToolResources.Open;
            buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
            resources.ApplyResources(buttonTool11.SharedProps, "buttonTool11.SharedProps");
            buttonTool11.ForceApplyResources = "SharedProps|SharedPropsInternal";
            popupMenuTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance11.Image = Resources.csv;
            popupMenuTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            resources.ApplyResources(popupMenuTool2.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
            resources.ApplyResources(buttonTool4.SharedProps, "buttonTool4.SharedProps");
            buttonTool4.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool7.SharedProps, "buttonTool7.SharedProps");
            buttonTool7.ForceApplyResources = "SharedProps";
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool7,
            buttonTool20});
            resources.ApplyResources(popupMenuTool2.SharedProps, "popupMenuTool2.SharedProps");
            popupMenuTool2.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance12.Image = Resources.bin;
            buttonTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool13.SharedPropsInternal");
            resources.ApplyResources(buttonTool13.SharedProps, "buttonTool13.SharedProps");
            buttonTool13.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance13.Image = Resources.asci;
            buttonTool14.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            resources.ApplyResources(buttonTool14.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
            resources.ApplyResources(buttonTool14.SharedProps, "buttonTool14.SharedProps");
            buttonTool14.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance14.Image = PecToolResources.TriggerLatest;
            buttonTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            resources.ApplyResources(buttonTool15.SharedPropsInternal, "buttonTool15.SharedPropsInternal");
            resources.ApplyResources(buttonTool15.SharedProps, "buttonTool15.SharedProps");
            buttonTool15.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance15.Image = resources.GetObject("appearance15.Image");
            buttonTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            resources.ApplyResources(buttonTool17.SharedPropsInternal, "buttonTool17.SharedPropsInternal");
            buttonTool17.ForceApplyResources = "SharedPropsInternal";
            appearance16.Image = Resources.markers;
            buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(buttonTool19.SharedPropsInternal, "buttonTool19.SharedPropsInternal");
            buttonTool19.ForceApplyResources = "SharedPropsInternal";
            appearance17.Image = Resources.png;
            buttonTool21.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            resources.ApplyResources(buttonTool21.SharedPropsInternal, "buttonTool21.SharedPropsInternal");
            buttonTool21.ForceApplyResources = "SharedPropsInternal";
            this.trendToolbarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool8,
            buttonTool16,
            popupMenuTool13,
            buttonTool26,
            popupMenuTool15,
            buttonTool28,
            buttonTool32,
            buttonTool2,
            buttonTool5,
            buttonTool11,
            popupMenuTool2,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool17,
            buttonTool19,
            buttonTool21});
            this.trendToolbarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TrendToolbarManagerToolClick);
            // 
            // _TrendModuleBase_Toolbars_Dock_Area_Left
            // 
            this._TrendModuleBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TrendModuleBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._TrendModuleBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TrendModuleBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TrendModuleBase_Toolbars_Dock_Area_Left, "_TrendModuleBase_Toolbars_Dock_Area_Left");
            this._TrendModuleBase_Toolbars_Dock_Area_Left.Name = "_TrendModuleBase_Toolbars_Dock_Area_Left";
            this._TrendModuleBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.trendToolbarManager;
            // 
            // _TrendModuleBase_Toolbars_Dock_Area_Right
            // 
            this._TrendModuleBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TrendModuleBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._TrendModuleBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TrendModuleBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TrendModuleBase_Toolbars_Dock_Area_Right, "_TrendModuleBase_Toolbars_Dock_Area_Right");
            this._TrendModuleBase_Toolbars_Dock_Area_Right.Name = "_TrendModuleBase_Toolbars_Dock_Area_Right";
            this._TrendModuleBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.trendToolbarManager;
            // 
            // _TrendModuleBase_Toolbars_Dock_Area_Top
            // 
            this._TrendModuleBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TrendModuleBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._TrendModuleBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TrendModuleBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TrendModuleBase_Toolbars_Dock_Area_Top, "_TrendModuleBase_Toolbars_Dock_Area_Top");
            this._TrendModuleBase_Toolbars_Dock_Area_Top.Name = "_TrendModuleBase_Toolbars_Dock_Area_Top";
            this._TrendModuleBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.trendToolbarManager;
            // 
            // _TrendModuleBase_Toolbars_Dock_Area_Bottom
            // 
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TrendModuleBase_Toolbars_Dock_Area_Bottom, "_TrendModuleBase_Toolbars_Dock_Area_Bottom");
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.Name = "_TrendModuleBase_Toolbars_Dock_Area_Bottom";
            this._TrendModuleBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.trendToolbarManager;
            // 
            // TrecModule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._TrendModuleBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._TrendModuleBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._TrendModuleBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._TrendModuleBase_Toolbars_Dock_Area_Top);
            this.Name = "TrecModule";
            this.Controls.SetChildIndex(this._TrendModuleBase_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._TrendModuleBase_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._TrendModuleBase_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._TrendModuleBase_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.trendingSlots, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trendingSlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendToolbarManager)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
