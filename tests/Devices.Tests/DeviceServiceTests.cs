using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.CitLog;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Devices.Services.DeviceEvents.Logging.Csv;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Devices.Services.SlowTrending;
using RENLEZA.Devices.Services.ResourceInfo;
using RENLEZA.Devices.Services.ComponentInformation;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using DRAVEVIO.CT.Trending.ServicesCommon;
using RENLEZA.Framework.Plugins.Environment;
using Xunit;

namespace Devices.Tests
{
    public class DeviceServiceTests
    {
        // Events logged to CSV (055): the event service opens the device's CSV log under the data folder, writes
        // each event once, and on restart appends only the events newer than the file's last line.
        [Fact]
        public void DeviceEventsAreLoggedToCsvOnceEach()
        {
            string root = TempFolder();
            var device = new FakeDevice("pec-1");
            var first = Event(device, "ev.1", new DateTime(2026, 1, 2, 3, 4, 5, 100));
            var second = Event(device, "ev.2", new DateTime(2026, 1, 2, 3, 4, 6, 200));

            using (var service = new EventService(root))
            {
                service.InitService(device);
                service.Log(first, second, first);
            }
            using (var service = new EventService(root, first, second, Event(device, "ev.3", new DateTime(2026, 1, 2, 3, 4, 7, 0))))
                service.InitService(device);

            string[] lines = File.ReadAllLines(Path.Combine(root, "Device Events", "Events_pec-1.csv"));
            Assert.Equal(4, lines.Length);
            Assert.Equal(new[] { "ev.1", "ev.2", "ev.3" }, lines.Skip(1).Select(l => l.Split(';')[CsvLogFileWriter.EventIdColumnIndex]));
            Assert.Equal("pec-1;PEC;" + DateTimeUtilFormat(second.Timestamp) + ";Error;ev.2;Name ev.2;Active", lines[2]);
        }

        // A CSV log left empty gets its title and the logged events when the event service starts.
        [Fact]
        public void EmptyCsvLogGetsTitleAndLoggedEventsOnStart()
        {
            string root = TempFolder();
            var device = new FakeDevice("pec-1");
            string file = Path.Combine(root, "Device Events", "Events_pec-1.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, string.Empty);

            using (var service = new EventService(root, Event(device, "ev.1", new DateTime(2026, 1, 2, 3, 4, 5, 100))))
                service.InitService(device);

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.Equal("ev.1", lines[1].Split(';')[CsvLogFileWriter.EventIdColumnIndex]);
        }

        // A CSV log past 60000 lines is moved to a backup and started again; the event being written then is kept.
        [Fact]
        public void EventWrittenWhenTheCsvLogRollsOverIsKept()
        {
            string root = TempFolder();
            var device = new FakeDevice("pec-1");
            string file = Path.Combine(root, "Device Events", "Events_pec-1.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var t0 = new DateTime(2026, 1, 2, 3, 4, 5);
            File.WriteAllLines(file, Enumerable.Repeat("pec-1;PEC;" + DateTimeUtilFormat(t0) + ";Error;ev.0;Name ev.0;Active", 60000));

            using (var service = new EventService(root))
            {
                service.InitService(device);
                service.Log(Event(device, "ev.1", t0.AddSeconds(1)), Event(device, "ev.2", t0.AddSeconds(2)));
            }

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(new[] { "ev.1", "ev.2" }, lines.Skip(1).Select(l => l.Split(';')[CsvLogFileWriter.EventIdColumnIndex]));
        }

        // Transient recorder configuration rules (062): sampling interval must be a multiple of the recorder's
        // minimum and not above its maximum; signals of a recorder with fixed signals can't be changed.
        [Fact]
        public void TransientRecorderConfigurationRulesRejectInvalidValues()
        {
            var fixedConfig = new Config(new Recorder(10, 1000), ConfigurationMode.Cyclic);
            fixedConfig.SamplingInterval = 30;
            Assert.Throws<ArgumentOutOfRangeException>(() => fixedConfig.SamplingInterval = 35);
            Assert.Throws<ArgumentOutOfRangeException>(() => fixedConfig.SamplingInterval = 1010);
            Assert.Throws<ArgumentOutOfRangeException>(() => fixedConfig.LogSize = -1);
            Assert.Equal(30, fixedConfig.SamplingInterval);
            Assert.Throws<InvalidOperationException>(() => fixedConfig.TriggerSignal = null);
            Assert.True(fixedConfig.RecordedDataPoints.IsReadOnly);

            var free = new Config(new Recorder(10, 1000), ConfigurationMode.Configurable);
            free.TriggerSignal = null;
            Assert.False(free.RecordedDataPoints.IsReadOnly);
        }

        // Every component subscribed to a recorder manager's auto-read begin and finish is told; unsubscribing one keeps the others.
        [Fact]
        public void AllAutoReadSubscribersAreToldAndUnsubscribingOneKeepsTheOthers()
        {
            var manager = new TrecManager();
            var told = new List<string>();
            TrecDataTransmissionStateChangeHandler first = r => told.Add("first");
            TrecDataTransmissionStateChangeHandler second = r => told.Add("second");
            manager.AutoReadBegin += first;
            manager.AutoReadBegin += second;
            manager.AutoReadFinished += first;
            manager.AutoReadFinished += second;
            manager.AutoReadBegin -= first;
            manager.AutoReadFinished -= first;

            manager.AutoRead();

            Assert.Equal(new[] { "second", "second" }, told);
        }

        // CIT log (053): the PEC provider registered by the plugin reads the log by FTP; a controller that can't be
        // reached gives no answer (the failure is logged), so the log kept stays empty and is exported as text.
        [Fact]
        public void CitLogOfUnreachableControllerIsNotAnsweredAndExportsEmpty()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CitLogPlugin());
            using (var container = builder.Build())
            {
                var provider = container.Resolve<IEnumerable<IDeviceService>>().OfType<ICitLogProvider>().Single();
                provider.InitService(new FakeDevice("127.0.0.1"));
                var answered = new ManualResetEvent(false);
                provider.CitLogAvailable += (s, e) => answered.Set();
                provider.ReadCitLogAsync();
                Assert.False(answered.WaitOne(TimeSpan.FromSeconds(10)));

                string csv = Path.Combine(TempFolder(), "cit.csv");
                provider.WriteCsvData(csv);
                Assert.Equal(Environment.NewLine, File.ReadAllText(csv));
            }
        }

        // Slow trending (060): values registered for a data point's persistor (088/028) are written to its file by
        // the disk manager's thread; values of a persistor unregistered meanwhile are dropped.
        [Fact]
        public void SlowTrendingDiskManagerWritesRegisteredValuesToDisk()
        {
            string folder = TempFolder();
            var descriptor = new DataPointDescriptor(7) { DataType = CTDataType.Double };
            var manager = new SlowTrendingDiskManager();
            using (var kept = PersistorCreator.CreateSingleFilePersistor(descriptor, Path.Combine(folder, "kept.bin"), 100))
            using (var dropped = PersistorCreator.CreateSingleFilePersistor(descriptor, Path.Combine(folder, "dropped.bin"), 100))
            {
                var t0 = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
                manager.PauseWritingForAction(() =>
                {
                    for (int i = 0; i < 3; i++)
                    {
                        manager.RegisterValue(kept, new DataPointValueItem(i + 0.5, t0.AddSeconds(i)));
                        manager.RegisterValue(dropped, new DataPointValueItem(i + 0.5, t0.AddSeconds(i)));
                    }
                    manager.UnregisterPersistor(dropped);
                });
                // a pause action runs before the values of its round are saved: the third one runs after them
                for (int round = 0; round < 3; round++)
                {
                    var paused = new ManualResetEvent(false);
                    manager.PauseWritingForAction(() => paused.Set());
                    Assert.True(paused.WaitOne(TimeSpan.FromSeconds(10)));
                }
                manager.Stop();

                Assert.Equal(3, kept.ValuesCount);
                Assert.Equal(2.5, kept.LatestValue.Value);
                Assert.Equal(0, dropped.ValuesCount);
            }
        }

        // Values still queued when the disk manager is stopped are saved before its thread ends.
        [Fact]
        public void SlowTrendingValuesQueuedWhenTheDiskManagerStopsAreSaved()
        {
            string folder = TempFolder();
            var descriptor = new DataPointDescriptor(7) { DataType = CTDataType.Double };
            var manager = new SlowTrendingDiskManager();
            using (var kept = PersistorCreator.CreateSingleFilePersistor(descriptor, Path.Combine(folder, "kept.bin"), 100))
            {
                var stopping = new Thread(manager.Stop);
                var stopRequested = new ManualResetEvent(false);
                // while the thread runs this action, a value is queued and Stop is called (it then waits for the thread)
                manager.PauseWritingForAction(() =>
                {
                    manager.RegisterValue(kept, new DataPointValueItem(0.5, new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc)));
                    stopping.Start();
                    SpinWait.SpinUntil(() => (stopping.ThreadState & ThreadState.WaitSleepJoin) != 0, 5000);
                    stopRequested.Set();
                });
                Assert.True(stopRequested.WaitOne(TimeSpan.FromSeconds(10)));
                Assert.True(stopping.Join(TimeSpan.FromSeconds(10)));

                Assert.Equal(1, kept.ValuesCount);
            }
        }

        // Offline data (051): as the offline registry handler (042) does, each offline service of the offline manager
        // reads its file of a saved runtime-data folder (the formats the online services save: resource info 059, software versions); the data comes back as
        // saved and exports as CSV.
        [Fact]
        public void SavedRuntimeDataFolderIsLoadedOffline()
        {
            string root = TempFolder();
            Directory.CreateDirectory(Path.Combine(root, "Resource Info"));
            Directory.CreateDirectory(Path.Combine(root, "Software Versions"));
            using (var file = File.Create(Path.Combine(root, "Resource Info", "Resource Info.bin")))
                new BinaryFormatter().Serialize(file, new ResourceInfo(new MemInfo(100, 40, 60), new DiscInfo(1000, 300, 700, 400, 200, 50, 50)));
            using (var file = File.Create(Path.Combine(root, "Software Versions", "Software Versions.bin")))
                new ComponentInformationBinarySerializer().Serialize(new List<ComponentInformationResponse> { new ComponentInformationResponse { Category = "BSP", Version = "5.1" } }, file);

            var resources = new PecOfflineResourceInfoService();
            var versions = new PecOfflineComponentInformationService();
            using (var manager = new PecOfflineManager("pec-1", "PEC 1", new IDeviceService[] { resources, versions }))
            {
                foreach (var service in manager.ServiceProvider.GetDeviceServices<IOfflineDeviceService>())
                    Assert.True(service.LoadRuntimeData(root));
                ResourceInfo loaded = null;
                resources.ResourceInfoAvailable += (s, e) => loaded = e.ResourceInfo;
                resources.GetResourceInfoAsync();
                Assert.Equal(60u, loaded.MemInfo.UsedSize);
                Assert.Equal("5.1", versions.GetComponentInformation().Single().Version);

                string csv = Path.Combine(root, "resources.csv");
                resources.WriteCsvData(csv);
                Assert.Equal("40;60;100;300;700;1000;400;200;50;50", File.ReadAllLines(csv)[1]);
            }
        }

        private static string DateTimeUtilFormat(DateTime timestamp)
        {
            return RENLEZA.Core.Util.DateTimeUtil.FormatTimestamp(timestamp, CsvLogFileWriter.GetTimestampPattern());
        }

        private static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "devices-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static DeviceEvent Event(FakeDevice device, string id, DateTime timestamp)
        {
            var descriptor = new DeviceEventDescriptor { QualifiedName = id, Name = "Name " + id, SourceId = "PEC", DeviceInformation = device.GetDeviceInformation(), EventType = DeviceEventType.Error };
            return new DeviceEvent(descriptor, id) { Timestamp = timestamp, Status = DeviceEventStatus.Active };
        }

        private sealed class EventService : DeviceEventServiceBase
        {
            public EventService(string root, params IDeviceEvent[] logged)
                : base(() => new IDeviceEventLogFileWriter[] { new CsvLogFileWriter() }, new Lazy<AppEnvironmentSettingsProvider>(() => Settings(root)))
            {
                LoggedEvents.AddRange(logged);
            }

            private static AppEnvironmentSettingsProvider Settings(string root)
            {
                var paths = new ApplicationDataPathSettingsProvider();
                paths.Model.ApplicationDataPath = root;
                return new AppEnvironmentSettingsProvider(paths);
            }

            public void Log(params IDeviceEvent[] events) { WriteEvents(events); }
            public override bool IsAutoRestarted { get { return false; } }
            public override DeviceEventCollection GetLoggedEvents(bool filtered) { return GetLoggedEvents(); }
            public override bool AllowResolvePendingEvents { get { return false; } }
            public override bool AllowClearEvents { get { return false; } }
            public override bool AcknowledgeEvent(IDeviceEvent deviceEvent) { return false; }
            public override DeviceEventCollection GetPendingEvents() { return new DeviceEventCollection(); }
            public override DeviceEventCollection GetPendingEvents(string sourceId) { return new DeviceEventCollection(); }
            public override DeviceEventCollection GetPendingEvents(string sourceId, int severity) { return new DeviceEventCollection(); }
            public override void ResolvePendingEvents() { }
            public override void ClearEvents() { }
            public override string ResolveEventDescription(IDeviceEventDescriptor eventDescriptor) { return null; }
        }

        private sealed class Recorder : TransientRecorderBase
        {
            public Recorder(int min, long max) : base("pec-1", 1) { MinSamplingInterval = min; MaxSamplingInterval = max; }
            public override bool IsForDravevioEyesOnly { get { return false; } }
        }

        private sealed class Config : TrecConfiguration
        {
            public Config(ITransientRecorder recorder, ConfigurationMode mode) : base(recorder, mode) { }
            public override object Clone() { return MemberwiseClone(); }
        }

        private sealed class TrecManager : TrecManagerBase
        {
            public void AutoRead() { RaiseAutoReadBeginEvent(null); RaiseAutoReadFinishedEvent(null); }
            public override bool IsAutoRestarted { get { return false; } }
            public override IDataPointGroup GetRecordableItems() { return null; }
            public override void ReadStoredLogInformation(int recorderId, TrecLogInformationHandler callback) { }
            public override void BrowseStoredLogInformation(RecorderBrowseHandler callback) { }
            public override void ReadLogs(ITrecLogInformation logInformation, TrecLogHandler callback) { }
            public override void ReadLogs(IList<ITrecLogInformation> logInformation, TrecLogListHandler callback) { }
            public override void StartAutoRead(int recorderId, string parentFolder) { }
            public override void StopAutoRead(int recorderId) { }
            public override void SetConfiguration(ITrecConfiguration configuration, TrecConfigurationStatusHandler callback) { }
            public override void TriggerRecorder(int recorderId) { }
            public override void ClearRecorder(int recorderId) { }
            public override void CancelRecorder(int recorderId) { }
            public override void DeleteTransientRecorders(Action callback) { }
        }

        internal sealed class FakeDevice : IDeviceManager
        {
            private readonly DeviceInformationBase _information;
            public FakeDevice(string deviceId)
            {
                DeviceId = deviceId;
                _information = new DeviceInformationBase { DeviceId = deviceId, DeviceName = deviceId };
            }
            public string DeviceId { get; private set; }
            public string DeviceManagerId { get { return "fake"; } }
            public string DeviceName { get { return DeviceId; } }
            public CultureInfo TargetCulture { get { return CultureInfo.InvariantCulture; } }
            public bool IsConnected { get { return false; } }
            public bool IsInitialized { get { return true; } }
            public bool IsOfflineController { get { return false; } }
            public IDeviceDataProvider DataProvider { get { return null; } }
            public IDeviceServiceProvider ServiceProvider { get { return null; } }
            public event EventHandler<DeviceEventArgs> StatusChange { add { } remove { } }
            public event EventHandler<DeviceEventArgs> ConnectionStatusChange { add { } remove { } }
            public void Connect() { }
            public void Disconnect() { }
            public IDeviceInformation GetDeviceInformation() { return _information; }
            public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback) { }
            public ConnectionStatus GetConnectionStatus() { return ConnectionStatus.Disconnected; }
            public ConnectionStatus GetConnectionStatus(string sourceId) { return ConnectionStatus.Disconnected; }
            public IEnumerable<string> GetSourceIds() { return Enumerable.Empty<string>(); }
            public void GetAndCopyOpcServerFiles() { }
            public void Dispose() { }
        }
    }
}
