/*
 * Runs slow trending as a background service. At construction, when RestartAutomatically is set,
 * it loads saved configurations and starts recording for devices already registered. Registry
 * events and each monitored device's connection changes then start recording as devices appear or
 * reconnect. Configurations by device id are guarded by _configurationsLock, and the monitored
 * device list is locked on itself; where both are held, the configurations lock comes first.
 * Recording builds a subscription group plus one file-backed log per log entry, and every log
 * writes through one shared SlowTrendingDiskManager, which is stopped on dispose.
 */
namespace RENLEZA.Devices.Services.SlowTrending
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml.Linq;

    using DRAVEVIO.CT.Trending.ServicesCommon;
    using RENLEZA.Core.Common.DSManager;
    using RENLEZA.Core.Platform;
    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Core.Util;
    using RENLEZA.Core.Util.Monitoring;
    using RENLEZA.Framework.Plugins;
    using RENLEZA.Framework.Plugins.Devices;
    using RENLEZA.Framework.Plugins.Environment;
    using RENLEZA.Util.Logs;
    using RENLEZA.Util.Logs.LogEntries;
    using RENLEZA.Win.UI.Modules.Trending;
    using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;

    public class OnlineSlowTrendingService : DisposableBase, ISlowTrendingServiceNoDevice, ILoggingModule, IBackgroundService
    {
        private SlowTrendSettingsProvider _settingsProvider;
        private string _configurationsFolder;
        private string _tempDataFolder;
        private IDeviceRegistry _deviceRegistry;
        /// <summary>
        /// Guards _configurationsByDeviceId; Monitor locks are reentrant, so
        /// GetConfigurationsForDevice can take it again inside callers that already hold it.
        /// </summary>
        private readonly object _configurationsLock = new object();
        /// <summary>
        /// Locked on itself; holds at most one manager per device id because AnalyzeDevice adds a
        /// device only when TryGetMonitoredDevice finds none.
        /// </summary>
        private readonly List<IDeviceManager> _monitoredDevices = new List<IDeviceManager>();
        /// <summary>
        /// Replaced as a whole by AutoRestartTrending with whatever the loader returns.
        /// </summary>
        private IDictionary<string, TrendConfigurationCollection> _configurationsByDeviceId = new Dictionary<string, TrendConfigurationCollection>();
        private AppEnvironmentSettingsProvider _environmentSettings;
        private IAutorestartConfigurationFromDiskLoader _configurationLoader;
        private SlowTrendingDiskManager _manager;
        /// <summary>
        /// Used as the temp subfolder name and the autoload subfolder name, and returned by
        /// GetLogDirectory.
        /// </summary>
        private const string SlowTrendingFolderName = "Slow Trending";

        public OnlineSlowTrendingService(
            IAutorestartConfigurationFromDiskLoader configurationLoader,
            AppEnvironmentSettingsProvider appEnvironmentSettings,
            IDeviceRegistry deviceRegistry,
            SlowTrendSettingsProvider slowTrendSettingsProvider)
        {
            this._deviceRegistry = deviceRegistry;
            this._settingsProvider = slowTrendSettingsProvider;
            this._environmentSettings = appEnvironmentSettings;
            this._configurationLoader = configurationLoader;
            this._tempDataFolder = Path.Combine(this._environmentSettings.GetTempDataFolder(), SlowTrendingFolderName);
            // The folder is handed to the loader before AutoRestartTrending calls
            // LoadConfigurations.
            this._configurationsFolder = string.Format("{0}\\Autoload\\Trending\\{1}", this._environmentSettings.GetConfigFilesFolder(), SlowTrendingFolderName);
            this._configurationLoader.ConfigurationsFolder = this._configurationsFolder;
            this._manager = new SlowTrendingDiskManager();
            // This startup pass covers devices already registered; the registry events hooked next
            // cover devices registered later.
            this.AutoRestartTrending();
            this._deviceRegistry.DeviceRemoved += this.DeviceRegistryDeviceRemoved;
            this._deviceRegistry.DeviceRegistered += this.DeviceRegistryDeviceRegistered;
        }

        /// <summary>
        /// Only stops following the device's connection changes; its configurations, logs and
        /// subscriptions stay stored, so a later registration finds them again.
        /// </summary>
        private void DeviceRegistryDeviceRemoved(object sender, DeviceManagerEventArgs e)
        {
            lock(_configurationsLock)
            {
                lock(_monitoredDevices)
                {
                    var device = TryGetMonitoredDevice(e.Manager);
                    if(device == null)
                    {
                        return;
                    }

                    device.ConnectionStatusChange -= this.DeviceConnectionStatusChange;
                    this._monitoredDevices.Remove(device);
                }
            }       
        }

        /// <summary>
        /// A device with no stored configuration gets an empty collection and is not added to the
        /// monitored list, since AnalyzeDevice runs once per configuration.
        /// </summary>
        private void DeviceRegistryDeviceRegistered(object sender, DeviceManagerEventArgs e)
        {
            var device = e.Manager;
            lock(this._configurationsLock)
            {
                var configurationsForDevice = GetConfigurationsForDevice(device.DeviceId);
                foreach(var configuration in configurationsForDevice)
                {
                    this.AnalyzeDevice(device, configuration);
                }
            }
        }

        /// <summary>
        /// SingleOrDefault would throw on two entries with the same device id; AnalyzeDevice keeps
        /// the list free of them.
        /// </summary>
        private IDeviceManager TryGetMonitoredDevice(IDeviceManager device)
        {
            return this._monitoredDevices.SingleOrDefault(d => d.DeviceId == device.DeviceId);
        }

        /// <summary>
        /// A disconnected device is still added and hooked, so DeviceConnectionStatusChange starts
        /// its recording once it connects.
        /// </summary>
        private void AnalyzeDevice(IDeviceManager device, TrendConfiguration configuration)
        {
            lock(this._monitoredDevices)
            {
                var monitoredDevice = this.TryGetMonitoredDevice(device);
                if(monitoredDevice == null)
                {
                    this._monitoredDevices.Add(device);
                    device.ConnectionStatusChange += this.DeviceConnectionStatusChange;
                    monitoredDevice = device;
                }

                if(!monitoredDevice.IsConnected)
                {
                    return;
                }

                this.StartMonitoring(configuration, monitoredDevice);
            }
        }

        /// <summary>
        /// Only a change to Connected acts; other states leave recording as it is.
        /// </summary>
        private void DeviceConnectionStatusChange(object sender, DeviceEventArgs e)
        {
            if(e.ConnectionState != ConnectionStatus.Connected)
            {
                return;
            }

            lock(this._configurationsLock)
            {
                string deviceId = e.DeviceInfo.DeviceId;
                IEnumerable<TrendConfiguration> configurationsForDevice = this.GetConfigurationsForDevice(deviceId);
                // Throws InvalidOperationException when nothing is stored for the device.
                if(configurationsForDevice.Count() == 0)
                {
                    throw new InvalidOperationException("Cannot find configuration for registered device");
                }

                // The manager comes from the registry by id rather than from the event sender.
                var deviceManager = this._deviceRegistry.GetDeviceManager(deviceId);

                foreach(var configuration in configurationsForDevice)
                {
                    this.StartMonitoring(configuration, deviceManager);
                }
            }
        }

        public string GetLogDirectory()
        {
            return SlowTrendingFolderName;
        }

        /// <summary>
        /// With RestartAutomatically off, the map stays empty until UpdateConfiguration adds
        /// configurations.
        /// </summary>
        private void AutoRestartTrending()
        {
            if(!this._settingsProvider.Model.RestartAutomatically)
            {
                return;
            }

            lock(this._configurationsLock)
            {
                this._configurationsByDeviceId = this._configurationLoader.LoadConfigurations();
                this.AutoloadConfiguration();
            }
        }

        /// <summary>
        /// Duplicates are judged by configuration index here, so a second configuration with the
        /// same index for a device is ignored.
        /// </summary>
        private void AddConfigurationIfNotExists(TrendConfiguration configuration)
        {
            string deviceId = configuration.DeviceId;
            if(!this._configurationsByDeviceId.ContainsKey(deviceId))
            {
                this._configurationsByDeviceId[deviceId] = new TrendConfigurationCollection();
            }

            var config = this._configurationsByDeviceId[deviceId];
            if(!config.Contains(configuration.Index))
            {
                config.Add(configuration);
            }
        }

        /// <summary>
        /// Returns the stored collection itself, not a copy, and creates an empty one for an
        /// unknown id; both callers iterate it while holding the configurations lock.
        /// </summary>
        private IEnumerable<TrendConfiguration> GetConfigurationsForDevice(string deviceId)
        {
            lock(this._configurationsLock)
            {
                if(!this._configurationsByDeviceId.ContainsKey(deviceId))
                {
                    this._configurationsByDeviceId[deviceId] = new TrendConfigurationCollection();
                }

                return this._configurationsByDeviceId[deviceId];
            }
        }

        public TrendConfiguration CreateConfiguration(IDeviceInformation deviceInfo, int tabIndex, XElement formatSettings)
        {
            // The log group is named after the device; formatSettings may be null, as the overload
            // below passes.
            var logGroup = new LogGroup { Name = deviceInfo.DeviceName };
            var logGroupInfo = new LogGroupInfo(logGroup, deviceInfo);
            return TrendConfiguration.CreateConfiguration(deviceInfo, tabIndex, formatSettings, logGroupInfo);
        }

        public TrendConfiguration CreateConfiguration(IDeviceInformation deviceInfo, int tabIndex)
        {
            return this.CreateConfiguration(deviceInfo, tabIndex, null);
        }

        /// <summary>
        /// Configurations whose device is not registered yet are skipped here and started by
        /// DeviceRegistryDeviceRegistered later.
        /// </summary>
        private void AutoloadConfiguration()
        {
            var manager = this._deviceRegistry.GetRegisteredDevices();
            foreach(var trendConfigurationCollection in this._configurationsByDeviceId.Values)
            {
                foreach(var configuration in trendConfigurationCollection)
                {
                    // Copied into a local before the lambda captures it.
                    TrendConfiguration configCopy = configuration;
                    IDeviceManager device = manager.SingleOrDefault(dev => dev.DeviceId == configCopy.DeviceId);
                    if(device == null)
                    {
                        continue;
                    }

                    this.AnalyzeDevice(device, configuration);
                }
            }
        }

        /// <summary>
        /// Returns without recording when the configuration has no log entries or the device is not
        /// initialized. A configuration with a subscription group has run before, so only missing
        /// logs are added; otherwise the group and all logs are built. The device id check throws
        /// InvalidOperationException on a mismatch.
        /// </summary>
        private void StartMonitoring(TrendConfiguration configuration, IDeviceManager device)
        {
            if(configuration.LogInfo.LogEntries.Count == 0)
            {
                return;
            }

            if(configuration.DeviceId != device.DeviceId)
            {
                throw new InvalidOperationException("Nobody expects the Spanish Inquisition!.");
            }

            if(!device.IsInitialized)
            {
                return;
            }

            var dataProvider = device.DataProvider;
            if(configuration.Subscriptions != null)
            {
                this.UpdateLogsAndSubscriptions(configuration, dataProvider);
            }
            else
            {
                this.CreateLogsAndSubscriptions(configuration, dataProvider);
            }

            configuration.Subscriptions.IsActive = true;
            configuration.TrendState = TrendState.Recording;
        }

        /// <summary>
        /// Data is reset to an empty LogGroup without refreshing, one log and subscription is added
        /// per entry, and Refresh runs once at the end. Low priority is used only when
        /// UseLowSampling is set.
        /// </summary>
        private void CreateLogsAndSubscriptions(TrendConfiguration configuration, IDeviceDataProvider dataProvider)
        {
            configuration.Subscriptions = dataProvider.CreateSubscriptionGroup();
            ISubscriptionGroup subGroup = configuration.Subscriptions;
            subGroup.ForceKeepAlive = true;
            if(this._settingsProvider.Model.UseLowSampling)
            {
                subGroup.Priority = SubscriptionPriority.Low;
            }

            configuration.LogInfo.SetDataWithoutRefresh(new LogGroup());
            foreach(var item in configuration.LogInfo.LogEntries)
            {
                this.AddDataPoint(item, configuration, dataProvider);
            }

            configuration.LogInfo.Refresh();
        }

        /// <summary>
        /// Entries are matched to existing logs by data point id, so only entries with no log yet
        /// get a log and a subscription; removed ones are handled by HandleRemovedDataPoints.
        /// </summary>
        private void UpdateLogsAndSubscriptions(TrendConfiguration configuration, IDeviceDataProvider dataProvider)
        {
            foreach(LogEntry item in configuration.LogInfo.LogEntries)
            {
                var existingLog = configuration.LogInfo.Data.FirstOrDefault(dpLog => dpLog.LoggedDataPoint.DataPointId == item.DataPoint.DataPointId);
                if(existingLog != null)
                {
                    continue;
                }

                this.AddDataPoint(item, configuration, dataProvider);
            }
        }

        /// <summary>
        /// Each data point gets both a log in LogInfo.Data and a subscription in the
        /// configuration's group; Subscriptions must already be set.
        /// </summary>
        private void AddDataPoint(LogEntry item, TrendConfiguration configuration, IDeviceDataProvider dataProvider)
        {
            var dp = dataProvider.GetDataPoint(item.DataPoint.DataPointId, false);
            var dpLog = this.CreateLog(dp, item.Index);
            dpLog.LogIndex = item.Index;
            configuration.LogInfo.Data.Add(dpLog);
            var subscription = dataProvider.CreateSubscription(dp);
            configuration.Subscriptions.AddSubscription(subscription);
        }

        /// <summary>
        /// The file name joins the descriptor name passed through FileUtil.RemoveInvalidChars with
        /// "_", the current ticks and a new GUID, so repeated logs for one data point get separate
        /// files. Samples are capped through MaxLoggedSamples from settings.
        /// </summary>
        private IDataPointLog CreateLog(IDataPoint dataPoint, int index)
        {
            this.CreateTempDirectoryIfNotExists();
            string uniqueLogName = string.Format("{0}_{1}_{2}", FileUtil.RemoveInvalidChars(dataPoint.Descriptor.Name, "_"), DateTime.Now.Ticks, Guid.NewGuid());
            string logDataFile = Path.Combine(_tempDataFolder, uniqueLogName);
            var persistor = PersistorCreator.CreateSingleFilePersistor(dataPoint.Descriptor, logDataFile, this._settingsProvider.Model.MaxLoggedSamples);
            var dpLog = new SlowTrendingManagerBasedLog(dataPoint, this._manager, persistor);
            dpLog.LogIndex = index;
            return dpLog;
        }

        private void CreateTempDirectoryIfNotExists()
        {
            if(Directory.Exists(this._tempDataFolder)) 
            {
                return;
            }

            Directory.CreateDirectory(this._tempDataFolder);
        }

        /// <summary>
        /// Registry events are unhooked first, so no device is added while the list is cleared.
        /// Subscriptions and logs are left as they are.
        /// </summary>
        private void StopMonitoring()
        {
            this._deviceRegistry.DeviceRegistered -= this.DeviceRegistryDeviceRegistered;
            this._deviceRegistry.DeviceRemoved -= this.DeviceRegistryDeviceRemoved;
            lock(this._monitoredDevices)
            {
                foreach(var monitoredDevice in this._monitoredDevices)
                {
                    monitoredDevice.ConnectionStatusChange -= this.DeviceConnectionStatusChange;
                }

                this._monitoredDevices.Clear();
            }
        }

        /// <summary>
        /// A new collection each call, but it holds the same configuration objects as the map.
        /// </summary>
        public IEnumerable<TrendConfiguration> GetAllConfigurations()
        {
            lock(this._configurationsLock)
            {
                TrendConfigurationCollection result = new TrendConfigurationCollection();
                foreach(var trendConfigurationCollection in this._configurationsByDeviceId.Values)
                {
                    result.AddRange(trendConfigurationCollection);
                }

                return result;
            }
        }

        /// <summary>
        /// A shallow copy: the dictionary is new, the collections inside it are shared.
        /// </summary>
        public IDictionary<string, TrendConfigurationCollection> GetConfigurationsForDevices()
        {
            lock(this._configurationsLock)
            {
                return new Dictionary<string, TrendConfigurationCollection>(this._configurationsByDeviceId);
            }
        }

        /// <summary>
        /// Steps run in order: store the configuration if its index is new, drop removed entries,
        /// add new ones. With nothing added there is nothing to start, so it returns. A device not
        /// yet monitored goes through AnalyzeDevice; otherwise StartMonitoring adds logs only for
        /// entries that lack one. removedItems is enumerated twice, so it must be re-enumerable.
        /// </summary>
        public void UpdateConfiguration(TrendConfiguration configuration, IList<MonitoredItem> addedItems, IEnumerable<MonitoredItem> removedItems)
        {
            lock(this._configurationsLock)
            {
                AddConfigurationIfNotExists(configuration);
                HandleRemovedDataPoints(configuration, removedItems);
                HandleAddedDataPoints(configuration, addedItems);
                if(addedItems.Count == 0)
                {
                    return;
                }

                lock(this._monitoredDevices)
                {
                    IDeviceManager device = this._monitoredDevices.FirstOrDefault(d => d.DeviceId == configuration.DeviceId);
                    if(device == null)
                    {
                        device = this._deviceRegistry.GetDeviceManager(configuration.DeviceId);
                        this.AnalyzeDevice(device, configuration);
                    }
                    else
                    {
                        this.StartMonitoring(configuration, device);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the logs and names the data group after the device before AnalyzeDevice starts
        /// recording, which happens only if the device is connected.
        /// </summary>
        public void StartMonitoringFromLocalData(TrendConfiguration configuration)
        {
            ILogGroupInfo logInfo = configuration.LogInfo;
            logInfo.Data.Clear(true);
            string devId = logInfo.DeviceInfo.DeviceId;
            var device = this._deviceRegistry.GetDeviceManager(devId);
            logInfo.Data.Name = device.DeviceName;
            this.AnalyzeDevice(device, configuration);
            configuration.LogInfo.VirtualGroups = logInfo.VirtualGroups;
            configuration.LogInfo.Refresh();
        }

        /// <summary>
        /// Empties every log and reactivates the group; Subscriptions must not be null.
        /// </summary>
        public void RestartRecording(TrendConfiguration configuration)
        {
            foreach(IDataPointLog logEntry in configuration.LogInfo.Data)
            {
                logEntry.Clear();
            }

            configuration.Subscriptions.IsActive = true;
            configuration.TrendState = TrendState.Recording;
        }

        /// <summary>
        /// Deactivates the subscriptions but keeps the logged data.
        /// </summary>
        public void StopRecording(TrendConfiguration configuration)
        {
            configuration.Subscriptions.IsActive = false;
            configuration.TrendState = TrendState.Stopped;
        }

        /// <summary>
        /// For each item, the log entry and the log at that index are removed; the log is cleared
        /// only for live configurations, and disposing it unregisters its persistor. Subscriptions
        /// are removed only when a group exists, and only then does an emptied configuration return
        /// to Initializing.
        /// </summary>
        private static void HandleRemovedDataPoints(TrendConfiguration configuration, IEnumerable<MonitoredItem> removedItems)
        {
            foreach(var removedItem in removedItems)
            {
                configuration.LogInfo.LogEntries.Remove(removedItem.Index);
                var item = configuration.LogInfo.Data[removedItem.Index];
                configuration.LogInfo.Data.Remove(removedItem.Index);
                if(configuration.DisplaysLiveData)
                {
                    item.Clear();
                }

                item.Dispose();
            }

            if(configuration.Subscriptions == null)
            {
                return;
            }

            foreach(var removedItem in removedItems)
            {
                configuration.Subscriptions.RemoveSubscription(removedItem.DataPointId);
            }

            if(configuration.LogInfo.LogEntries.Count == 0)
            {
                configuration.TrendState = TrendState.Initializing;
            }
        }

        /// <summary>
        /// New entries carry only an index and a data point id; their logs and subscriptions are
        /// made later by StartMonitoring.
        /// </summary>
        private static void HandleAddedDataPoints(TrendConfiguration configuration, IEnumerable<MonitoredItem> addedItems)
        {
            foreach(var addedItem in addedItems)
            {
                var logEntry = new LogEntry
                {
                    Index = addedItem.Index,
                    DataPoint = new DataPointDescriptor(addedItem.DataPointId)
                };
                configuration.LogInfo.LogEntries.Add(logEntry);
            }
        }

        /// <summary>
        /// Does nothing for a configuration that never started. The group is removed from the
        /// device only while the device is still registered; nulling Subscriptions makes a later
        /// StartMonitoring build everything again.
        /// </summary>
        public void DisposeConfiguration(TrendConfiguration configuration)
        {
            if(configuration.Subscriptions == null)
            {
                return;
            }

            if(this._deviceRegistry.ContainsDevice(configuration.DeviceId))
            {
                var manager = this._deviceRegistry.GetDeviceManager(configuration.DeviceId);
                manager.DataProvider.RemoveSubscriptionGroup(configuration.Subscriptions);
            }

            configuration.LogInfo.Data.Clear(true);
            configuration.Subscriptions.Clear();
            configuration.Subscriptions = null;
        }

        public void SaveAutorestartConfiguration(TrendConfiguration configuration)
        {
            this._configurationLoader.SaveAutorestartConfiguration(configuration);
        }

        /// <summary>
        /// Only value types with a fixed size are offered.
        /// </summary>
        public IEnumerable<CTDataType> GetSupportedTypes()
        {
            return DpValueTypeExtensions.GetAllTypes().Where(type => type.HasFixedSize());
        }

        /// <summary>
        /// Monitoring is unhooked before the disk manager stops.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            this.StopMonitoring();
            this._manager.Stop();
            base.DisposeManagedResources();
        }

        /// <summary>
        /// A log whose samples go to disk through the shared SlowTrendingDiskManager instead of
        /// being written directly.
        /// </summary>
        private class SlowTrendingManagerBasedLog : PersistorBasedLog
        {
            private readonly SlowTrendingDiskManager _manager;

            public SlowTrendingManagerBasedLog(IDataPoint dataPoint, SlowTrendingDiskManager manager, DRAVEVIO.CT.Storage.Trending.Persistors.ILogPersistor persistor)
                : base(dataPoint, persistor)
            {
                if(manager == null)
                {
                   throw new ArgumentNullException("manager");
                }

                this._manager = manager;
                RegisterEventListener();
            }

            public override void AddItem(IDataPointValueItem item)
            {
                // Hands the sample to the manager with this log's persistor instead of calling the
                // base implementation.
                this._manager.RegisterValue(this.Persistor, item);
            }

            /// <summary>
            /// base.Export runs inside PauseWritingForAction, and the event keeps the caller
            /// waiting until that action finishes. An exception from base.Export is caught inside
            /// the action and rethrown here wrapped in InvalidOperationException.
            /// </summary>
            public override void Export(Stream output)
            {
                ManualResetEvent finishedEvent = new ManualResetEvent(false);
                Exception thrownException = null;
                
                this._manager.PauseWritingForAction(() =>
                {
                    try
                    {
                        base.Export(output);
                    }
                    catch(Exception ex)
                    {
                        thrownException = ex;
                    }
                    finally
                    {
                        finishedEvent.Set();
                    }
                });
                
                finishedEvent.WaitOne();
                finishedEvent.Dispose();
                if(thrownException != null)
                {
                    throw new InvalidOperationException("Exception while exporting Slow Trending data", thrownException);
                }
            }

            protected override void Dispose(bool disposing)
            {
                lock(this.DisposedLock)
                {
                    // The persistor is unregistered from the manager under DisposedLock before the
                    // base disposes it.
                    this._manager.UnregisterPersistor(this.Persistor);
                    base.Dispose(disposing);
                }
            }
        }
    }
}
