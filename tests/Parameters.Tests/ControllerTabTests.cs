using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Common.WinForms.Parameters;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using DRAVEVIO.CT.PecTool.WinForms.Parameters;
using DRAVEVIO.CT.Security.PecTool;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Win.UI.Common;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Parameters.Tests
{
    // The Parameters tab built as its plug-in registers it, for a controller (the stand-in in stubs/PecController,
    // reached over SOAP by the PEC device manager) and for an offline controller.
    public class ControllerTabTests
    {
        private readonly string _folder = SnapshotFiles.Folder();

        // The open tab shows a controller value and refreshes it from its subscription when the controller's value
        // changes; "Show Info" opens the information dialog of the selected data point.
        [Fact]
        public void TheListIsRefreshedFromTheSubscriptionAndShowInfoDescribesTheSelectedDataPoint()
        {
            using (var tab = new OpenTab(_folder, null))
            {
                Assert.Equal("1.5", tab.WaitForValue("1.5"));
                tab.SetSignal("2.25");
                Assert.Equal("2.25", tab.WaitForValue("2.25"));

                tab.List.CurrentCell = null; // the user selects the row
                tab.List.CurrentCell = tab.List.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "Signal7").Cells["Name"];
                Application.DoEvents();
                var shown = tab.WhileOpen(() => tab.Click(tab.Form, "showItemInfoToolStripMenuItem"));
                Assert.Equal("Signal7", shown.Text);
                Assert.Contains("Id=7", tab.Shown);
            }
        }

        // Store signals on flash is licence-gated: the program's licence source leaves the button disabled. Behind the
        // check (a tab given a gate that grants the feature), the button makes the controller store its signals.
        [Fact]
        public void StoringSignalsOnFlashIsLicenceGatedAndBehindTheCheckTheControllerStoresThem()
        {
            using (var tab = new OpenTab(_folder, null))
            {
                tab.WaitForValue("1.5");
                Assert.False(tab.Tool("StoreSignalsOnFlash").SharedProps.Enabled);
            }
            using (var tab = new OpenTab(_folder, new Granting()))
            {
                tab.WaitForValue("1.5");
                var store = tab.Tool("StoreSignalsOnFlash");
                Assert.True(store.SharedProps.Enabled);
                var shown = tab.WhileOpen(() => typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(store, null));
                Assert.NotNull(shown);
                Assert.Contains("Signal7", File.ReadAllText(Path.Combine(tab.Flash, "data", "signals.xml")));
            }
        }

        // An offline controller's tab shows the parameters snapshot of the loaded runtime data
        // (<root>/Parameters/Parameters.snapshot), loaded by the offline parameters service (051).
        [Fact]
        public void OfflineRuntimeDataShowsTheParametersSnapshot()
        {
            string root = Path.Combine(_folder, "runtime");
            Directory.CreateDirectory(Path.Combine(root, "Parameters"));
            SnapshotFiles.Write(Path.Combine(root, "Parameters", "Parameters.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 4.5));
            using (var container = OpenTab.Build(_folder, null, new PecOfflinePlugin()))
            {
                var factory = container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecOfflineManager.ManagerId);
                var offline = factory.CreateManager(factory.GetDefaultConfiguration(PecOfflineManager.ManagerId));
                var environment = container.Resolve<ICTEnvironment>();
                environment.DeviceRegistry.RegisterDevice(offline);
                environment.ChangeActiveDevice(offline.DeviceId);
                using (var form = new Form())
                {
                    form.Controls.Add((Control)container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters").GetModule());
                    form.Show();
                    Application.DoEvents();

                    Assert.True(((IOfflineDeviceService)offline.ServiceProvider.GetDeviceService<RENLEZA.Framework.Plugins.Snapshots.IOfflineParametersService>()).LoadRuntimeData(root));

                    var tree = OpenTab.Descendants(form).OfType<TreeView>().Single();
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Drive");
                    var list = OpenTab.Descendants(form).OfType<DataGridView>().Single();
                        Assert.Equal("p1=4.5", FirstRowOnceValued(list));
                }
            }
        }

        // As a user meets it: the tab exists but was not shown yet when the offline controller was selected and its runtime
        // data imported; shown, it follows the controller and shows the snapshot loaded before its mode followed it.
        [Fact]
        public void OfflineRuntimeDataImportedBeforeTheTabIsShownShowsTheParametersSnapshot()
        {
            string root = Path.Combine(_folder, "runtime");
            Directory.CreateDirectory(Path.Combine(root, "Parameters"));
            SnapshotFiles.Write(Path.Combine(root, "Parameters", "Parameters.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 4.5));
            using (var container = OpenTab.Build(_folder, null, new PecOfflinePlugin()))
            using (var form = new Form())
            {
                var factory = container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecOfflineManager.ManagerId);
                var offline = factory.CreateManager(factory.GetDefaultConfiguration(PecOfflineManager.ManagerId));
                var environment = container.Resolve<ICTEnvironment>();
                environment.DeviceRegistry.RegisterDevice(offline);
                var tab = (Control)container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters").GetModule();
                environment.ChangeActiveDevice(offline.DeviceId);
                Assert.True(((IOfflineDeviceService)offline.ServiceProvider.GetDeviceService<RENLEZA.Framework.Plugins.Snapshots.IOfflineParametersService>()).LoadRuntimeData(root));

                form.Controls.Add(tab);
                form.Show();
                Application.DoEvents();

                var tree = OpenTab.Descendants(form).OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Drive");
                var list = OpenTab.Descendants(form).OfType<DataGridView>().Single();
                Assert.Equal("p1=4.5", FirstRowOnceValued(list));
            }
        }

        // The list's first row as "name=value" once it shows a value (the snapshot's list is refilled as it is loaded)
        private static string FirstRowOnceValued(DataGridView list)
        {
            string shown = null;
            for (int i = 0; i < 100 && shown == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
                if (list.Rows.Count > 0 && !string.IsNullOrEmpty((string)list.Rows[0].Cells["Value"].FormattedValue))
                    shown = list.Rows[0].Cells["Name"].Value + "=" + list.Rows[0].Cells["Value"].FormattedValue;
            }
            return shown;
        }

        private sealed class Granting : IParametersAvailabilityProvider
        {
            public bool CanStoreColdRetain() { return true; }
        }

        // A tab on a form for a PEC device manager connected to a started controller stand-in with one signal (id 7).
        internal sealed class OpenTab : IDisposable
        {
            private readonly Process _standIn;
            private readonly int _port;
            private readonly IContainer _container;
            private readonly PecManager _manager;
            public readonly string Flash;
            public readonly Form Form = new Form();
            public DataGridView List;
            public List<string> Shown;

            public OpenTab(string folder, IParametersAvailabilityProvider gate)
            {
                Flash = Path.Combine(folder, "flash" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Flash);
                _port = FreePort();
                string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PecController/bin/Debug/PecController.exe"));
                _standIn = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --flash \"" + Flash + "\" --soap-port " + _port + " --ftp-port " + FreePort()
                                                                      + " --telnet-port " + FreePort() + " --udp-port " + FreePort())
                                         { UseShellExecute = false, RedirectStandardOutput = true });
                Assert.StartsWith("PEC stand-in", _standIn.StandardOutput.ReadLine());
                SetSignal("1.5");
                _container = Build(folder, gate);
                _manager = new PecManager(new PecConfiguration("pec-1", "PEC 1") { DeviceAddress = "127.0.0.1", SoapPort = _port, OpcDAConnectionString = "" },
                                          new PecServiceProvider(_container.Resolve<IEnumerable<Lazy<IDeviceService>>>()), new RENLEZA.Device.Identification.IpAddressProvider());
                _manager.Connect();
                for (var wait = Stopwatch.StartNew(); !_manager.IsInitialized && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(50)) Application.DoEvents();
                var environment = _container.Resolve<ICTEnvironment>();
                environment.DeviceRegistry.RegisterDevice(_manager);
                environment.ChangeActiveDevice("pec-1");
                Form.Controls.Add((Control)_container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters").GetModule());
                Form.Show();
                Application.DoEvents();
                var tree = Descendants(Form).OfType<TreeView>().Single();
                List = Descendants(Form).OfType<DataGridView>().Single();
                // the signal's group: the first group whose list shows it
                foreach (var node in Nodes(tree.Nodes))
                {
                    tree.SelectedNode = node;
                    Application.DoEvents();
                    if (List.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["Name"].Value == "Signal7")) break;
                }
            }

            public static IContainer Build(string folder, IParametersAvailabilityProvider gate, params Autofac.Module[] modules)
            {
                string plugins = Path.Combine(folder, "Plugins");
                Directory.CreateDirectory(plugins);
                foreach (var plugin in new[] { typeof(ParametersPecToolPlugin), typeof(ParametersServicePlugin) })
                {
                    File.Copy(plugin.Assembly.Location, Path.Combine(plugins, Path.GetFileName(plugin.Assembly.Location)), true);
                }
                var builder = new ContainerBuilder();
                builder.RegisterModule(new CtCorePluginsModule());
                builder.RegisterModule(new WinFormsModule());
                builder.RegisterModule(new UserManagerPlugin());
                foreach (var module in modules) builder.RegisterModule(module);
                // The offline events read the SOAP event settings, which the PEC plug-in (050) registers in the program.
                builder.RegisterType<RENLEZA.Devices.AC800Pec.Net.Services.Events.EventServiceSoapSettingsProvider>().AsSelf().SingleInstance();
                builder.Register(c =>
                {
                    var manager = new TaldazaConfigurationManager(Path.Combine(folder, "settings.xml"));
                    foreach (var configuration in c.Resolve<IEnumerable<ITaldazaConfiguration>>())
                    {
                        manager.Add(configuration, true);
                    }
                    return manager;
                }).As<ITaldazaConfigurationManager>().SingleInstance();
                builder.RegisterInstance(new DataPointFormatter(FakeView.Create<INumberDisplayRepository>())).As<IDataPointFormatter>();
                new DirectoryRegistrable(plugins).Register(builder);
                if (gate != null) builder.RegisterInstance(gate).As<IParametersAvailabilityProvider>();
                return builder.Build();
            }

            public ToolBase Tool(string key)
            {
                var ui = Descendants(Form).OfType<ParametersUI>().Single();
                return ((UltraToolbarsManager)typeof(ParametersUI).GetField("parameterTools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ui)).Tools[key];
            }

            public void Click(Control root, string menuItem)
            {
                var field = typeof(ParametersUI).GetField(menuItem, BindingFlags.Instance | BindingFlags.NonPublic);
                var item = (ToolStripMenuItem)field.GetValue(Descendants(root).OfType<ParametersUI>().Single());
                Assert.True(item.Enabled);
                // the context menu is not open: click the item as its menu would
                typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { EventArgs.Empty });
            }

            /// <summary>Runs the action; the modal form it opens is noted and closed. Returns it.</summary>
            public Form WhileOpen(Action action)
            {
                Form shown = null;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Visible);
                    if (open != null) { Shown = Descendants(open).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).Select(i => i.Text + "=" + i.SubItems[1].Text).ToList(); shown = open; open.Close(); }
                };
                timer.Start();
                action();
                for (var wait = Stopwatch.StartNew(); shown == null && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(20)) Application.DoEvents();
                timer.Dispose();
                return shown;
            }

            public string WaitForValue(string expected)
            {
                string value = null;
                for (var wait = Stopwatch.StartNew(); value != expected && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(50))
                {
                    Application.DoEvents();
                    var row = List.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["Name"].Value == "Signal7");
                    value = row == null ? null : (string)row.Cells["Value"].FormattedValue;
                }
                return value;
            }

            /// <summary>Sets signal 7 on the controller, as the controller's application would.</summary>
            public void SetSignal(string value)
            {
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    client.UploadData("http://127.0.0.1:" + _port + "/", Encoding.UTF8.GetBytes(
                        "<?xml version=\"1.0\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><SetSignalValues xmlns=\"urn:pecv1-webservices\">"
                        + "<SigBaseInfo><uiGlobalId>7</uiGlobalId><dValue>" + value + "</dValue><eType>SoapDtDouble</eType></SigBaseInfo></SetSignalValues></soap:Body></soap:Envelope>"));
                }
            }

            public void Dispose()
            {
                Form.Dispose();
                _manager.Dispose();
                _container.Dispose();
                if (!_standIn.HasExited) _standIn.Kill();
                _standIn.Dispose();
            }

            public static IEnumerable<Control> Descendants(Control control)
            {
                return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
            }

            private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
            {
                return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
            }

            private static int FreePort()
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                return port;
            }
        }
    }
}
