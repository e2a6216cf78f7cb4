/*
 * Hosts fast-trend charting for the active device inside the tabbed slots that TrendModuleBase
 * provides. All toolbar clicks reach one key-based dispatcher, which routes them to loading,
 * saving, exporting, recorder setup, start/stop, freeze, merge alignment and pushing stored
 * settings back to a device recorder. The current slot's FastTrendConfiguration holds the shared
 * state: its TrendState, Recorder and LogInfo. ReflectTrendState must run after any change to that
 * state so the update timer, scrollbar and toggle buttons follow it. While Recording, a WinForms
 * timer moves the chart window to the newest common timestamp on each tick, and recorder and
 * device events are re-subscribed whenever the configuration or active device changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Util.Valtatra;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.Serialization;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.UI;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Win.UI.Modules.Trending.Util;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.AC_800PEC_Tool;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Properties;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Settings;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
  public sealed class FastTrendingModule : TrendModuleBase
  {
    /// <summary>
    /// Tool keys shared by the tools built in InitializeComponent and the switch in
    /// TrendToolbarManagerToolClick; changing a value in one place but not the other leaves a
    /// button that does nothing.
    /// </summary>
    private const string LoadKey = "Load";
    private const string SaveKey = "Save";
    private const string ExportKey = "Export";
    private const string ExportValtatraBinKey = "ExportValtatraBinary";
    private const string ExportValtatraAsciiKey = "ExportValtatraASCII";
    private const string ExportToImage = "ExportToImage";
    private const string ConfigureDeviceKey = "ConfigureDevice";
    private const string FreezeKey = "Freeze";
    private const string StartRecordingKey = "StartRecording";
    private const string ClearLogsKey = "ClearLogs";
    private const string NewLogsKey = "NewLogs";
    private const string ApplyToSystemKey = "ApplyToSystem";
    private const string AlignDataKey = "AlignData";

    /// <summary>
    /// Used to resolve the fast-trending data, export and temp folders, and handed to the recorder
    /// browser dialog.
    /// </summary>
    private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
    private readonly IUserGroupHandler _userGroupHandler;
    /// <summary>
    /// Source of the sample-count limits and chart update interval read through TrendSettings.
    /// </summary>
    private readonly FastTrendSettingsProvider _fastTrendSettingsProvider;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Drives live chart scrolling; it should run only while the state is Recording, which
    /// ReflectTrendState enforces and UpdateTimerTick double-checks.
    /// </summary>
    private Timer updateTimer;

    private FastTrendSettings TrendSettings
    {
      get { return _fastTrendSettingsProvider.Model; }
    }

    private UltraToolbar FastTrendingToolbar
    {
      // The toolbar created under this key in InitializeComponent; InitTrendingInternal re-docks
      // it.
      get { return trendToolbarManager.Toolbars["UltraToolbarFastTrending"]; }
    }

    private UltraToolbarsManager ToolbarsManager
    {
      get { return trendToolbarManager; }
    }

    private FastTrendConfiguration TrendConfiguration
    {
      // The base Configuration is always created by CreateTrendConfigurationInstance or
      // InitRecording here, so the cast relies on those factories producing
      // FastTrendConfiguration.
      get { return (FastTrendConfiguration)Configuration; }
    }

    private bool MergeInProgres
    {
      get
      {
        // True once a mergeable recording has been loaded into the slot; saving is refused in that
        // case.
        return LogInfo is MergeableLogGroupInfo;
      }
    }

    /// <summary>
    /// Runs designer initialisation first, so the toolbar tools and the timer exist before the
    /// public constructor enables or disables tools by key.
    /// </summary>
    private FastTrendingModule(IEditorProvider editorProvider, ILogInfoControlProvider logInfoControl, Core.Platform.Util.IDataPointFormatter dataPointFormatter)
      : base(editorProvider, logInfoControl, dataPointFormatter, null)
    {
      InitializeComponent();
    }

    public FastTrendingModule(
      AppEnvironmentSettingsProvider appEnvironmentSettings,
      IUserGroupHandler userGroupHandler,
      IEditorProvider editorProvider,
      IAvailabilitySource availabilitySource,
      ILogInfoControlProvider logInfoControl,
      FastTrendSettingsProvider fastTrendSettingsProvider,
      Core.Platform.Util.IDataPointFormatter dataPointFormatter)
      : this(editorProvider, logInfoControl, dataPointFormatter)
    {
      // availabilitySource is used without a check below, so only these four arguments are
      // validated.
      if (appEnvironmentSettings == null)
        throw new ArgumentNullException("appEnvironmentSettings");
      if (userGroupHandler == null)
        throw new ArgumentNullException("userGroupHandler");
      if (logInfoControl == null)
        throw new ArgumentNullException("logInfoControl");
      if (fastTrendSettingsProvider == null)
        throw new ArgumentNullException("fastTrendSettingsProvider");

      _appEnvironmentSettings = appEnvironmentSettings;
      _userGroupHandler = userGroupHandler;
      _fastTrendSettingsProvider = fastTrendSettingsProvider;

      // Called only after the provider fields are assigned, because the base initialisation can
      // lead to overrides here that read them.
      this.InitControl();
      // The Configure Device button is enabled only when the availability source grants this
      // permission key.
      ToolbarsManager.Tools[ConfigureDeviceKey].SharedProps.Enabled = availabilitySource.IsAvailable("PecTool/FastTrending/ChangeRecordingConfiguration");
      // Align stays off until LoadDataFromDisk loads a mergeable recording.
      ToolbarsManager.Tools[AlignDataKey].SharedProps.Enabled = false;
    }

    protected override void InitControl()
    {
      base.InitControl();
      // Lets freezing from the chart axis itself move the trend state, not only the Freeze toolbar
      // button.
      Chart.ChartWrapper.XAxis.FrozenChanged += FrozenChanged;
    }

    protected override void OnConfigurationChanged(TrendConfiguration oldConfiguration, TrendConfiguration newConfiguration)
    {
      base.OnConfigurationChanged(oldConfiguration, newConfiguration);

      // The old configuration is unhooked first so that a configuration that is no longer shown
      // cannot change the toolbar state through its recorder.
      if (oldConfiguration != null)
        ((FastTrendConfiguration)oldConfiguration).RecorderChanged -=
          FastTrendingModuleRecorderChanged;

      if (newConfiguration == null)
        return;

      ((FastTrendConfiguration)newConfiguration).RecorderChanged += FastTrendingModuleRecorderChanged;

      ReflectRecordingState();
    }

    private void FastTrendingModuleRecorderChanged(object sender, RecorderChangedEventArgs e)
    {
      // Moves the IsRecordingChanged subscription to the newly assigned recorder so that only the
      // current recorder triggers state updates.
      if (e.OldRecorder != null)
        e.OldRecorder.IsRecordingChanged -= NewRecorderIsRecordingChanged;

      if (e.NewRecorder != null)
        e.NewRecorder.IsRecordingChanged += NewRecorderIsRecordingChanged;

      ReflectRecordingState();
    }

    private void NewRecorderIsRecordingChanged(object sender, EventArgs e)
    {
      ReflectRecordingState();
    }

    private void ReflectRecordingState()
    {
    }

    private void FrozenChanged(object sender, EventArgs e)
    {
      var xAxis = sender as IXAxis;
      if (xAxis == null)
        return;

      // Only a live trend is frozen; FreezeChart throws InvalidOperationException unless the state
      // is Recording or already PlaybackFromStatic.
      if (xAxis.IsFrozen && Configuration.TrendState != TrendState.Stopped && Configuration.TrendState != TrendState.PlaybackFromDisplayRange)
        FreezeChart();
    }

    protected override void InitTrendingInternal()
    {
      // The active device is assigned before the base initialisation runs.
      DeviceManager = AppEnvironment.ActiveDevice;
      base.InitTrendingInternal();
      // Places the fast-trending toolbar and the time-measure toolbar side by side in the first
      // row, and the trend toolbar in the second row.
      FastTrendingToolbar.DockedRow = 0;
      FastTrendingToolbar.DockedColumn = 0;
      TimeMeasureToolbar.DockedRow = 0;
      TimeMeasureToolbar.DockedColumn = 1;
      TrendToolbar.DockedRow = 1;
      TrendToolbar.DockedColumn = 0;
      // Replaces the designer's default interval with the configured chart update interval.
      updateTimer.Interval = TrendSettings.ChartUpdateInterval;
      ReflectTrendState();
    }

    protected override void InitTimeRanges()
    {
      // The allowed range limits are always applied; the base restore of the visible window runs
      // only when both saved timestamps are set, since DateTime.MinValue marks an unset timestamp.
      SetChartRanges();

      if (Configuration.FirstVisibleTimestamp == DateTime.MinValue ||
          Configuration.LastVisibleTimestamp == DateTime.MinValue)
        return;

      base.InitTimeRanges();
    }

    protected override string TrendConfigurationFolderName
    {
      get
      {
        return FastTrendingUtil.FastTrendingFolder;
      }
    }

    protected override TrendConfiguration CreateTrendConfigurationInstance(
      IDeviceInformation deviceInfo,
      int tabIndex,
      XElement formatSettings)
    {
      // A new slot starts Idle with an empty LogGroup; saved format settings are applied only when
      // supplied.
      FastTrendConfiguration configuration = formatSettings == null ? new FastTrendConfiguration(deviceInfo.DeviceId, tabIndex) :
        new FastTrendConfiguration(deviceInfo.DeviceId, tabIndex, formatSettings);
      LogGroup logGroup = new LogGroup();
      configuration.LogInfo = new LogGroupInfo(logGroup, deviceInfo);
      configuration.TrendState = TrendState.Initializing;
      // A horizontal legend is a default for new slots only, so it never overrides a restored
      // layout.
      if (formatSettings == null)
        configuration.LegendConfiguration.Orientation = Orientation.Horizontal;
      return configuration;
    }

    private void Configure()
    {
      IFastTrendingRecorder oldRecorder = TrendConfiguration.Recorder;
      // Recorded before the dialog opens, to detect afterwards that the recorder was stopped while
      // the dialog was shown.
      bool showRestartRecorderQuestion = oldRecorder != null && oldRecorder.IsRecording;

      // The browser only offers data points whose data type the chart can draw.
      System.Collections.Generic.IEnumerable<CTDataType> typesSupportedByChart = Chart.GetSupportedTypes();

      using (var recorderBrowser = new FTRecorderBrowser(AppEnvironment.ActiveDevice,
        (descriptor => typesSupportedByChart.Contains(descriptor.DataType)), _appEnvironmentSettings, _userGroupHandler))
      {
        var updateEnable = updateTimer.Enabled;

        // The timer is stopped while the dialog is open and restored after it closes.
        updateTimer.Enabled = false;
        DialogResult result = recorderBrowser.ShowDialog(this);

        if (result != DialogResult.OK)
        {
          // On cancel, a recorder that was running before but is stopped now leaves stale data, so
          // the slot is cleared; otherwise the timer goes back to its previous state.
          if (showRestartRecorderQuestion && !oldRecorder.IsRecording)
          {
            ClearCurrentConfigurationSlot();
          }
          else
          {
            updateTimer.Enabled = updateEnable;
          }
          return;
        }

        // Only a recorder the dialog left running gets a new slot configuration; an OK without a
        // running recorder clears the slot.
        IFastTrendingRecorder recorder = recorderBrowser.SelectedRecorder;
        if ((recorder != null) && (recorder.IsRecording))
        {
          // New record was started.
          InitRecording(recorder);
        }
        else
        {
          // No record was started.
          ClearCurrentConfigurationSlot();
        }
      }
    }

    private void UpdateTimerTick(object sender, EventArgs e)
    {
      // A stray tick after the state left Recording switches the timer off instead of moving the
      // chart.
      if (Configuration.TrendState != TrendState.Recording)
      {
        updateTimer.Enabled = false;
        return;
      }

      if (Logs == null || Logs.HasNoData)
        return;

      try
      {
        int samplingIntervalInMiliseconds = TrendConfiguration.SamplingInterval;
        int visibleRange = Chart.Configuration.VisibleRange;

        // A zero visible range is derived from the default sample count, for example 2000 samples
        // × 5 ms / 1000 = 10; results below 1, such as 500 × 1 / 1000 = 0, are raised to 1.
        if (visibleRange == 0)
        {
          visibleRange = TrendSettings.DefaultDisplayedSamples * samplingIntervalInMiliseconds;
          visibleRange /= 1000;
          if (visibleRange == 0)
            visibleRange = 1;
        }

        // The window ends at the last timestamp all logs share, so no curve is drawn past the
        // newest data of the slowest log.
        DateTime lastCommonTimestamp = Logs.GetLastCommonTimestamp();
        DateTime firstTimestamp = lastCommonTimestamp.AddMilliseconds(visibleRange * -1);

        Chart.SetTimeRange(firstTimestamp, lastCommonTimestamp, true);

        int maxDisplayedSamples = TrendSettings.MaxDisplayedSamples;
        // Zoom out stays available while the window is below the maximum. For example, 10000
        // samples × 2 ms / 1000 − 1 = 19, so a window of 10 enables it.
        ZoomOutButton.SharedProps.Enabled = (visibleRange) < (maxDisplayedSamples * samplingIntervalInMiliseconds / 1000 - 1);
      }
      catch
      {
        StopChart();
        throw;
      }
    }

    protected bool LoadDataFromDisk(DirectoryInfo rootFolder, int maxTimeRange)
    {
      // The delegate runs inside the base load routine; returning false reports the load as
      // cancelled or failed.
      return LoadFromDiskCommon(maxTimeRange, delegate(int tabIndex)
      {
        ILogGroupInfo loadedLogGroupInfo;
        bool mergeableInfoLoaded;
        // The last flag tells the loader whether the current slot already has a backing group
        // file.
        bool loadSuccessful = TrendingUtil.LoadFromDisk(rootFolder, out loadedLogGroupInfo, out mergeableInfoLoaded, Configuration.LogInfo.GroupFile != null, LogInfoControlProvider);
        if (!loadSuccessful)
          return false;
        if (!mergeableInfoLoaded)
        {
          //We are loading a normal log; unmerge may be performed when loading merge
          ToolbarsManager.Tools[AlignDataKey].SharedProps.Enabled = false;
        }
        else //mergeableInfoLoaded
        {
          MergeableLogGroupInfo mergedLogGroupInfo;

          //if current log is merge add it to edit section
          if (Configuration.LogInfo is MergeableLogGroupInfo)
          {
            MergeableLogGroupInfo logGroupInfo = Configuration.LogInfo as MergeableLogGroupInfo;
            LogGroupInfo firstLogGroupInfo = LogDeserializer.ReadLogGroupInfo(logGroupInfo.MergedGroups.First().LogGroupInfo.GroupFile);
            LogDeserializer.ReadLogs(firstLogGroupInfo);
            mergedLogGroupInfo = new MergeableLogGroupInfo(firstLogGroupInfo);
            foreach (MergeInfo mi in logGroupInfo.MergedGroups.Skip(1))
            {
              firstLogGroupInfo = LogDeserializer.ReadLogGroupInfo(mi.LogGroupInfo.GroupFile);
              LogDeserializer.ReadLogs(firstLogGroupInfo);
              mergedLogGroupInfo.MergeWith(firstLogGroupInfo);
            }
          }
          else
          {
            // With no merge open, the slot's current recording becomes the first member of a new
            // merge.
            LogGroupInfo firstLogGroupInfo = LogDeserializer.ReadLogGroupInfo(Configuration.LogInfo.GroupFile);
            LogDeserializer.ReadLogs(firstLogGroupInfo);
            mergedLogGroupInfo = new MergeableLogGroupInfo(firstLogGroupInfo);
          }

          //if loaded file is already in edit section cancel load action
          if (mergedLogGroupInfo.GetMergedLogs().Any(info => info.GroupFile.FullName == loadedLogGroupInfo.GroupFile.FullName))
            return false;

          //import new log to edit section
          mergedLogGroupInfo.MergeWith(loadedLogGroupInfo);
          loadedLogGroupInfo = mergedLogGroupInfo;

          //allow for unmerge
          ToolbarsManager.Tools[AlignDataKey].SharedProps.Enabled = true;
        }

        // Shows the result, single or merged, in the slot; tabIndex is passed by reference so the
        // base routine can move to another slot.
        HandleSingleLogInfo(loadedLogGroupInfo, maxTimeRange, ref tabIndex);
        return true;
      });
    }

    private void LoadFile()
    {
      // The timer is disabled for the load; on failure ReflectTrendState switches it back on if
      // the slot is still recording.
      updateTimer.Enabled = false;
      LogGroup storedLogs = null;
      // Display-range playback logs are held here and cleared only after a successful load, so a
      // failed load keeps the data already shown.
      if (TrendConfiguration.TrendState == TrendState.PlaybackFromDisplayRange)
        storedLogs = Logs;
      
      string dataLocation = FastTrendingUtil.GetFastTrendingDataFolder(_appEnvironmentSettings, false);
      DirectoryInfo folder = new DirectoryInfo(dataLocation);
      bool success = LoadDataFromDisk(folder, Chart.Configuration.MinimumRange);
      if (success)
      {
        if (storedLogs != null)
          storedLogs.Clear(true);

        // A recording loaded from disk can now be pushed back to the device through Apply to
        // System.
        ToolbarsManager.Tools[ApplyToSystemKey].SharedProps.Enabled = true;
      }
      else
      {
        ReflectTrendState();
      }
    }

    private void SaveFile()
    {
      if (Logs == null || Logs.Count == 0)
      {
        Dialogs.ShowInformation(FastTrending.Properties.Resources.NoTrendDataAvailableForExport);
        return;
      }

      if (MergeInProgres)
      {
        Dialogs.ShowInformation(FastTrending.Properties.Resources.SavingDisabled);
        return;
      }

      // The recorder's settings are written into the group properties before saving, and
      // ApplyToSystem later reads them back under their property keys.
      if (TrendConfiguration.Recorder != null)
      {
        FastTrendingUtil.SetFastTrendingProperties(LogInfo, TrendConfiguration.Recorder);
      }

      string fileName;
      // Live data gets a new name from the device name and a timestamp, while a loaded recording
      // keeps its own name.
      if (Configuration.DisplaysLiveData)
      {
        string deviceName = LogInfo.DeviceInfo.DeviceName;
        fileName = CommonTrendingUtil.GetLogFileNameWithTimestamp(deviceName);
      }
      else
      {
        fileName = LogInfo.Name;
      }

      // The false argument selects the same data folder that LoadFile reads from, unlike the
      // export folder used by GetExportFileLocation.
      string folder = FastTrendingUtil.GetFastTrendingDataFolder(_appEnvironmentSettings, false);

      SaveLogs(folder, fileName);
    }

    /// <summary>
    /// A null format comes from the Export menu key; DataFileType.Ascii and DataFileType.Binary are
    /// chosen by the VALTATRA sub-items.
    /// </summary>
    private void ExportFile(DataFileType? outputFormat)
    {
      string localPath, folder;
      GetExportFileLocation(out folder, out localPath);
      // Both outputs are null when there is nothing to export, and the user has already been told,
      // so the method just returns.
      if (string.IsNullOrWhiteSpace(localPath) || string.IsNullOrWhiteSpace(folder))
        return;

      ExportLogs(folder, localPath, outputFormat);
    }

    private void ExportImage()
    {
      string localPath, folder;
      GetExportFileLocation(out folder, out localPath);
      if (string.IsNullOrWhiteSpace(localPath) || string.IsNullOrWhiteSpace(folder))
        return;

      ExportLogsImage(folder, localPath);
    }

    /// <summary>
    /// Shared by the data and image exports: the name comes from the log data and the folder from
    /// the fast-trending folder with the true flag.
    /// </summary>
    private void GetExportFileLocation(out string folder, out string fileName)
    {
      if (Logs == null || Logs.Count == 0)
      {
        Dialogs.ShowInformation(FastTrending.Properties.Resources.NoTrendDataAvailableForExport);
        fileName = null;
        folder = null;
        return;
      }

      if (TrendConfiguration.Recorder != null)
      {
        FastTrendingUtil.SetFastTrendingProperties(LogInfo, TrendConfiguration.Recorder);
      }

      fileName = LogInfo.Data.Name;
      folder = FastTrendingUtil.GetFastTrendingDataFolder(_appEnvironmentSettings, true);
    }

    protected override void OnTrendingTabChanged(object sender, SelectedTabChangedEventArgs e)
    {
      // Ignored while the module initialises and on the first selection, when there is no previous
      // slot to leave.
      if (IsInitializing || e.PreviousSelectedTab == null)
        return;

      updateTimer.Enabled = false;

      try
      {
        base.OnTrendingTabChanged(sender, e);

        // When the slot's recorder is still running but now returns a different LogGroup, the slot
        // is rebuilt from the recorder and the base tab switch is run again so the chart binds to
        // the new data.
        if (TrendConfiguration.Recorder != null &&
            TrendConfiguration.Recorder.IsRecording &&
            !TrendConfiguration.LogInfo.Data.Equals(TrendConfiguration.Recorder.GetRecordedData()))
        {
          RefreshConfiguration();
          base.OnTrendingTabChanged(sender, e);
        }

        ReflectTrendState();
      }
      catch (KeyNotFoundException)
      {
        if (TrendConfiguration.IsRecording)
        {
          MagicRestart();
          base.OnTrendingTabChanged(sender, e);
        }
      }
      finally
      {
        ReflectTrendState();
      }
    }

    private void FreezeUnfreeze(StateButtonTool stateButtonTool)
    {
      // The axis frozen flag always follows the button, but the trend state changes only when the
      // button is enabled, which ReflectTrendState allows only while recording.
      Chart.ChartWrapper.XAxis.IsFrozen = stateButtonTool.Checked;
      if (!stateButtonTool.SharedProps.Enabled)
        return;

      // If FrozenChanged has already frozen the chart, FreezeChart returns early for
      // PlaybackFromStatic, so the second call changes nothing.
      if (stateButtonTool.Checked)
        FreezeChart();
      else
        UnFreezeChart();
    }

    private void ApplyToSystem()
    {
      if (LogInfo == null)
        return;

      // The recorder name saved with the recording identifies which device recorder receives the
      // settings.
      CTProperty cp = LogInfo.GroupProperties.TryGetByKey("recorder-name");
      if (cp == null || cp.Value == null)
      {
        Dialogs.ShowWarning(this, Resource1.CantApplyAettings);
        return;
      }
      string recorderName = cp.Value.ToString();

      IDeviceManager deviceManager = null;
      try
      {
        // An unknown device id throws ArgumentException; it is logged and shown, and deviceManager
        // stays null so the method returns next.
        deviceManager = AppEnvironment.DeviceRegistry.GetDeviceManager(TrendConfiguration.DeviceId);
      }
      catch (ArgumentException ex)
      {
        string msg = string.Format(Resource1.CantApplyAettingsDevice, TrendConfiguration.DeviceId);
        CTLog.Instance.Log(msg, ex);
        Dialogs.ShowWarning(this, msg);
      }

      if (deviceManager == null)
        return;

      if (!deviceManager.IsConnected)
      {
        string msg = string.Format(Resource1.CantApplySettingsDeviceNotConnected, TrendConfiguration.DeviceId);
        Dialogs.ShowWarning(this, msg);
        return;
      }

      IFastTrendingRecorderManager recordingManager = deviceManager.ServiceProvider.TryGetDeviceService<IFastTrendingRecorderManager>();
      if (recordingManager == null)
      {
        string msg = string.Format(Resource1.CantApplySettingsNoFastTrendingService, TrendConfiguration.DeviceId);
        Dialogs.ShowWarning(this, msg);
        return;
      }

      FastTrendingRecorderCollection deviceRecorders = recordingManager.GetRecorders();
      // Recorders are matched by name; SingleOrDefault throws if two recorders on the device share
      // that name.
      IFastTrendingRecorder deviceRecorder = deviceRecorders.SingleOrDefault(r => r.Name == recorderName);
      if (deviceRecorder == null)
      {
        string msg = string.Format(Resource1.CantApplySettingsDeviceNoRecorder, TrendConfiguration.DeviceId, recorderName);
        Dialogs.ShowWarning(this, msg);
        return;
      }
      // Only the three intervals stored with the recording override the clone; every other setting
      // keeps the device's current value.
      IFastTrendingConfiguration configClone = deviceRecorder.GetCurrentConfigurationClone();

      cp = LogInfo.GroupProperties.TryGetByKey("refresh-interval");
      if (cp != null && cp.Value != null)
      {
        configClone.RefreshInterval = (int)cp.Value;
      }
      cp = LogInfo.GroupProperties.TryGetByKey("sampling-interval");
      if (cp != null && cp.Value != null)
      {
        configClone.SamplingInterval = (int)cp.Value;
      }
      cp = LogInfo.GroupProperties.TryGetByKey("max-buffered-samples");
      if (cp != null && cp.Value != null)
      {
        configClone.MaxLogSize = (int)cp.Value;
      }

      // The recorded point list is rebuilt from the loaded logs, keeping each log's index and data
      // point descriptor; every log must be a StaticFileLog or the cast throws.
      configClone.RecordedDataPoints.Clear();
      foreach (IDataPointLog log in Logs)
      {
        StaticFileLog sfl = (StaticFileLog)log;
        RENLEZA.Core.Platform.Util.ListedDataPoint ldp = new RENLEZA.Core.Platform.Util.ListedDataPoint()
          {
            Index = sfl.LogIndex,
            MonitoredDataPoint = sfl.LoggedDataPoint.Descriptor
          };
        configClone.RecordedDataPoints.Add(ldp);
      }

      recordingManager.SetConfiguration(configClone, delegate(ConfigurationRequestResult obj)
      {
        return;
      });

      string localTemp = FastTrendingUtil.GetFastTrendingTempFolder(_appEnvironmentSettings);

      // The slot is bound to the device recorder before starting it, so RestartRecording and later
      // state checks see this recorder.
      TrendConfiguration.Recorder = deviceRecorder;
      deviceRecorder.StartRecorder(localTemp);

      // RestartRecording keeps the slot's virtual groups and disabled points; if the recorder
      // failed to start, the slot is cleared instead.
      if (deviceRecorder.IsRecording)
      {
        RestartRecording(deviceRecorder);
      }
      else
      {
        ClearCurrentConfigurationSlot();
      }

      // Disabled until another recording is loaded, because the slot now shows live data.
      trendToolbarManager.Tools[ApplyToSystemKey].SharedProps.Enabled = false;
    }

    protected override void AfterActiveDeviceChange(object sender, DeviceChangeEventArgs e)
    {
      base.AfterActiveDeviceChange(sender, e);

      // The configuration-change subscription follows the active device, so only the current
      // device's recorder manager can trigger a restart.
      if (e.OldDevice != null)
      {
        IFastTrendingRecorderManager oldManager = e.OldDevice.ServiceProvider.TryGetDeviceService<IFastTrendingRecorderManager>();
        if (oldManager != null)
        {
          oldManager.RecorderConfigurationChanged -= OnRecorderConfigurationChanged;
        }
      }
      if (e.NewDevice != null)
      {
        IFastTrendingRecorderManager newManager = e.NewDevice.ServiceProvider.TryGetDeviceService<IFastTrendingRecorderManager>();
        if (newManager != null)
        {
          newManager.RecorderConfigurationChanged += OnRecorderConfigurationChanged;
        }
      }
    }

    private void StartRecording()
    {
      try
      {
        // The toolbar has already flipped the toggle before this runs, so Checked is the requested
        // state: unchecked means stop and checked means start.
        StateButtonTool recorderToggle = GetToggleButton(StartRecordingKey);

        // Without a device id the toggle is reset to unchecked; every other early return below
        // leaves the toggle as the user set it.
        if (string.IsNullOrEmpty(TrendConfiguration.DeviceId))
        {
          recorderToggle.Checked = false;
          return;
        }

        IDeviceManager deviceManager = AppEnvironment.DeviceRegistry.GetDeviceManager(TrendConfiguration.DeviceId);
        if (deviceManager == null)
          return;
        if (deviceManager.IsConnected)
        {
          IFastTrendingRecorderManager recordingManager = deviceManager.ServiceProvider.TryGetDeviceService<IFastTrendingRecorderManager>();
          if (recordingManager == null)
            return;

          IFastTrendingRecorder deviceRecorder = TrendConfiguration.Recorder;
          if (deviceRecorder == null)
            return;

          if (!recorderToggle.Checked)
          {
            // StopChart requires the Recording state and throws InvalidOperationException from any
            // other state.
            if (TrendConfiguration.TrendState == TrendState.Freeze)
              UnFreezeChart();
            deviceRecorder.StopRecorder(false);
            StopChart();
          }
          else
          {
            string localTemp = FastTrendingUtil.GetFastTrendingTempFolder(_appEnvironmentSettings);

            deviceRecorder.StartRecorder(localTemp);

            if (deviceRecorder.IsRecording)
            {
              RestartRecording(deviceRecorder);
            }
            else
            {
              ClearCurrentConfigurationSlot();
            }
          }
        }
      }
      catch (Exception)
      {
      }
    }

    protected override void OnVisibleChartRangeChanged(object sender, System.EventArgs e)
    {
      // VisibleRange is scaled by 1000 here; zero means the chart shows all data, so the buffer is
      // left alone.
      int maxVisibleRangeMs = Chart.Configuration.VisibleRange * 1000;
      if (maxVisibleRangeMs == 0)
      {
        //All data is displayed, chart initialised to display all data.
        return;
      }
      int sampleInterval = TrendConfiguration.SamplingInterval;

      // One sample per interval plus one for the closing endpoint, for example 10 × 1000 / 5 =
      // 2000, giving a buffer of 2001.
      int bufferSize = maxVisibleRangeMs / sampleInterval;
      Chart.Configuration.BufferSize = bufferSize + 1;
    }

    private void OnRecorderConfigurationChanged(object sender, FastTrendingConfigurationEventArgs e)
    {
      // Recorder manager events can arrive off the UI thread; Invoke re-runs this handler
      // synchronously on the control's thread before any control is touched.
      if (InvokeRequired)
      {
        Invoke(new EventHandler<FastTrendingConfigurationEventArgs>(OnRecorderConfigurationChanged), sender, e);
        return;
      }

      // Restarts only when this slot's own recorder, on this slot's device, is recording and the
      // set of sampled items changed; other configuration edits are ignored.
      if (TrendConfiguration.IsRecording
          && TrendConfiguration.Recorder.IsRecording
          && e.SampledItemsChanged
          && TrendConfiguration.Recorder.RecorderId == e.Recorder.RecorderId
          && TrendConfiguration.DeviceId == e.Recorder.ParentDeviceId)
      {
        MagicRestart();
      }
    }

    private void MagicRestart()
    {
      // StartRecording reads the toggle instead of taking a parameter, so the toggle is set before
      // each call: first unchecked to stop, then checked to start.
      StateButtonTool recorderToggle = GetToggleButton(StartRecordingKey);
      recorderToggle.Checked = false;
      StartRecording();
      recorderToggle.Checked = true;
      StartRecording();
    }

    protected override void CleanUpConfiguration()
    {
      // Stopped before the base tears the configuration down, so no tick runs against a
      // configuration that is being removed.
      updateTimer.Enabled = false;
      base.CleanUpConfiguration();
    }

    protected override void DisposeConfiguration()
    {
      // Display-range playback logs are cleared here, matching their cleanup in LoadFile.
      if (Logs != null && TrendConfiguration.TrendState == TrendState.PlaybackFromDisplayRange)
        Logs.Clear(true);

      base.DisposeConfiguration();
    }

    protected override void ShowLogInfo()
    {
      using (TrendLogGroupInfoDialog dialog = new TrendLogGroupInfoDialog(Configuration.LogInfo))
      {
        dialog.ShowDialog(this);
      }
    }

    protected override void ShowTrendInfo()
    {
      ILogGroupInfo logInfo = Configuration.LogInfo;
      if (logInfo == null || Logs == null)
        return;

      // For recording slots this is the "device / recorder" name set by InitRecording or
      // RestartRecording.
      string trendInfo = Logs.Name;

      SetTrendInfoText(trendInfo);
    }

    private void TrendToolbarManagerToolClick(object sender, ToolClickEventArgs e)
    {
      switch (e.Tool.Key)
      {
        case LoadKey:
          LoadFile();
          break;
        case SaveKey:
          SaveFile();
          break;
        case ExportKey:
          // The Export menu entry itself exports with no VALTATRA format chosen.
          ExportFile(null);
          break;
        case ExportValtatraAsciiKey:
          ExportFile(DataFileType.Ascii);
          break;
        case ExportValtatraBinKey:
          ExportFile(DataFileType.Binary);
          break;
        case ExportToImage:
          ExportImage();
          break;
        case ConfigureDeviceKey:
          Configure();
          break;
        case FreezeKey:
          FreezeUnfreeze((StateButtonTool)e.Tool);
          break;
        case StartRecordingKey:
          StartRecording();
          break;
        case ClearLogsKey:
          ClearsConfigurationSlots();
          // Once the slots are cleared there is no stored recording left to apply.
          trendToolbarManager.Tools[ApplyToSystemKey].SharedProps.Enabled = false;
          break;
        case NewLogsKey:
          CreateNewTab();
          break;
        case ApplyToSystemKey:
          ApplyToSystem();
          break;
        case AlignDataKey:
          AlignData();
          break;
      }
    }

    private void AlignData()
    {
      //if there is no open merge then return
      var mergeableLogInfo = LogInfo as MergeableLogGroupInfo;
      if (mergeableLogInfo == null)
        return;

      //Get AlignmentData of selected files
      List<AlignmentData> edit = mergeableLogInfo.MergedGroups.Select(mergeInfo => new AlignmentData(mergeInfo)).ToList();

      //Open unmerge (align) dialog
      using (DataAlignmentSettingsDialog dialog = new DataAlignmentSettingsDialog(edit))
      {
        if (dialog.ShowDialog(this) != DialogResult.OK)
          return;

        //Apply new settings
        ApplyChartUiConfiguration();
        RefreshChartAndLegendData();
      }
    }

    #region Trend state handling

    private void CheckState(IEnumerable<TrendState> correctStates)
    {
      if (correctStates.Contains(Configuration.TrendState))
        return;

      // The current state appears in the message so an illegal transition can be traced.
      throw new InvalidOperationException(string.Format("Invalid state: {0}", Configuration.TrendState));
    }

    private void CheckState(TrendState correctState)
    {
      CheckState(new[] {correctState});
    }

    private void ReflectTrendState()
    {
      TrendState state = TrendConfiguration.TrendState;
      // A recorder that stopped by itself, without going through StopChart, demotes the slot from
      // Recording to Stopped here.
      if ((TrendConfiguration.Recorder != null) && (state == TrendState.Recording) && !TrendConfiguration.Recorder.IsRecording)
      {
        TrendConfiguration.TrendState = TrendState.Stopped;
        state = TrendState.Stopped;
      }
      updateTimer.Enabled = state == TrendState.Recording;

      bool showScrollbar = false;
      // The scrollbar is shown only when the window is not being moved by the timer: Stopped and
      // both playback states.
      if (state == TrendState.Stopped || state == TrendState.Freeze || state == TrendState.PlaybackFromDisplayRange)
      {
        showScrollbar = true;
      }
      Chart.ShowScrollBar = showScrollbar;

      StateButtonTool freezeToggle = GetToggleButton(FreezeKey);
      // Freeze is usable only while the slot records, and it is checked exactly when the trend is
      // frozen (PlaybackFromStatic).
      freezeToggle.SharedProps.Enabled = TrendConfiguration.IsRecording;
      freezeToggle.Checked = (state == TrendState.Freeze);

      StateButtonTool recorderToggle = GetToggleButton(StartRecordingKey);
      recorderToggle.SharedProps.Enabled = TrendConfiguration.DeviceId != "";
      recorderToggle.Checked = TrendConfiguration.IsRecording;
    }

    private StateButtonTool GetToggleButton(string key)
    {
      return (StateButtonTool)ToolbarsManager.Tools[key];
    }

    private void FreezeChart()
    {
      // Freezing twice is a no-op; any other state except Recording throws.
      if (Configuration.TrendState == TrendState.Freeze)
        return;
      CheckState(TrendState.Recording);
      TrendConfiguration.TrendState = TrendState.Freeze;
      ReflectTrendState();
    }

    private void UnFreezeChart()
    {
      // Unfreezing a trend that is already live is a no-op; otherwise it must be frozen.
      if (TrendConfiguration.TrendState == TrendState.Recording)
        return;
      CheckState(TrendState.Freeze);
      TrendConfiguration.TrendState = TrendState.Recording;
      ReflectTrendState();
    }

    #endregion

    #region Private methods

    private void InitRecording(IFastTrendingRecorder recorder)
    {
      updateTimer.Enabled = false;
      // Unlike RestartRecording, this creates a new configuration object for the selected tab,
      // copying only UI settings from the current one.
      FastTrendConfiguration configuration = new FastTrendConfiguration(recorder, TrendingTabs.SelectedTab.Index);
      configuration.UpdateUiSettings(TrendConfiguration, false);
      configuration.CursorMode = CursorMode.Range;
      IDeviceInformation deviceInformation = recorder.GetDeviceInformation();
      LogGroup logGroup = recorder.GetRecordedData();
      logGroup.Name = string.Format("{0} / {1}", deviceInformation.DeviceName, recorder.Name);
      configuration.LogInfo = new LogGroupInfo(logGroup, deviceInformation);
      configuration.TrendState = TrendState.Recording;
      // Writes the recorder's settings into the log group properties so a save keeps them for
      // ApplyToSystem.
      FastTrendingUtil.SetFastTrendingProperties(configuration.LogInfo, recorder);

      //Replace old configuration with new
      UpdateCurrentConfigurations(configuration, true);
    }

    private void RestartRecording(IFastTrendingRecorder recorder)
    {
      updateTimer.Enabled = false;

      FastTrendConfiguration oldConf = TrendConfiguration;
      // Read while LogInfo is still the old one, because LogInfo is replaced below and the
      // disabled flags would be lost.
      IEnumerable<int> disabledDpIds = GetDisabledDpIds();
      IDeviceInformation deviceInformation = recorder.GetDeviceInformation();
      LogGroup logGroup = recorder.GetRecordedData();
      logGroup.Name = string.Format("{0} / {1}", deviceInformation.DeviceName, recorder.Name);

      // Must run before LogInfo is replaced, since it edits the old virtual groups, which are then
      // carried into the new LogGroupInfo.
      RemoveInvalidLogsFromVirtualGroups(logGroup);

      oldConf.LogInfo = new LogGroupInfo(null, logGroup, deviceInformation, oldConf.LogInfo.VirtualGroups);

      // Re-disables the same data points by id; ids no longer present in the new recording are
      // skipped.
      foreach (var entry in disabledDpIds.Select(t => oldConf.LogInfo.LogEntries.TryGetByDataPoint(t)).Where(entry => entry != null))
      {
        entry.Enabled = false;
      }

      oldConf.TrendState = TrendState.Recording;
      FastTrendingUtil.SetFastTrendingProperties(oldConf.LogInfo, recorder);

      //Replace old configuration with new
      UpdateCurrentConfigurations(oldConf, true);
      ShowTrendInfo();
    }

    private void RefreshConfiguration()
    {
      updateTimer.Enabled = false;

      // Same rebuild as RestartRecording but for the slot's current recorder; the log group keeps
      // the recorder's name and the trend info text is not refreshed.
      IEnumerable<int> disabledDpIds = GetDisabledDpIds();
      IDeviceInformation deviceInformation = TrendConfiguration.Recorder.GetDeviceInformation();
      LogGroup logGroup = TrendConfiguration.Recorder.GetRecordedData();

      RemoveInvalidLogsFromVirtualGroups(logGroup);

      TrendConfiguration.LogInfo = new LogGroupInfo(null, logGroup, deviceInformation, TrendConfiguration.LogInfo.VirtualGroups);

      foreach (var entry in disabledDpIds.Select(t => TrendConfiguration.LogInfo.LogEntries.TryGetByDataPoint(t)).Where(entry => !(entry == null)))
      {
        entry.Enabled = false;
      }

      TrendConfiguration.TrendState = TrendState.Recording;
      FastTrendingUtil.SetFastTrendingProperties(TrendConfiguration.LogInfo, TrendConfiguration.Recorder);

      UpdateCurrentConfigurations(TrendConfiguration, true);
    }

    private IEnumerable<int> GetDisabledDpIds()
    {
      // Returns data point ids, not entry indexes, because the entries are recreated when LogInfo
      // is rebuilt; an empty list means every entry is enabled.
      List<int> disabledDpIds = new List<int>();
      for (int i = 0; i < LogInfo.LogEntries.Count; i++)
      {
        if (!LogInfo.LogEntries.GetByIndex(i).Enabled)
        {
          disabledDpIds.Add(LogInfo.LogEntries.GetByIndex(i).DataPoint.DataPointId);
        }
      }

      return disabledDpIds;
    }

    /// <summary>
    /// Removes log entries from virtual group if corresponding log was not predent in recorder.
    /// On the contrary if a log was present its settings will be updated.
    /// </summary>
    /// <param name="logs"></param>
    private void RemoveInvalidLogsFromVirtualGroups(IEnumerable<IDataPointLog> logs)
    {
      // For example, entries for points 3 and 7 against recorded logs 3 and 5: entry 3 is
      // refreshed, entry 7 is removed, and point 5 is not added.
      ILogGroupInfo logGroupInfo = TrendConfiguration.LogInfo;
      for (int i = 0; i < logGroupInfo.VirtualGroups.Count; i++)
      {
        // Ids are collected first and removed after the scan, since removing inside the index loop
        // would skip the next entry.
        List<int> toRemove = new List<int>();
        for (int j = 0; j < logGroupInfo.VirtualGroups[i].LogEntries.Count; j++)
        {
          bool exist = false;
          foreach (IDataPointLog log in logs)
          {
            if (log.LoggedDataPoint.DataPointId == logGroupInfo.VirtualGroups[i].LogEntries.GetByIndex(j).DataPoint.DataPointId)
            {
              exist = true;
              logGroupInfo.VirtualGroups[i].LogEntries.GetByIndex(j).Refresh(log);
              break;
            }
          }
          if (!exist)
            toRemove.Add(logGroupInfo.VirtualGroups[i].LogEntries.GetByIndex(j).DataPoint.DataPointId);

        }

        foreach (int entryId in toRemove)
        {
          var loggerEntry = logGroupInfo.VirtualGroups[i].LogEntries.TryGetByDataPoint(entryId);
          if(loggerEntry!=null)
            logGroupInfo.VirtualGroups[i].LogEntries.Remove(loggerEntry);
        }
        
      }
    }

    private void StopChart()
    {
      // Only a recording slot can stop; from any other state this throws
      // InvalidOperationException.
      CheckState(TrendState.Recording);
      TrendConfiguration.TrendState = TrendState.Stopped;
      ReflectTrendState();
    }

    /// <summary>
    /// Sets the chart ranges.
    /// </summary>
    private void SetChartRanges()
    {
      // Each sample count is turned into a range by multiplying by the sampling interval and
      // dividing by 1000, with 1 as the floor. For example, 100 × 4 / 1000 = 0 becomes 1, and
      // 50000 × 4 / 1000 = 200.
      int samplingIntervalInMiliseconds = TrendConfiguration.SamplingInterval;

      int minDispaySamples = TrendSettings.MinDisplayedSamples;
      int minTimeRangeInMiliseconds = minDispaySamples * samplingIntervalInMiliseconds / 1000;
      if (minTimeRangeInMiliseconds == 0)
        minTimeRangeInMiliseconds = 1;

      int maxDispaySamples = TrendSettings.MaxDisplayedSamples;
      int maxTimeRangeInMiliseconds = maxDispaySamples * samplingIntervalInMiliseconds / 1000;
      if (maxTimeRangeInMiliseconds == 0)
        maxTimeRangeInMiliseconds = 1;

      int defaultDisaplySamples = TrendSettings.DefaultDisplayedSamples;
      int defaultTimeRangeInMiliseconds = defaultDisaplySamples * samplingIntervalInMiliseconds / 1000;
      if (defaultTimeRangeInMiliseconds == 0)
        defaultTimeRangeInMiliseconds = 1;

      ChartConfiguration chartConfiguration = Chart.Configuration;

      chartConfiguration.SetMinMaxRange(minTimeRangeInMiliseconds, maxTimeRangeInMiliseconds);

      int timeRangeInMiliseconds = TrendConfiguration.VisibleRangeInMiliseconds;
      // An unset range uses the default; a saved one is clamped into the limits, so with a maximum
      // of 200 a saved 300 becomes 200.
      if (timeRangeInMiliseconds <= 0)
      {
        timeRangeInMiliseconds = defaultTimeRangeInMiliseconds;
      }
      else
      {
        if (timeRangeInMiliseconds < minTimeRangeInMiliseconds)
        {
          timeRangeInMiliseconds = minTimeRangeInMiliseconds;
        }
        else if (timeRangeInMiliseconds > maxTimeRangeInMiliseconds)
        {
          timeRangeInMiliseconds = maxTimeRangeInMiliseconds;
        }
      }

      // The window starts at the chart's current minimum timestamp; only its length changes.
      chartConfiguration.SetTimeRange(chartConfiguration.MinDisplayedTimestamp, timeRangeInMiliseconds);
    }

    #endregion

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
    /// Each button exists twice: an instance placed on the fast-trending toolbar and a root tool in
    /// the manager carrying images and initial enabled state; Infragistics links them by key
    /// through SharedProps, which is why later code enables tools through
    /// ToolbarsManager.Tools[key]. The 1500 timer interval is a default that InitTrendingInternal
    /// replaces, and every click is sent to TrendToolbarManagerToolClick.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FastTrendingModule));
      Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbarFastTrending = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbarFastTrending");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolLoad = new Infragistics.Win.UltraWinToolbars.ButtonTool(LoadKey);
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSave = new Infragistics.Win.UltraWinToolbars.ButtonTool(SaveKey);
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolExportData = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(ExportKey);
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolClearLogs = new Infragistics.Win.UltraWinToolbars.ButtonTool(NewLogsKey);
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolClearData = new Infragistics.Win.UltraWinToolbars.ButtonTool(ClearLogsKey);
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolDevice = new Infragistics.Win.UltraWinToolbars.ButtonTool(ConfigureDeviceKey);
      Infragistics.Win.UltraWinToolbars.StateButtonTool startRecorderToggle = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StartRecordingKey, "StartRecordingOption");
      Infragistics.Win.UltraWinToolbars.StateButtonTool freezeToggle = new Infragistics.Win.UltraWinToolbars.StateButtonTool(FreezeKey, "FreezeOption");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonApplyChanges = new Infragistics.Win.UltraWinToolbars.ButtonTool(ApplyToSystemKey);
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolAlignData = new Infragistics.Win.UltraWinToolbars.ButtonTool(AlignDataKey);
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolTreeLoadFileToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool(LoadKey);
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSaveToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool(SaveKey);
      Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolDeviceToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool(ConfigureDeviceKey);
      Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool freezeOptionToolbar = new Infragistics.Win.UltraWinToolbars.StateButtonTool(FreezeKey, "FreezeOption");
      Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonToolRecorderOptionToolbar = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StartRecordingKey, "StartRecordingOption");
      Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolClearLogsToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool(NewLogsKey);
      Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolClearDataToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool(ClearLogsKey);
      Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolExportDataToolbar = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(ExportKey);
      Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool comtradBinaryTool = new Infragistics.Win.UltraWinToolbars.ButtonTool(ExportValtatraBinKey);
      Infragistics.Win.UltraWinToolbars.ButtonTool valtatraAsciiTool = new Infragistics.Win.UltraWinToolbars.ButtonTool(ExportValtatraAsciiKey);
      Infragistics.Win.UltraWinToolbars.ButtonTool toolExportToImage = new Infragistics.Win.UltraWinToolbars.ButtonTool(ExportToImage);
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolValtatraHistory = new Infragistics.Win.UltraWinToolbars.ButtonTool(ExportValtatraBinKey);
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolValtatraAsciiHistory = new Infragistics.Win.UltraWinToolbars.ButtonTool(ExportValtatraAsciiKey);
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolApplyToSystemToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool(ApplyToSystemKey);
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolAlignDataToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool(AlignDataKey);
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool toolExportToImageToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool(ExportToImage);
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      this.updateTimer = new System.Windows.Forms.Timer(this.components);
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
      this.legend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(138)))), ((int)(((byte)(127)))));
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
      ultraToolbarFastTrending.DockedColumn = 0;
      ultraToolbarFastTrending.DockedRow = 2;
      resources.ApplyResources(buttonToolLoad.SharedProps, "buttonTool1.SharedProps");
      buttonToolLoad.ForceApplyResources = "SharedProps";
      resources.ApplyResources(buttonToolSave.SharedProps, "buttonTool2.SharedProps");
      buttonToolSave.ForceApplyResources = "SharedProps";
      resources.ApplyResources(popupMenuToolExportData.SharedProps, "popupMenuTool1.SharedProps");
      popupMenuToolExportData.ForceApplyResources = "SharedProps";
      buttonToolClearLogs.InstanceProps.IsFirstInGroup = true;
      resources.ApplyResources(buttonToolClearLogs.SharedProps, "buttonTool9.SharedProps");
      buttonToolClearLogs.ForceApplyResources = "SharedProps";
      resources.ApplyResources(buttonToolClearData.SharedProps, "buttonTool10.SharedProps");
      buttonToolClearData.ForceApplyResources = "SharedProps";
      buttonToolDevice.InstanceProps.IsFirstInGroup = true;
      resources.ApplyResources(buttonToolDevice.SharedProps, "buttonTool7.SharedProps");
      buttonToolDevice.ForceApplyResources = "SharedProps";
      startRecorderToggle.InstanceProps.IsFirstInGroup = true;
      resources.ApplyResources(startRecorderToggle.SharedProps, "stateButtonTool3.SharedProps");
      startRecorderToggle.ForceApplyResources = "SharedProps";
      resources.ApplyResources(freezeToggle.SharedProps, "stateButtonTool1.SharedProps");
      freezeToggle.ForceApplyResources = "SharedProps";
      resources.ApplyResources(buttonApplyChanges.SharedProps, "buttonTool3.SharedProps");
      buttonApplyChanges.ForceApplyResources = "SharedProps";
      ultraToolbarFastTrending.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolLoad,
            buttonToolSave,
            popupMenuToolExportData,
            buttonToolClearLogs,
            buttonToolClearData,
            buttonToolDevice,
            startRecorderToggle,
            freezeToggle,
            buttonApplyChanges,
            buttonToolAlignData});
      ultraToolbarFastTrending.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
      ultraToolbarFastTrending.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
      ultraToolbarFastTrending.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
      resources.ApplyResources(ultraToolbarFastTrending, "ultraToolbar1");
      this.trendToolbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbarFastTrending});
      this.trendToolbarManager.ToolbarSettings.ForceSerialization = true;
      appearance16.Image = ((object)(resources.GetObject("appearance1.Image")));
      buttonToolTreeLoadFileToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
      resources.ApplyResources(buttonToolTreeLoadFileToolbar.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
      resources.ApplyResources(buttonToolTreeLoadFileToolbar.SharedProps, "buttonTool4.SharedProps");
      buttonToolTreeLoadFileToolbar.ForceApplyResources = "SharedProps|SharedPropsInternal";
      appearance17.Image = Resource1.Save;
      buttonToolSaveToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
      resources.ApplyResources(buttonToolSaveToolbar.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
      resources.ApplyResources(buttonToolSaveToolbar.SharedProps, "buttonTool5.SharedProps");
      buttonToolSaveToolbar.ForceApplyResources = "SharedProps|SharedPropsInternal";
      appearance18.Image = Resource1.ConfigurePEC;
      buttonToolDeviceToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
      resources.ApplyResources(buttonToolDeviceToolbar.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
      resources.ApplyResources(buttonToolDeviceToolbar.SharedProps, "buttonTool8.SharedProps");
      buttonToolDeviceToolbar.ForceApplyResources = "SharedProps|SharedPropsInternal";
      freezeOptionToolbar.OptionSetKey = "FreezeOption";
      appearance19.Image = Resources.FreezeOn;
      freezeOptionToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
      resources.ApplyResources(freezeOptionToolbar.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
      freezeOptionToolbar.SharedPropsInternal.Enabled = false;
      resources.ApplyResources(freezeOptionToolbar.SharedProps, "stateButtonTool2.SharedProps");
      freezeOptionToolbar.ForceApplyResources = "SharedProps|SharedPropsInternal";
      stateButtonToolRecorderOptionToolbar.OptionSetKey = "StartRecordingOption";
      appearance20.Image = Resource1.Record;
      stateButtonToolRecorderOptionToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
      appearance21.Image = Resource1.Stop;
      stateButtonToolRecorderOptionToolbar.SharedPropsInternal.AppearancesSmall.PressedAppearance = appearance21;
      resources.ApplyResources(stateButtonToolRecorderOptionToolbar.SharedPropsInternal, "stateButtonTool4.SharedPropsInternal");
      resources.ApplyResources(stateButtonToolRecorderOptionToolbar.SharedProps, "stateButtonTool4.SharedProps");
      stateButtonToolRecorderOptionToolbar.ForceApplyResources = "SharedProps|SharedPropsInternal";
      appearance22.Image = ((object)(resources.GetObject("appearance7.Image")));
      buttonToolClearLogsToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
      resources.ApplyResources(buttonToolClearLogsToolbar.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
      resources.ApplyResources(buttonToolClearLogsToolbar.SharedProps, "buttonTool11.SharedProps");
      buttonToolClearLogsToolbar.ForceApplyResources = "SharedProps|SharedPropsInternal";
      appearance23.Image = Resource1.Clear;
      buttonToolClearDataToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
      resources.ApplyResources(buttonToolClearDataToolbar.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
      resources.ApplyResources(buttonToolClearDataToolbar.SharedProps, "buttonTool12.SharedProps");
      buttonToolClearDataToolbar.ForceApplyResources = "SharedProps|SharedPropsInternal";
      popupMenuToolExportDataToolbar.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
      appearance24.Image = Resources.csv;
      popupMenuToolExportDataToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
      resources.ApplyResources(popupMenuToolExportDataToolbar.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
      resources.ApplyResources(comtradBinaryTool.SharedProps, "buttonTool13.SharedProps");
      comtradBinaryTool.ForceApplyResources = "SharedProps";
      resources.ApplyResources(valtatraAsciiTool.SharedProps, "buttonTool14.SharedProps");
      valtatraAsciiTool.ForceApplyResources = "SharedProps";
      popupMenuToolExportDataToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comtradBinaryTool,
            valtatraAsciiTool,
            toolExportToImage});
      resources.ApplyResources(popupMenuToolExportDataToolbar.SharedProps, "popupMenuTool2.SharedProps");
      popupMenuToolExportDataToolbar.ForceApplyResources = "SharedProps|SharedPropsInternal";
      appearance1.Image = Resources.bin;
      buttonToolValtatraHistory.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
      resources.ApplyResources(buttonToolValtatraHistory.SharedPropsInternal, "buttonTool15.SharedPropsInternal");
      resources.ApplyResources(buttonToolValtatraHistory.SharedProps, "buttonTool15.SharedProps");
      buttonToolValtatraHistory.ForceApplyResources = "SharedProps|SharedPropsInternal";
      appearance2.Image = Resources.asci;
      buttonToolValtatraAsciiHistory.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
      resources.ApplyResources(buttonToolValtatraAsciiHistory.SharedPropsInternal, "buttonTool16.SharedPropsInternal");
      resources.ApplyResources(buttonToolValtatraAsciiHistory.SharedProps, "buttonTool16.SharedProps");
      buttonToolValtatraAsciiHistory.ForceApplyResources = "SharedProps|SharedPropsInternal";
      appearance3.Image = Resources.Record1;
      buttonToolApplyToSystemToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
      resources.ApplyResources(buttonToolApplyToSystemToolbar.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
      buttonToolApplyToSystemToolbar.SharedPropsInternal.Enabled = false;
      resources.ApplyResources(buttonToolApplyToSystemToolbar.SharedProps, "buttonTool6.SharedProps");
      buttonToolApplyToSystemToolbar.ForceApplyResources = "SharedProps|SharedPropsInternal";
      appearance4.Image = Resources.markers;
      buttonToolAlignDataToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
      resources.ApplyResources(buttonToolAlignDataToolbar.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
      buttonToolAlignDataToolbar.ForceApplyResources = "SharedPropsInternal";
      appearance5.Image = Resources.png;
      toolExportToImageToolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
      resources.ApplyResources(toolExportToImageToolbar.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
      toolExportToImageToolbar.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
      toolExportToImageToolbar.ForceApplyResources = "SharedPropsInternal";
      this.trendToolbarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolTreeLoadFileToolbar,
            buttonToolSaveToolbar,
            buttonToolDeviceToolbar,
            freezeOptionToolbar,
            stateButtonToolRecorderOptionToolbar,
            buttonToolClearLogsToolbar,
            buttonToolClearDataToolbar,
            popupMenuToolExportDataToolbar,
            buttonToolValtatraHistory,
            buttonToolValtatraAsciiHistory,
            buttonToolApplyToSystemToolbar,
            buttonToolAlignDataToolbar,
            toolExportToImageToolbar});
      this.trendToolbarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TrendToolbarManagerToolClick);
      // 
      // updateTimer
      // 
      this.updateTimer.Interval = 1500;
      this.updateTimer.Tick += new System.EventHandler(this.UpdateTimerTick);
      // 
      // FastTrendingModule
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "FastTrendingModule";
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
