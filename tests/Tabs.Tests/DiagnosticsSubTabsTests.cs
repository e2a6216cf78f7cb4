using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.PecTool.Core.Target;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.Services.DeviceLoad;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics;
using Xunit;

namespace Tabs.Tests
{
    // Device Diagnostics tab (070) with its sub-tab plug-ins (071 to 076) on an online controller node: a PEC
    // device made as the program adds a controller (DeviceId = its address), connected to the controller stand-in; the
    // host's toolbar runs on the active sub-tab.
    public class DiagnosticsSubTabsTests : IClassFixture<DiagnosticsSubTabsTests.Node>
    {
        private readonly Node _node;

        public DiagnosticsSubTabsTests(Node node)
        {
            _node = node;
        }

        // Periodic refresh on the terminal output sub-tab: reads the log buffer at once and then every 5 s; leaving the tab stops it.
        [Fact]
        public void PeriodicRefreshReadsTheTerminalOutputAgain()
        {
            _node.Show("TerminalOutput");
            _node.Click("RefreshPeriodically");
            _node.WaitFor(() => _node.Page("TerminalOutput").Controls.OfType<TextBox>().Single().Text.StartsWith("boot ok"));
            int reads = _node.Count("ReadLogBuffer");
            _node.WaitFor(() => _node.Count("ReadLogBuffer") > reads);
            _node.Click("RefreshPeriodically");
        }

        // CIT log sub-tab: Refresh reads project/ContrIT/CIT_log.txt over FTP and shows its text.
        [Fact]
        public void RefreshShowsTheCitLog()
        {
            _node.Show("CitLog");
            _node.Click("RefreshDeviceDiagnostics");
            _node.WaitFor(() => _node.Page("CitLog").Controls.OfType<TextBox>().Single().Text == "CIT started");
        }

        // SW versions sub-tab: Refresh asks the controller for its modules and binds them to the grid.
        [Fact]
        public void RefreshListsTheSoftwareVersions()
        {
            _node.Show("SWVersions");
            _node.Click("RefreshDeviceDiagnostics");
            var grid = ((RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions.SWVersionsControl)_node.Page("SWVersions")).GridHandler;
            _node.WaitFor(() => _node.Count("GetModuleInfo") > 0 && grid.Items != null && grid.Items.Count > 0);
        }

        // Controller load sub-tab: a new interval and duration and Trigger start a measurement; Refresh shows the new
        // snapshot's time; after that traffic a second Refresh lists the controller's tasks, its SOAP tasks with the requests they handled.
        [Fact]
        public void TriggerAndRefreshListTheMeasuredTasks()
        {
            _node.Show("ControllerLoad");
            Control page = _node.Page("ControllerLoad");
            var stamp = (Label)Node.Field(page, "lblSnapshotTimestamp");
            stamp.Text = "";
            ((Control)Node.Field(page, "txInterval")).Text = "250";
            ((Control)Node.Field(page, "txDuration")).Text = "5000";
            _node.WaitFor(() => _node.Count("ConfigLoadMeasurementDuration") > 0);
            ((Button)Node.Field(page, "btTrigger")).PerformClick();
            _node.WaitFor(() => _node.Count("TriggerLoadMeasurement") > 0);
            _node.Click("RefreshDeviceDiagnostics");
            _node.WaitFor(() => stamp.Text != "");
            _node.Click("RefreshDeviceDiagnostics");
            var grid = (DataGridView)Node.Field(page, "loadItemGrid");
            _node.WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Select(r => (LoadItem)r.DataBoundItem).Any(i => i.Name.StartsWith("SOAP") && i.ActivationCount > 0 && i.RunningTime > 0));
        }

        // Time sub-tab: once shown and refreshed, writing the PC time sends it to the controller.
        [Fact]
        public void TimeSubTabWritesThePcTimeToTheController()
        {
            _node.Show("Time");
            _node.Click("RefreshDeviceDiagnostics");
            ((Button)Node.Field(_node.Page("Time"), "syncCurrentTimeToPecButton")).PerformClick();
            _node.WaitFor(() => _node.Count("SetSystemTimeUTC") > 0);
        }

        /// <summary>The controller stand-in on a free SOAP port (FTP + 10, Telnet + 11) and the Device Diagnostics tab shown for it.</summary>
        public sealed class Node : IDisposable
        {
            private readonly Process _process;
            private readonly ConcurrentQueue<string> _calls = new ConcurrentQueue<string>();
            private IContainer _container;
            private IDeviceManager _manager;
            private readonly Form _form = new Form();
            private UltraTabControl _tabs;
            private UltraToolbarsManager _toolbars;
            public readonly string Flash = TabJobsTests.TempFolder();
            private readonly int _port = EventsOnlineTests.FreePorts();

            /// <summary>
            /// The UI thread's exceptions are handled, as Program.Main handles them: unhandled, Mono ends every open form on one
            /// (Application.Exit). xunit may dispose this fixture on another thread than the one that made its form; the form
            /// then keeps its window, and its emptied tab control throws when that window is painted later.
            /// </summary>
            static Node()
            {
                Application.ThreadException += (s, e) => { };
            }

            public Node()
            {
                Directory.CreateDirectory(Path.Combine(Flash, "project", "ContrIT"));
                File.WriteAllText(Path.Combine(Flash, "project", "ContrIT", "CIT_log.txt"), "CIT started");
                Directory.CreateDirectory(Path.Combine(Flash, "sys"));
                File.WriteAllText(Path.Combine(Flash, "sys", "release.txt"), "5.1.1.4/77"); // an FTP session opens by reading it
                Directory.CreateDirectory(Path.Combine(Flash, "log"));
                File.WriteAllText(Path.Combine(Flash, "log", "logbuffer.txt"), "boot ok");
                _process = StartStandIn(Flash, _port, _calls);
                try { Start(); }
                catch { _process.Kill(); throw; }
            }

            private void Start()
            {
                var builder = new ContainerBuilder();
                builder.RegisterModule(new CtCorePluginsModule());
                builder.RegisterType<RENLEZA.Device.Identification.IpAddressProvider>().As<RENLEZA.Device.Identification.IDeviceAddressProvider>();
                builder.RegisterModule(new RENLEZA.Devices.AC800Pec.Net.Properties.AC800PECControllerPlugin());
                builder.RegisterModule(new RENLEZA.Devices.Opc.OpcClient.OpcClientPlugin());
                builder.RegisterModule(new RENLEZA.Devices.Services.CitLog.CitLogPlugin());
                builder.RegisterModule(new RENLEZA.Devices.Services.ReadLog.ReadLogProviderPlugin());
                foreach (var plugin in new Autofac.Module[] { new RENLEZA.Win.UI.Modules.DeviceDiagnostics.CitLog.CitLogPlugin(), new RENLEZA.Win.UI.Modules.DeviceDiagnostics.TerminalOutput.TerminalOutputPlugin(),
                    new RENLEZA.Win.UI.Modules.DeviceDiagnostics.Time.TimeUIPlugin(), new RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions.SwVersionsPlugin(),
                    new RENLEZA.Win.UI.Modules.DeviceDiagnostics.ControllerLoad.ControllerLoadPlugin(), new DeviceDiagnosticsHostPlugin(),
                    new RENLEZA.Win.UI.Modules.DeviceDiagnostics.ResourceInfo.ResourceInfoPlugin(), new RENLEZA.Devices.Services.ResourceInfo.ResourceInfoPlugin() })
                    builder.RegisterModule(plugin);
                builder.RegisterInstance<IAvailabilitySource>(new Granted()); // just behind the licence check
                _container = builder.Build();

                IDeviceFactory factory = _container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecManager.ManagerId);
                var configuration = factory.GetDefaultConfigurationWithoutOPC(PecManager.ManagerId);
                configuration.DeviceId = "127.0.0.1";
                configuration.DeviceName = "127.0.0.1";
                configuration.DeviceSettings.UpdateOrCreate("DeviceAddress", "127.0.0.1");
                ((PecConfiguration)configuration).SoapPort = _port;
                _manager = factory.CreateManager(configuration);
                var connected = new ManualResetEvent(false);
                _manager.StatusChange += (s, e) => { if (e.StatusCode == DeviceStatusCode.Ok) connected.Set(); };
                _manager.Connect();
                WaitFor(() => connected.WaitOne(0)); // SOAP answers come back through the UI thread's messages

                var host = (Control)_container.Resolve<IEnumerable<IModuleProvider>>().Single(p => p.ModuleId == "PecTool/DeviceDiagnostics").GetModule();
                host.Dock = DockStyle.Fill;
                _form.Controls.Add(host);
                _form.Show();
                _tabs = (UltraTabControl)Field(host, "ultraTabControl1");
                _toolbars = (UltraToolbarsManager)Field(host, "ultraToolbarsManager1");
                ((IPecTargetSink<ICombinedPecTarget>)host).UpdateView(new OnlineNode(_manager));
                Application.DoEvents();
            }

            public void Show(string key)
            {
                _tabs.Tabs[key].Selected = true;
                Application.DoEvents();
            }

            public Control Page(string key)
            {
                return _tabs.Tabs[key].TabPage.Controls[0];
            }

            public void Click(string tool)
            {
                ToolBase t = _toolbars.Tools[tool];
                if (t is StateButtonTool state)
                    state.Checked = !state.Checked;
                typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(t, null);
            }

            public int Count(string soapCall)
            {
                return _calls.Count(c => c.EndsWith(" " + soapCall));
            }

            /// <summary>Pumps the UI thread's messages (answers come back through it) until the condition holds.</summary>
            public void WaitFor(Func<bool> condition)
            {
                for (var wait = Stopwatch.StartNew(); !condition() && wait.Elapsed < TimeSpan.FromSeconds(30); Thread.Sleep(10))
                    Application.DoEvents();
                Assert.True(condition(), string.Join("|", _calls.Distinct()));
            }

            public void Dispose()
            {
                _form.Dispose();
                _manager.Dispose();
                _container.Dispose();
                if (!_process.HasExited) _process.Kill();
                _process.Dispose();
            }

            internal static object Field(object owner, string name)
            {
                return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
            }
        }

        /// <summary>Starts the controller stand-in on the given SOAP port (FTP +10, Telnet +11, UDP +12), points the
        /// controller access settings at it and keeps the calls it prints.</summary>
        internal static Process StartStandIn(string flash, int soapPort, ConcurrentQueue<string> calls)
        {
            UiThreadPosts.PostsToThisThread();
            Setting("LansaLin.Common.Properties.Settings, LansaLin.Util.Common.CommonSettings", "FtpPort", soapPort + 10);
            Setting("LansaLin.Common.Properties.Settings, LansaLin.Util.Common.CommonSettings", "SoapPort", soapPort);
            Setting("LansaLin.DA.PecTelnet.Properties.Settings, LansaLin.DA.PecTelnet", "Port", soapPort + 11);
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PecController/bin/Debug/PecController.exe"));
            string args = "--flash \"" + flash + "\" --password PASSWORD_PLACEHOLDER --soap-port " + soapPort + " --ftp-port " + (soapPort + 10) + " --telnet-port " + (soapPort + 11) + " --udp-port " + (soapPort + 12);
            bool mono = Type.GetType("Mono.Runtime") != null;
            Process process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + args) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith("PEC stand-in", process.StandardOutput.ReadLine());
            var output = process.StandardOutput;
            new Thread(() => { string line; while ((line = output.ReadLine()) != null) calls.Enqueue(line); }) { IsBackground = true }.Start();
            return process;
        }

        private static void Setting(string settingsClass, string name, object value)
        {
            var settings = (System.Configuration.ApplicationSettingsBase)Type.GetType(settingsClass, true).GetProperty("Default").GetValue(null);
            settings[name] = value;
        }

        internal sealed class Granted : IAvailabilitySource
        {
            public bool IsAvailable(string key) { return true; }
        }

        /// <summary>An online controller node: the device of the controller, and its PEC target where a tab needs one.</summary>
        internal sealed class OnlineNode : CombinedPecTarget, IOnlineCombinedPecTarget, ICtCombinedPecTarget
        {
            public OnlineNode(IDeviceManager manager, PECConfigurator.BL.Core.Target.IPecTarget pecTarget = null) : base("127.0.0.1", pecTarget) { DeviceManager = manager; }
            public IDeviceManager DeviceManager { get; private set; }
            public void SaveRuntimeData(string targetZipFile) { }
            public void Reconnect(DRAVEVIO.CT.PecTool.Core.UpdateManager updateManager) { }
        }
    }
}
