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
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins;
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

        [Fact]
        public void RecorderLogOfTheActiveControllerIsShownMarkedAtItsTriggerTime()
        {
            var manager = new Recorders();
            ShowTab(manager, module =>
            {
                manager.Load(Log(_t0.AddMilliseconds(20)));

                AssertShown(module, _t0.AddMilliseconds(20));
            });
        }

        // Read all logs: the controller's stored logs are listed, the chosen one is read and shown with its recorder.
        [Fact]
        public void ChosenStoredLogIsReadFromTheControllerAndShownWithItsRecorder()
        {
            var manager = new Recorders { Filler = Fill };
            manager.Stored.TriggerTime = _t0.AddMilliseconds(30);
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
            var manager = new Recorders();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var browser = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "TrecBrowser");
                if (browser == null) return;
                var grid = Descendants(browser).OfType<DataGridView>().Single();
                grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                browser.DialogResult = DialogResult.OK;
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
            using (var container = BuildLikeTheProgram())
            {
                var tab = container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/TransientRecorder");
                Assert.True(((IPluginTabManagement)tab).IsPluginVisible(TargetType.FtpTarget, 5));
                var environment = container.Resolve<ICTEnvironment>();
                environment.DeviceRegistry.RegisterDevice(new Device(manager));
                environment.ChangeActiveDevice("pec1");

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

        private IContainer BuildLikeTheProgram()
        {
            return BuildLikeTheProgram(_folder, typeof(TrecTouchPanel_AC800PECToolPlugin));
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

        // The recorder manager of a controller with one recorder and one stored log; hands over the logs it has read.
        private sealed class Recorders : ITrecManager
        {
            private readonly Recorder _recorder = new Recorder();
            public readonly TrecLogInformation Stored = new TrecLogInformation { DeviceId = "pec1", RecorderId = 1, FileId = 3, LogSize = 3, SamplingInterval = 20 };
            public Action<TrecLogGroup> Filler;
            public string DeviceId { get { return "pec1"; } }
            public bool IsAutoRestarted { get { return false; } }
            public bool IsAvailable { get { return true; } }
            public event EventHandler<RENLEZA.Core.Platform._Model.Devices.Services.AvailabilityChangedEventArgs> AvailabilityChanged { add { } remove { } }
            public void Dispose() { }
            public void InitService(IDeviceManager deviceManager) { }
            public IDataPointGroup GetRecordableItems() { return null; }
            public event TrecLogHandler AutoReadLogsRetrieved { add { } remove { } }
            public event TrecLogLogFilesLoadedHandler LogFilesLoadedEvent;
            public event TrecDataTransmissionStateChangeHandler AutoReadBegin { add { } remove { } }
            public event TrecDataTransmissionStateChangeHandler AutoReadFinished { add { } remove { } }
            public TransientRecorderCollection GetRecorders() { return new TransientRecorderCollection(new[] { _recorder }); }
            public void ReadStoredLogInformation(int recorderId, TrecLogInformationHandler callback) { }
            public void ReadLogs(ITrecLogInformation logInformation, TrecLogHandler callback) { }

            public void BrowseStoredLogInformation(RecorderBrowseHandler callback)
            {
                var stored = new TrecLogInformationCollection("pec1", 1) { Stored };
                callback(this, new Dictionary<int, TrecLogInformationCollection> { { 1, stored } });
            }

            public void ReadLogs(IList<ITrecLogInformation> logInformation, TrecLogListHandler callback)
            {
                var logs = logInformation.Select(info => { var group = new TrecLogGroup(info); Filler(group); return group; }).ToList();
                callback(DataRequestStatus.Success, logs);
            }
            public void StartAutoRead(int recorderId, string parentFolder) { }
            public void StopAutoRead(int recorderId) { }
            public void SetConfiguration(ITrecConfiguration configuration, TrecConfigurationStatusHandler callback) { }
            public readonly List<int> Triggered = new List<int>();
            public void TriggerRecorder(int recorderId) { Triggered.Add(recorderId); }
            public void ClearRecorder(int recorderId) { }
            public void DeleteTransientRecorders(Action callback) { }
            public void CancelRecorder(int recorderId) { }

            public void Load(LogGroupInfo log)
            {
                LogFilesLoadedEvent(this, new List<LogGroupInfo> { log });
            }
        }

        private sealed class Recorder : TransientRecorderBase
        {
            public Recorder() : base("pec1", 1) { Name = "recorder 1"; }
            public override bool IsForDravevioEyesOnly { get { return false; } }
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
    }
}
