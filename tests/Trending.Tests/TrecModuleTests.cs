using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using PECConfigurator.BL.Core;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Trending.UI;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.PecTool.DefaultLogBrowserExtension;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Trending.Tests
{
    // Transient Recorder tab (022) as the program joins it: the plug-in scan registers the tab; the logs the active
    // controller's recorder manager hands over are shown in the trigger-mark chart, marked at their trigger time.
    [Collection("CTEnvironmentPlugin.Instance")]
    public class TrecModuleTests
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "trec-" + Guid.NewGuid().ToString("N"));
        private readonly DateTime _t0 = new DateTime(2026, 5, 6, 7, 8, 9);
        private readonly TrecLogInformation _stored = new TrecLogInformation { DeviceId = "pec1", RecorderId = 1, FileId = 3, LogSize = 3, SamplingInterval = 20 };

        [Fact]
        public void RecorderLogOfTheActiveControllerIsShownMarkedAtItsTriggerTime()
        {
            var manager = new Recorders(null, _stored);
            ShowTab(manager, module =>
            {
                manager.Load(Log(_t0.AddMilliseconds(20)));

                AssertShown(module, _t0.AddMilliseconds(20));
            });
        }

        // Offline controller (051): a recorder log of its runtime data (a saved log group under Transient Recorder) is shown.
        [Fact]
        public void RecorderLogOfTheOfflineControllersRuntimeDataIsShown()
        {
            var saved = Log(_t0.AddMilliseconds(20));
            saved.GroupFile = new FileInfo(Path.Combine(Directory.CreateDirectory(Path.Combine(_folder, "runtime", "Transient Recorder", "log")).FullName, LogGroupInfo.CreateFileName("log")));
            new LogSerializer().SaveLogGroup(saved);
            var provider = new PecOfflineProvider();
            using (var manager = provider.CreateManager(provider.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
                ShowTab(_folder, manager, module =>
                {
                    Assert.True(((IOfflineDeviceService)manager.ServiceProvider.GetDeviceService<ITrecManager>()).LoadRuntimeData(Path.Combine(_folder, "runtime")));

                    AssertShown(module, _t0.AddMilliseconds(20));
                });
        }

        // Offline controller: runtime data holding no recorder log loads without error; the chart stays empty.
        [Fact]
        public void RuntimeDataWithoutRecorderLogLoadsWithoutError()
        {
            var provider = new PecOfflineProvider();
            using (var manager = provider.CreateManager(provider.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
                ShowTab(_folder, manager, module =>
                {
                    Assert.True(((IOfflineDeviceService)manager.ServiceProvider.GetDeviceService<ITrecManager>()).LoadRuntimeData(Path.Combine(_folder, "runtime")));

                    Assert.Empty(Descendants(module).OfType<TriggerMarkTrendingChart>().Single().ChartWrapper.ChartAreas.SelectMany(a => a.Series));
                });
        }

        // Read all logs: the controller's stored logs are listed, the chosen one is read and shown with its recorder.
        [Fact]
        public void ChosenStoredLogIsReadFromTheControllerAndShownWithItsRecorder()
        {
            var manager = new Recorders(null, _stored) { Filler = Fill };
            _stored.TriggerTime = _t0.AddMilliseconds(30);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var browser = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "TrecFileBrowser");
                if (browser == null) return;
                var files = Descendants(browser).OfType<ListView>().Single();
                files.Items[0].Selected = true;
                browser.DialogResult = DialogResult.OK;
            };
            ShowTab(manager, module =>
            {
                timer.Start();
                var toolbar = Descendants(module).OfType<ToolStrip>().Single(t => t.Name == "UltraToolbar2");
                toolbar.Items["ReadAllLogsFromDevice"].PerformClick();
                timer.Dispose();

                AssertShown(module, _t0.AddMilliseconds(30));
                Assert.Equal("recorder 1", ((ITrecLogGroupInfo)module.LogInfo).RecorderName);
            });
        }

        // Trigger: the recorder chosen in the recorder browser is triggered on the controller.
        [Fact]
        public void RecorderChosenInTheBrowserIsTriggered()
        {
            var manager = new Recorders(null, _stored);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var browser = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "TrecBrowser");
                if (browser == null) return;
                var grid = Descendants(browser).OfType<DataGridView>().Single();
                grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                var ok = (Button)browser.AcceptButton; // pressed as a user can: once the chosen recorder enables it
                if (ok.Enabled) ok.PerformClick(); else browser.DialogResult = DialogResult.Cancel;
            };
            ShowTab(manager, module =>
            {
                timer.Start();
                Descendants(module).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).OfType<ToolStripSplitButton>().First(i => i.Name == "TriggerDevice").PerformButtonClick();
                timer.Dispose();

                Assert.Equal(new[] { 1 }, manager.Triggered);
            });
        }

        private void ShowTab(Recorders manager, Action<TrecModule> act)
        {
            ShowTab(_folder, new Device(manager), act);
        }

        // The tab's module as the plug-in scan registers it, shown for the active controller (data folder: the given folder).
        internal static void ShowTab(string folder, IDeviceManager device, Action<TrecModule> act)
        {
            using (var container = BuildLikeTheProgram(folder, typeof(TrecTouchPanel_AC800PECToolPlugin)))
            {
                var tab = container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/TransientRecorder");
                Assert.True(((IPluginTabManagement)tab).IsPluginVisible(TargetType.FtpTarget, 5));
                var environment = container.Resolve<ICTEnvironment>();
                container.Resolve<ApplicationDataPathSettingsProvider>().Model.ApplicationDataPath = folder;
                environment.DeviceRegistry.RegisterDevice(device);
                environment.ChangeActiveDevice(device.DeviceId);

                using (var form = new Form())
                {
                    var module = (TrecModule)tab.GetModule();
                    form.Controls.Add(module);
                    form.Show();
                    act(module);
                }
            }
        }

        private static void AssertShown(TrecModule module, DateTime triggerTime)
        {
            var chart = Descendants(module).OfType<TriggerMarkTrendingChart>().Single();
            Assert.Equal(triggerTime, chart.Settings.Timestamp);
            // On screen: no control before it in its parent's z-order (up to the tab) lies over the chart.
            for (Control c = chart; c != module; c = c.Parent)
                Assert.DoesNotContain(c.Parent.Controls.Cast<Control>().TakeWhile(o => o != c), o => o.Visible && o.Bounds.IntersectsWith(c.Bounds));
            var series = chart.ChartWrapper.ChartAreas.Single().Series.ToList();
            Assert.Equal(2, series.Count);
            Assert.All(series, s => Assert.True(s.VisibleCount > 1));
            Assert.Equal(triggerTime, ((ITrecLogGroupInfo)module.LogInfo).TriggerDate);
        }

        private void Fill(LogGroup group)
        {
            for (int i = 0; i < 2; i++)
            {
                var log = new DataPointLog(new DataPoint(new DataPointDescriptor(10 + i) { DataType = CTDataType.Double, Name = "signal" + i }), i, false);
                for (int sample = 0; sample < 3; sample++)
                    log.AddItem(new DataPointValueItem(i + sample, _t0.AddMilliseconds(sample * 20)));
                group.Add(log);
            }
        }

        private LogGroupInfo Log(DateTime triggerTime)
        {
            var group = new LogGroup(1, "pec1 / recorder 1");
            Fill(group);
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "PEC 1", DeviceId = "pec1" });
            info.GroupProperties.Add(new CTProperty(TrecLogGroupInfo.TriggerTimeProperty, TrecLogGroupInfo.TriggerTimeProperty, DateTimeUtil.SerializeDateTime(triggerTime)));
            info.Refresh();
            return info;
        }

        internal static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        // Fills in the logs dialogs (the name to save as; the log to load, merged or not) and the data point browser, and
        // presses OK after the current event; other dialogs are left to the other answer.
        internal static Func<Form, bool> Ok(Func<Form, bool> other, string save = null, string load = null, bool merge = false)
        {
            return dialog =>
            {
                var name = dialog.GetType().Name;
                if (name == "ExportLogsDialog")
                    ((ExportLogsDialog)dialog).FullPath = Path.Combine(((ExportLogsDialog)dialog).FolderName, save + ".logs");
                if (name == "LogBrowserDialog")
                {
                    var logs = Descendants(dialog).OfType<DataGridView>().Single(g => g.Name == "logGrid");
                    logs.CurrentCell = logs.Rows.Cast<DataGridViewRow>().Single(r => r.Cells.Cast<DataGridViewCell>().Any(c => load.Equals(c.FormattedValue))).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    Descendants(dialog).OfType<CheckBox>().Single(c => c.Name == "cbMerge").Checked = merge;
                }
                if (name != "ExportLogsDialog" && name != "LogBrowserDialog" && name != "TrendItemBrowser") return other != null && other(dialog);
                var ok = Descendants(dialog).OfType<Button>().First(b => b.Name == "btnOk");
                dialog.BeginInvoke(new Action(ok.PerformClick));
                return true;
            };
        }

        // The container as the program builds it, with the module's plug-in (and the editors and log browser ones) in its plug-in folder.
        internal static IContainer BuildLikeTheProgram(string folder, Type module)
        {
            string plugins = Path.Combine(folder, "Plugins");
            Directory.CreateDirectory(plugins);
            foreach (var plugin in new[] { module, typeof(EditorsPlugin), typeof(DefaultLogBrowserExtensionPluginPectool) })
            {
                File.Copy(plugin.Assembly.Location, Path.Combine(plugins, Path.GetFileName(plugin.Assembly.Location)), true);
            }
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new WinFormsModule());
            builder.RegisterModule(new UserManagerPlugin());
            builder.Register(c =>
            {
                var manager = new TaldazaConfigurationManager(Path.Combine(folder, "settings.xml"));
                foreach (var configuration in c.Resolve<IEnumerable<ITaldazaConfiguration>>())
                {
                    manager.Add(configuration, true);
                }
                return manager;
            }).As<ITaldazaConfigurationManager>().SingleInstance();
            new DirectoryRegistrable(plugins).Register(builder);
            return builder.Build();
        }

        // The recorder manager of a controller with recorder 1 (configurable with the recorded point, if given, which is
        // then its one recordable item) and its stored logs, read with Filler; hands over the logs it has read and keeps
        // what it is asked to do.
        internal sealed class Recorders : ITrecManager
        {
            private readonly Recorder _recorder;
            private readonly IDataPointDescriptor _recorded;
            private readonly TrecLogInformation[] _stored;
            public Action<TrecLogGroup> Filler;
            public ITrecConfiguration Configured;
            public string AutoReadFolder;
            public readonly List<int> Triggered = new List<int>();
            public Recorders(IDataPointDescriptor recorded, params TrecLogInformation[] stored) { _recorder = new Recorder(recorded); _recorded = recorded; _stored = stored; }
            public string DeviceId { get { return "pec1"; } }
            public bool IsAutoRestarted { get { return false; } }
            public bool IsAvailable { get { return true; } }
            public event EventHandler<RENLEZA.Core.Platform._Model.Devices.Services.AvailabilityChangedEventArgs> AvailabilityChanged { add { } remove { } }
            public void Dispose() { }
            public void InitService(IDeviceManager deviceManager) { }

            public IDataPointGroup GetRecordableItems()
            {
                if (_recorded == null) return null;
                var group = new DataPointGroup(1, "Drive");
                group.DataPointDescriptors.Add(_recorded);
                return group;
            }

            public event TrecLogHandler AutoReadLogsRetrieved { add { } remove { } }
            public event TrecLogLogFilesLoadedHandler LogFilesLoadedEvent;
            public event TrecDataTransmissionStateChangeHandler AutoReadBegin { add { } remove { } }
            public event TrecDataTransmissionStateChangeHandler AutoReadFinished { add { } remove { } }
            public TransientRecorderCollection GetRecorders() { return new TransientRecorderCollection(new[] { _recorder }); }

            private TrecLogInformationCollection Stored()
            {
                var stored = new TrecLogInformationCollection("pec1", 1);
                foreach (var info in _stored) stored.Add(info);
                return stored;
            }

            public void BrowseStoredLogInformation(RecorderBrowseHandler callback)
            {
                callback(this, new Dictionary<int, TrecLogInformationCollection> { { 1, Stored() } });
            }

            public void ReadStoredLogInformation(int recorderId, TrecLogInformationHandler callback) { callback(_recorder, Stored()); }
            public void ReadLogs(ITrecLogInformation logInformation, TrecLogHandler callback) { callback(DataRequestStatus.Success, _recorder, Read(logInformation)); }
            public void ReadLogs(IList<ITrecLogInformation> logInformation, TrecLogListHandler callback) { callback(DataRequestStatus.Success, logInformation.Select(Read).ToList()); }

            private TrecLogGroup Read(ITrecLogInformation info)
            {
                var group = new TrecLogGroup(info);
                Filler(group);
                return group;
            }

            public void StartAutoRead(int recorderId, string parentFolder) { AutoReadFolder = parentFolder; }
            public void StopAutoRead(int recorderId) { }
            public void SetConfiguration(ITrecConfiguration configuration, TrecConfigurationStatusHandler callback) { Configured = configuration; }
            public void TriggerRecorder(int recorderId) { Triggered.Add(recorderId); }
            public void ClearRecorder(int recorderId) { }
            public void DeleteTransientRecorders(Action callback) { }
            public void CancelRecorder(int recorderId) { }

            public void Load(LogGroupInfo log)
            {
                LogFilesLoadedEvent(this, new List<LogGroupInfo> { log });
            }
        }

        // Recorder 1 of the controller; given a recorded point, configurable (up to 4 points, 100 samples of 20 ms, 10 before the trigger).
        private sealed class Recorder : TransientRecorderBase
        {
            public Recorder(IDataPointDescriptor recorded) : base("pec1", 1)
            {
                Name = "recorder 1";
                if (recorded == null) return;
                MaxMonitoredDataPoints = 4;
                MaxNumberOfSamples = 1000;
                MinSamplingInterval = 1;
                MaxSamplingInterval = 1000;
                ConfigurationMode = ConfigurationMode.Configurable;
                var configuration = new Settings(this) { LogSize = 100, SamplingInterval = 20, PreTriggerItemCount = 10 };
                configuration.RecordedDataPoints.Add(new ListedDataPoint(0, recorded));
                Configuration = configuration;
            }

            public override bool IsForDravevioEyesOnly { get { return false; } }
        }

        private sealed class Settings : TrecConfiguration
        {
            public Settings(ITransientRecorder recorder) : base(recorder, ConfigurationMode.Configurable) { }
            public override object Clone() { return MemberwiseClone(); }
        }

        private sealed class Services : DeviceServiceProviderBase
        {
            public Services(IDeviceService service) : base(new[] { new Lazy<IDeviceService>(() => service) }) { }

            public override string DeviceTypeName { get { return "PEC"; } }
        }

        // A connected controller offering the recorder manager.
        private sealed class Device : IDeviceManager
        {
            private readonly Services _services;
            public Device(ITrecManager recorders) { _services = new Services(recorders); _services.Init(this); }
            public string DeviceId { get { return "pec1"; } }
            public string DeviceManagerId { get { return "AC800-PEC"; } }
            public string DeviceName { get { return "PEC 1"; } }
            public CultureInfo TargetCulture { get { return null; } }
            public bool IsConnected { get { return true; } }
            public bool IsInitialized { get { return true; } }
            public bool IsOfflineController { get { return false; } }
            public IDeviceDataProvider DataProvider { get { return null; } }
            public IDeviceServiceProvider ServiceProvider { get { return _services; } }
            public event EventHandler<DeviceEventArgs> StatusChange { add { } remove { } }
            public event EventHandler<DeviceEventArgs> ConnectionStatusChange { add { } remove { } }
            public void Connect() { }
            public void Disconnect() { }
            public IDeviceInformation GetDeviceInformation() { return new DeviceInformationBase { DeviceName = DeviceName, DeviceId = DeviceId }; }
            public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback) { }
            public ConnectionStatus GetConnectionStatus() { return ConnectionStatus.Connected; }
            public ConnectionStatus GetConnectionStatus(string sourceId) { return ConnectionStatus.Connected; }
            public IEnumerable<string> GetSourceIds() { return Enumerable.Empty<string>(); }
            public void GetAndCopyOpcServerFiles() { }
            public void Dispose() { }
        }

        // Read all logs, two chosen of which the second holds no data: its warning is shown, and so is the first log.
        [Fact]
        public void OfTwoChosenStoredLogsTheOneWithDataIsShownWhenTheOtherHoldsNone()
        {
            var empty = new TrecLogInformation { DeviceId = "pec1", RecorderId = 1, FileId = 4, LogSize = 3, SamplingInterval = 20 };
            var manager = new Recorders(null, _stored, empty) { Filler = group => { if (group.LogInformation.FileId == _stored.FileId) Fill(group); } };
            _stored.TriggerTime = _t0.AddMilliseconds(30);
            var warned = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (open == null) return;
                if (open.GetType().Name == "TrecFileBrowser")
                {
                    foreach (ListViewItem item in Descendants(open).OfType<ListView>().Single().Items) item.Selected = true;
                }
                else
                {
                    warned = true;
                }
                open.DialogResult = DialogResult.OK;
            };
            ShowTab(manager, module =>
            {
                timer.Start();
                var toolbar = Descendants(module).OfType<ToolStrip>().Single(t => t.Name == "UltraToolbar2");
                toolbar.Items["ReadAllLogsFromDevice"].PerformClick();
                for (int i = 0; i < 20; i++, System.Threading.Thread.Sleep(50)) Application.DoEvents();
                timer.Dispose();

                Assert.True(warned);
                AssertShown(module, _t0.AddMilliseconds(30));
            });
        }
    }
}
