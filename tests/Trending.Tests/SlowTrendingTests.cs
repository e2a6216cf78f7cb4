using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Trending.PecToolOnlineSlowTrendingService;
using DRAVEVIO.CT.Trending.ServicesCommon;
using PECConfigurator.BL.Core;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Monitoring;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Devices.Services.SlowTrending;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.DataPointBrowser;
using Infragistics.Win.UltraWinDataSource;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using Taldaza.Plugins.Common.Settings.Xml;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.PlugIns.SystemMemory;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.UI;
using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using Xunit;

namespace Trending.Tests
{
    // Slow Trending tab (021) as the plug-in scan registers it with its service (060, 029), on the controller stand-in
    // reached over SOAP by the PEC device manager: a signal chosen in the item browser is recorded from its subscription
    // and charted; freeze, stop, restart; the auto-restart save keeps the tab's configuration for the next start; the
    // recording is saved, exported as CSV and loaded back through the log browser. System Memory (066) finds the tab's
    // subscriptions under the cache key the tab keeps them.
    [Collection("CTEnvironmentPlugin.Instance")]
    public class SlowTrendingTests
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "slow-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void SignalChosenInTheItemBrowserIsRecordedFrozenStoppedRestartedSavedExportedAndLoaded()
        {
            using (var controller = new ControllerStandIn(Path.Combine(_folder, "flash")))
            using (var container = BuildLikeTheProgram(_folder))
            using (var manager = new PecManager(new PecConfiguration("pec-1", "PEC 1") { DeviceAddress = "127.0.0.1", SoapPort = controller.SoapPort, OpcDAConnectionString = "" },
                       new PecServiceProvider(container.Resolve<IEnumerable<Lazy<IDeviceService>>>()), new RENLEZA.Device.Identification.IpAddressProvider()))
            using (var form = new Form())
            {
                controller.SetSignal(1.5);
                manager.Connect();
                WaitFor(() => manager.IsInitialized);
                var module = ShowTab(container, manager, form);
                var answers = new System.Windows.Forms.Timer { Interval = 100 };
                answers.Tick += (s, e) => Answer();
                answers.Start();

                Click(module, "ConfigureDevice");
                var log = module.LogInfo.Data.Single();
                WaitFor(() => Last(log) == 1.5);
                Assert.Equal(TrendState.Recording, State(module));
                var chart = TrecModuleTests.Descendants(module).OfType<TrendingChart>().Single();
                WaitFor(() => chart.ChartWrapper.ChartAreas.Single().Series.Single().VisibleCount > 0);
                controller.SetSignal(2.25);
                WaitFor(() => Last(log) == 2.25);

                Click(module, "Freeze");
                Assert.Equal(TrendState.Freeze, State(module));
                Click(module, "Freeze");
                Assert.Equal(TrendState.Recording, State(module));
                Click(module, "StopRecording");
                Assert.Equal(TrendState.Stopped, State(module));
                Click(module, "Restart");
                Assert.Equal(TrendState.Recording, State(module));
                Click(module, "AutoRestartSave");
                var loader = new PecToolAutorestartConfigurationLoader(new PecToolEditorProvider())
                {
                    ConfigurationsFolder = string.Format("{0}\\Autoload\\Trending\\{1}", Path.Combine(_folder, "Configuration"), "Slow Trending")
                };
                Assert.Equal("Signal7", loader.LoadConfigurations()["pec-1"].Single().LogInfo.LogEntries.Cast<LogEntry>().Single().DataPoint.Name);

                controller.SetSignal(3.5);
                WaitFor(() => Last(log) == 3.5);
                Click(module, "Save");
                Click(module, "Export");
                Assert.EndsWith(";3.5", File.ReadAllLines(Directory.GetFiles(Path.Combine(_folder, "Export", "Slow Trending"), "*.csv").Single()).Last());

                // System Memory (066) lowers the slow-trend subscriptions of the online controllers while it collects.
                typeof(SystemMemoryPlugin).Assembly.GetType("RENLEZA.Win.PlugIns.SystemMemory.ConfigTrending").GetMethod("SetPriorityAllDevices")
                    .Invoke(null, new object[] { SubscriptionPriority.Minimum, new IOnlineCombinedPecTarget[] { new Online(manager) } });
                Assert.Equal(SubscriptionPriority.Minimum, Configuration(module).Subscriptions.Priority);
                Click(module, "Load");
                answers.Dispose();

                Assert.Equal(TrendState.PlaybackFromDisplayRange, State(module));
                Assert.Equal(3.5, Last(module.LogInfo.Data.Single()));
            }
        }

        // The program's container with the slow-trend tab's plug-in, its service (060, 029) and the given ones in its
        // plug-in folder; the settings file points the application data into the test folder.
        internal static IContainer BuildLikeTheProgram(string folder, params Type[] plugins)
        {
            string pluginFolder = Path.Combine(folder, "Plugins");
            Directory.CreateDirectory(pluginFolder);
            foreach (var plugin in new[] { typeof(SlowTrendingServiceModule), typeof(PecToolSlowTrendingServicePlugin) }.Concat(plugins))
                File.Copy(plugin.Assembly.Location, Path.Combine(pluginFolder, Path.GetFileName(plugin.Assembly.Location)), true);
            var dataPath = new ApplicationDataPathSettingsProvider();
            dataPath.Model.ApplicationDataPath = folder;
            new TaldazaConfigurationManager(Path.Combine(folder, "settings.xml")).AddNew(dataPath, true);
            return TrecModuleTests.BuildLikeTheProgram(folder, typeof(SlowTrending_AC800PECToolPlugin));
        }

        private static SlowTrendingModule ShowTab(IContainer container, IDeviceManager device, Form form)
        {
            var environment = container.Resolve<ICTEnvironment>();
            environment.DeviceRegistry.RegisterDevice(device);
            environment.ChangeActiveDevice(device.DeviceId);
            var tab = container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/SlowTrending");
            Assert.True(((IPluginTabManagement)tab).IsPluginVisible(TargetType.FtpTarget, 5));
            var module = (SlowTrendingModule)tab.GetModule();
            form.Controls.Add(module);
            form.Show();
            return module;
        }

        private static void Click(Control module, string key)
        {
            var tools = TrecModuleTests.Descendants(module).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).ToList();
            var tool = tools.Concat(tools.OfType<ToolStripDropDownItem>().SelectMany(d => d.DropDownItems.Cast<ToolStripItem>())).First(i => i.Name == key);
            Assert.True(tool.Enabled, key);
            if (tool is ToolStripSplitButton) ((ToolStripSplitButton)tool).PerformButtonClick(); else tool.PerformClick();
            Application.DoEvents();
        }

        private static void WaitFor(Func<bool> condition)
        {
            for (var wait = Stopwatch.StartNew(); !condition() && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(condition());
        }

        // Add in the item browser opens the data point browser on the controller's group tree: signal 7 is checked in its
        // group there, then OK in both dialogs.
        private static readonly HashSet<object> Answered = new HashSet<object>();
        private static void ChooseSignal7()
        {
            var items = Application.OpenForms.OfType<TrendItemBrowser>().FirstOrDefault();
            var points = Application.OpenForms.OfType<BrowserDialog>().FirstOrDefault();
            if (points != null && Answered.Add(points))
            {
                var presenter = FastTrendingRecorderConfigurationTests.Field(items, "_presenter");
                var group = Holding((IDataPointGroup)typeof(ItemBrowserPresenter).GetField("_rootGroup", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter), 7);
                ((GroupTree)FastTrendingRecorderConfigurationTests.Field(points, "groupTree")).SelectNode(group.GroupId);
                var grid = (DataGridView)FastTrendingRecorderConfigurationTests.Field(FastTrendingRecorderConfigurationTests.Field(points, "groupItems"), "itemGrid");
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((UltraDataRow)r.DataBoundItem).Tag is IDataPoint && ((IDataPoint)((UltraDataRow)r.DataBoundItem).Tag).Descriptor.DataPointId == 7);
                grid.CurrentCell = row.Cells["IsSelected"];
                row.Cells["IsSelected"].Value = true;
                FastTrendingRecorderConfigurationTests.Click(points, "btnOk");
            }
            else if (points == null && items != null && Answered.Add(items)) FastTrendingRecorderConfigurationTests.Click(items, "addItemToolStripMenuItem");
            else if (points == null && items != null && Answered.Add(Tuple.Create(items, "OK"))) FastTrendingRecorderConfigurationTests.Click(items, "btnOk");
        }

        private static IDataPointGroup Holding(IDataPointGroup group, int dataPointId)
        {
            return group.DataPointDescriptors.Any(d => d.DataPointId == dataPointId) ? group : group.ChildGroups.Select(g => Holding(g, dataPointId)).FirstOrDefault(g => g != null);
        }

        // Offline controller (051): the slow-trend logs of its runtime data (a saved log group under SlowTrending) are
        // loaded into the tab and played back.
        [Fact]
        public void SavedLogOfTheOfflineControllersRuntimeDataIsLoadedIntoTheTab()
        {
            var group = new LogGroup(1, "run");
            var log = new DataPointLog(new DataPoint(new DataPointDescriptor(7) { DataType = CTDataType.Double, Name = "Signal7" }), 0, false);
            log.AddItem(new DataPointValueItem(1.5, new DateTime(2026, 1, 1)));
            log.AddItem(new DataPointValueItem(2.5, new DateTime(2026, 1, 1, 0, 0, 1)));
            group.Add(log);
            var saved = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "PEC 1", DeviceId = "pec-1" });
            saved.Refresh();
            saved.GroupFile = new FileInfo(Path.Combine(Directory.CreateDirectory(Path.Combine(_folder, "runtime", "SlowTrending", "run")).FullName, LogGroupInfo.CreateFileName("run")));
            new LogSerializer().SaveLogGroup(saved);

            var provider = new PecOfflineProvider();
            using (var container = BuildLikeTheProgram(_folder))
            using (var manager = provider.CreateManager(provider.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
            using (var form = new Form())
            {
                var module = ShowTab(container, manager, form);
                Assert.True(manager.ServiceProvider.GetDeviceService<IOfflineSlowTrendingService>().LoadRuntimeData(Path.Combine(_folder, "runtime")));
                WaitFor(() => State(module) == TrendState.PlaybackFromDisplayRange);

                Assert.Equal(2.5, Last(module.LogInfo.Data.Single()));
            }
        }

        // Restart clears the tab's logs: a cleared log file holds only the values recorded after it.
        [Fact]
        public void ClearedLogHoldsOnlyTheValuesRecordedAfterIt()
        {
            Directory.CreateDirectory(_folder);
            var descriptor = new DataPointDescriptor(7) { DataType = CTDataType.Double, Name = "speed" };
            var t0 = new DateTime(2026, 1, 1);
            using (var persistor = PersistorCreator.CreateSingleFilePersistor(descriptor, Path.Combine(_folder, "speed"), 1000))
            {
                persistor.SaveValues(new IDataPointValueItem[] { new DataPointValueItem(1.0, t0), new DataPointValueItem(2.0, t0.AddSeconds(1)) });
                persistor.Clear();
                Assert.Equal(0, persistor.ValuesCount);

                persistor.SaveValue(new DataPointValueItem(3.0, t0.AddSeconds(2)));
                Assert.Equal(new[] { 3.0 }, persistor.GetAllItems(10).SelectMany(c => c).Select(v => Convert.ToDouble(v.Value)));
            }
        }

        private static double Last(IDataPointLog log)
        {
            return log.IsEmpty ? double.NaN : Convert.ToDouble(log.GetBufferedItems(log.LastTimestamp, 1).First.Value);
        }

        // The user's answers to the dialogs the tab opens: Yes to a question, Save in a file dialog, OK to the others.
        private static void Answer()
        {
            ChooseSignal7();
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                var yes = TrecModuleTests.Descendants(f).OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "Save");
                if (yes != null) yes.PerformClick();
                else if (f.GetType().Name == "ExportLogsDialog" || f.GetType().Name == "LogBrowserDialog") f.DialogResult = DialogResult.OK;
            }
        }

        private static TrendConfiguration Configuration(SlowTrendingModule module)
        {
            return (TrendConfiguration)typeof(TrendModuleBase).GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
        }

        private static TrendState State(SlowTrendingModule module)
        {
            return Configuration(module).TrendState;
        }

        private sealed class Online : IOnlineCombinedPecTarget
        {
            public Online(IDeviceManager manager) { DeviceManager = manager; }
            public string Identification { get { return DeviceManager.DeviceId; } }
            public PECConfigurator.BL.Core.Target.IPecTarget PecTarget { get { return null; } }
            public IDeviceManager DeviceManager { get; private set; }
            public void Update(bool forced) { }
            public void SaveRuntimeData(string targetZipFile) { }
            public void Reconnect(DRAVEVIO.CT.PecTool.Core.UpdateManager updateManager) { }
            public void Dispose() { }
        }
    }
}
