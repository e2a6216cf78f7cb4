/*
 * Shows one controller's pending alarms and faults, its event log and its clock, and runs the
 * toolbar commands on them. ActiveDeviceEventService is the hub: SaveEventService sets it,
 * ListActiveDeviceEvents subscribes to it and fills the pending list, and RenderEventLog passes it
 * to the log monitor before each refresh. Device events and clock readings can arrive on other
 * threads, so their handlers re-post themselves to the view's UI thread. ChangeTimeService moves
 * the clock subscription when the device changes. CleanUp unhooks the service and disposes the
 * monitor and the log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DRAVEVIO.CT.Common.UI.Settings;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Devices.Services.Time;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Export;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;
using RENLEZA.Win.UI.Modules.DeviceEvents.Services;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
  class ModuleHandler
  {
    /// <summary>
    /// Device manager id that marks an offline event source; ValidateCommandAvailability compares
    /// against it to choose which commands to enable.
    /// </summary>
    private const String OfflineServiceName = "AC800-PEC-OFFLINE";

    private readonly EventsView _module;
    private readonly ICTEnvironment _environment;
    private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
    private PecToolEventLogMonitor _logMonitor;
    /// <summary>
    /// Kept here as well as in the monitor, so RenderEventLog can copy it back into the monitor on
    /// every refresh.
    /// </summary>
    private bool _logFiltered;
    /// <summary>
    /// Clock source whose TimeAvailable event is handled by ServiceTimeAvailable; ChangeTimeService
    /// replaces it.
    /// </summary>
    private ITimeProvider _timeService;
    /// <summary>
    /// Last date filter set through FilterByDate, together with _eventsNumber; it is null until
    /// FilterByDate is first called.
    /// </summary>
    private DateTime? _stamp;
    private int _eventsNumber;

    public DateTime LastUpdateTime
    {
      get { return _logMonitor.LastUpdateTime; }
    }

    public IDeviceEventService ActiveDeviceEventService { get; private set; }

    public IDeviceEventLog EventLog { get; private set; }

    public bool LogFiltered
    {
      get { return _logFiltered; }

      // The setter also passes the value to the monitor while one exists; after DisposeLogMonitor
      // only the field is updated.
      set
      {
        _logFiltered = value;

        if (_logMonitor != null)
        {
          _logMonitor.GetFiltered = value;
        }
      }
    }

    public ModuleHandler(EventsView module, ICTEnvironment environment,
      PecToolDeviceEventLog eventLog, AppEnvironmentSettingsProvider appEnvironmentSettings)
    {
      // appEnvironmentSettings is the only argument checked; the other arguments are used without
      // a null check.
      if (appEnvironmentSettings == null)
        throw new ArgumentNullException("appEnvironmentSettings");

      ActiveDeviceEventService = null;
      _module = module;
      _environment = environment;
      _appEnvironmentSettings = appEnvironmentSettings;
      EventLog = eventLog;

      _logMonitor = new PecToolEventLogMonitor(EventLog, ActiveDeviceEventService);

      if (_stamp.HasValue)
      {
        _logMonitor.FilterByDate(_stamp.Value, _eventsNumber);
      }


      ListActiveDeviceEvents();

      // Without an active device nothing subscribes to the clock and the clock timer stays off.
      if (environment.ActiveDevice == null)
      {
        return;
      }

      _timeService = environment.ActiveDevice.ServiceProvider.GetDeviceService<ITimeProvider>();

      if (_timeService != null)
      {
        _timeService.TimeAvailable += ServiceTimeAvailable;
      }

      module.pecTimeUpdateTimer.Enabled = true;
    }

    public void CleanUp()
    {
      // Unsubscribe before dropping the reference, so the service no longer calls into this
      // handler.
      if (ActiveDeviceEventService != null)
      {
        ActiveDeviceEventService.PendingEventsChanged -= OnPendingEventsChanged;
      }

      ActiveDeviceEventService = null;

      if (_timeService != null)
      {
        _timeService.TimeAvailable -= ServiceTimeAvailable;
      }

      DisposeLogMonitor();
      ((IDisposable)EventLog).Dispose();
    }

    private void DisposeLogMonitor()
    {
      if (_logMonitor == null)
      {
        return;
      }

      _logMonitor.Dispose();
      _logMonitor = null;
    }

    public void ReadEventLog()
    {
      // Pending events first: this also renews the change subscription before the log is
      // refreshed.
      ListActiveDeviceEvents();
      RenderEventLog();
    }

    private void ListActiveDeviceEvents()
    {
      // Each call first removes this handler, then adds it once below, so repeated calls never
      // stack duplicate subscriptions.
      if (ActiveDeviceEventService != null)
      {
        ActiveDeviceEventService.PendingEventsChanged -= OnPendingEventsChanged;
      }

      if (ActiveDeviceEventService != null)
      {
        IDeviceManager manager;
        // If the lookup throws, the service is dropped and stays unsubscribed, so later calls do
        // nothing until SaveEventService sets a new one.
        try
        {
          manager = _environment.DeviceRegistry.GetDeviceManager(ActiveDeviceEventService.DeviceId);
        }
        catch
        {
          // The device might not exist e.g. when device is removed
          ActiveDeviceEventService = null;
          return;
        }
        ActiveDeviceEventService.PendingEventsChanged += OnPendingEventsChanged;
        _module.PendingEventList.UpdateDeviceName(manager.DeviceName);
        _module.PendingEventList.SetEvents(ActiveDeviceEventService.GetPendingEvents());
      }

    }

    private void OnPendingEventsChanged(object sender, EventArgs e)
    {
      // The service may raise this off the UI thread; BeginInvoke posts the same handler to the
      // view's thread, and it then takes the branch below.
      if (_module.InvokeRequired)
      {
        var method = new EventHandler<EventArgs>(OnPendingEventsChanged);
        _module.BeginInvoke(method, new[] {sender, e});

        return;
      }

      ListActiveDeviceEvents();
    }

    public void SaveEventService(IDeviceManager manager)
    {
      if (manager == null)
      {
        return;
      }

      // If the lookup throws DeviceServiceException, the assignment never happens, so the previous
      // service and the monitor's service stay as they were. This does not subscribe to
      // pending-event changes; ReadEventLog does that through ListActiveDeviceEvents.
      try
      {
        this.ActiveDeviceEventService = manager.ServiceProvider.GetDeviceService<IDeviceEventService>();
        _logMonitor.DeviceEventService = this.ActiveDeviceEventService;
      }
      catch (DeviceServiceException)
      {
      }
    }

    public void RenderPendingEvents()
    {
      if (ActiveDeviceEventService == null)
      {
        return;
      }

      // the device might have been removed
      IDeviceManager manager = _environment.DeviceRegistry.GetDeviceManager(ActiveDeviceEventService.DeviceId);

      // A null manager means the device is no longer registered, so the pending list keeps its
      // current contents.
      if (manager == null)
      {
        return;
      }

      _module.PendingEventList.UpdateDeviceName(manager.DeviceName);
      _module.PendingEventList.SetEvents(ActiveDeviceEventService.GetPendingEvents());
    }

    public void RenderEventLog()
    {
      if (ActiveDeviceEventService == null)
      {
        return;
      }

      // The current service and filter flag are passed in before every refresh, so the monitor
      // follows any change made since the last refresh.
      _logMonitor.DeviceEventService = ActiveDeviceEventService;
      _logMonitor.GetFiltered = LogFiltered;
      _logMonitor.RefreshLog();

      // When the log is frozen, RefreshData is called in addition to the monitor's refresh.
      if (EventLog.Freezed)
      {
        EventLog.RefreshData();
      }
    }

    public void ResolveEvent()
    {
      // Acknowledges the grid's selected event on the service of the device that raised it, which
      // need not be ActiveDeviceEventService. Returns quietly when no row is selected.
      IDeviceEvent deviceEvent = EventLog.GridHandler.ActiveItem;

      if (deviceEvent == null)
      {
        return;
      }

      String deviceId = deviceEvent.EventDescriptor.DeviceInformation.DeviceId;
      IDeviceManager manager = _environment.DeviceRegistry.GetDeviceManager(deviceId);
      IDeviceEventService service = EventsService.GetEventService(manager);
      service.AcknowledgeEvent(deviceEvent);
    }

    /// <summary>
    /// Opens window to save file
    /// </summary>
    /// <param name="settings"></param>
    public void ExportToCsv(AppEnvironmentSettingsProvider settings)
    {
      String date = DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);
      String suggestedFileName = String.Format(Properties.Resources.CsvExportFileName, date);
      IList<IDeviceEventService> services = new List<IDeviceEventService> {ActiveDeviceEventService};

      if (services.Count == 1)
      {
        // The file name gets the device name in front, e.g. "Drive1 " followed by the resource
        // name with the date filled in; invalid characters are then replaced by "-".
        suggestedFileName = services[0].DeviceInformation.DeviceName + " " + suggestedFileName;
      }

      suggestedFileName = FileUtil.RemoveInvalidChars(suggestedFileName, "-");
      string folder = Path.Combine(settings.GetExportFolder(), Properties.Resources.DefaultExportFolder);

      // The export subfolder under the configured export folder is created on first use.
      if (!Directory.Exists(folder))
      {
        Directory.CreateDirectory(folder);
      }

      suggestedFileName = Path.Combine(folder, suggestedFileName);

      ExportService exportService = new ExportService();
      suggestedFileName = exportService.ExportCsv(suggestedFileName, services, false);

      // The folder is opened only when the export returns a path; null skips it.
      if (suggestedFileName != null)
      {
        FileUtil.OpenInFileManager(Path.GetDirectoryName(suggestedFileName));
      }
    }

    public void ClearEvents()
    {
      // The confirmation is asked before the service is checked, so it appears even when there is
      // no service; the events are cleared only on Yes with a service present.
      if (Dialogs.ShowYesNo(Properties.Resources.Warning_ConfirmClearEvents, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes
        && ActiveDeviceEventService != null)
      {
        ActiveDeviceEventService.ClearEvents();
      }
    }

    public void ResolvePendingEvents()
    {
      if (ActiveDeviceEventService != null)
      {
        ActiveDeviceEventService.ResolvePendingEvents();
      }
    }

    /// <summary>
    /// Without a service, every event command is disabled. Otherwise an offline source, e.g. one
    /// whose manager id is "AC800-PEC-OFFLINE", gets Load enabled, Clear, Resolve and Freeze
    /// disabled, and Filter enabled; a live source gets the opposite, with Clear and Resolve also
    /// depending on what the service allows.
    /// </summary>
    public void ValidateCommandAvailability()
    {
      if (ActiveDeviceEventService == null)
      {
        _module.ClearEventLogKeyEnabled = false;
        _module.ToolbarManager.Tools["ResolveEventLog"].SharedProps.Enabled = false;
        _module.LoadEventDataKeyEnabled = false;
        _module.FreezeKeyEnabled = false;
        _module.ToolbarManager.Tools["FilterEventlog"].SharedProps.Enabled = false;
      }
      else
      {
        bool isOffline = ActiveDeviceEventService.DeviceInformation.DeviceManagerId == OfflineServiceName;
        _module.ClearEventLogKeyEnabled = (!isOffline) && ActiveDeviceEventService.AllowClearEvents;
        _module.ToolbarManager.Tools["ResolveEventLog"].SharedProps.Enabled = (!isOffline) && ActiveDeviceEventService.AllowResolvePendingEvents;
        _module.LoadEventDataKeyEnabled = isOffline;
        _module.FreezeKeyEnabled = !isOffline;
        _module.ToolbarManager.Tools["FilterEventlog"].SharedProps.Enabled = true;
      }
    }

    public void SaveEvents()
    {
      String date = DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);
      String suggestedFileName = String.Format(Properties.Resources.SaveFileName, date);

      suggestedFileName = ActiveDeviceEventService.DeviceInformation.DeviceName + " " + suggestedFileName;
      suggestedFileName = FileUtil.RemoveInvalidChars(suggestedFileName, "-");
      string folder = Path.Combine(_appEnvironmentSettings.GetExportFolder(), Properties.Resources.DefaultExportFolder);

      if (!Directory.Exists(folder))
      {
        Directory.CreateDirectory(folder);
      }

      suggestedFileName = Path.Combine(folder, suggestedFileName);

      // SaveEvents returns null when the save dialog is cancelled, so the folder is opened only
      // after a file was written.
      suggestedFileName = ExportService.SaveEvents(suggestedFileName, ActiveDeviceEventService);

      if (suggestedFileName != null)
      {
        FileUtil.OpenInFileManager(Path.GetDirectoryName(suggestedFileName));
      }
    }

    public void LoadEvents()
    {
      // Only the folder is passed; the open dialog lets the user pick the file.
      string folder = Path.Combine(_appEnvironmentSettings.GetExportFolder(), Properties.Resources.DefaultExportFolder);
      ExportService.LoadEvents(folder, (IDeserializableDeviceService)ActiveDeviceEventService);
    }

    /// <summary>
    /// Asks for the clock without waiting; the reading arrives later through TimeAvailable and
    /// ServiceTimeAvailable.
    /// </summary>
    public void GetPecTimeAsync()
    {
      if (_timeService != null)
      {
        _timeService.GetTimeAsync();
      }
    }

    /// <summary>
    /// Posts itself to the UI thread in the same way as OnPendingEventsChanged before showing
    /// e.Entries.
    /// </summary>
    private void ServiceTimeAvailable(object sender, TimeEventArgs e)
    {
      if (_module.InvokeRequired)
      {
        var method = new EventHandler<TimeEventArgs>(ServiceTimeAvailable);
        _module.BeginInvoke(method, new[] {sender, e});

        return;
      }

      _module.DisplayPecTime(e.Entries);
    }

    public void ChangeTimeService(DeviceChangeEventArgs e)
    {
      if (e.OldDevice != null)
      {
        ITimeProvider oldTimeService = e.OldDevice.ServiceProvider.GetDeviceService<ITimeProvider>();

        if (oldTimeService != null)
        {
          oldTimeService.TimeAvailable -= ServiceTimeAvailable;
        }
      }

      // new DateTime(0) is zero ticks, the same value as DateTime.MinValue, and clears the clock
      // display while the device changes.
      _module.DisplayPecTime(new DateTime(0));

      // offline controllers have no connected time service
      ITimeProvider newTimeService = e.NewDevice.ServiceProvider.GetDeviceService<ITimeProvider>();

      // Offline controllers and devices without a time provider return before _timeService is
      // replaced or subscribed.
      if (newTimeService == null || e.NewDevice.IsOfflineController)
      {
        return;
      }

      _timeService = newTimeService;
      _timeService.TimeAvailable += ServiceTimeAvailable;
    }

    /// <summary>
    /// The stamp and count are stored even when no monitor exists; the monitor is given them only
    /// when it is present.
    /// </summary>
    public void FilterByDate(DateTime stamp, int eventsNumber)
    {
      _stamp = stamp;
      _eventsNumber = eventsNumber;
      if (_logMonitor != null)
      {
        _logMonitor.FilterByDate(_stamp.Value, _eventsNumber);
      }
    }
  }
}
