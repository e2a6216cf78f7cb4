using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using DRAVEVIO.CT.Security.PecTool;
using DRAVEVIO.CT.PecTool.WinForms.Parameters;
using PECConfigurator.BL.Core;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.TouchPanel.Controls;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Parameters.Tests
{
    // The Parameters tab joins the program as the start-up does it: its plug-in assembly is found by the scan of the
    // plug-in folder and registers the tab's module provider, which is shown on the right tree nodes; the tab browses
    // the active device's parameters and compares snapshots.
    public class ParametersTabTests
    {
        private readonly string _folder = SnapshotFiles.Folder();

        [Fact]
        public void PluginScanRegistersTheTabWhichListsTheParametersOfTheActiveDevicesChosenGroup()
        {
            var device = new Device { Data = Open("device.snapshot", 2.5, 8, 3) };
            using (var container = BuildLikeTheProgram())
            {
                var tab = container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters");
                var visibility = (IPluginTabManagement)tab;
                Assert.True(visibility.IsPluginVisible(TargetType.FtpTarget, 5));
                Assert.False(visibility.IsPluginVisible(TargetType.FtpTarget, 4));
                Assert.True(visibility.IsPluginVisible(TargetType.OfflineTarget, 0));
                Assert.True(visibility.IsPluginVisible(TargetType.VirtualTarget, 0));
                Assert.False(visibility.IsPluginVisible(TargetType.FileSystemTarget, 5));
                device.Services = new ServiceProvider(container.Resolve<IEnumerable<Lazy<IDeviceService>>>());
                device.Services.Init(device);
                var environment = container.Resolve<ICTEnvironment>();
                environment.DeviceRegistry.RegisterDevice(device);
                environment.ChangeActiveDevice("pec1");

                using (var form = new Form())
                {
                    form.Controls.Add((Control)tab.GetModule());
                    form.Show();
                    var tree = Descendants(form).OfType<TreeView>().Single();
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Drive");
                    var list = Descendants(form).OfType<DataGridView>().Single();
                    for (int i = 0; i < 50 && (list.Rows.Count == 0 || string.IsNullOrEmpty((string)list.Rows[0].Cells["Value"].FormattedValue)); i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                    Assert.Equal(new[] { "p1=2.5", "p2=8", "p3=3" }, list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value + "=" + r.Cells["Value"].FormattedValue));
                }
            }
        }

        // Compare snapshots: the compare dialog counts the differing values, its button lists them with both values.
        [Fact]
        public void CompareDialogCountsTheDifferingValuesAndListsThemWithBothValues()
        {
            var first = Open("first.snapshot", 1.5, 7, 3);
            var second = Open("second.snapshot", 2.5, 8, 3);
            string summary = null;
            var listed = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var forms = Application.OpenForms.Cast<Form>().ToList();
                var list = forms.FirstOrDefault(f => f.GetType().Name == "DpSnapshotMismatchDialog");
                var compare = forms.FirstOrDefault(f => f.GetType().Name == "SnapshotCompareDialog");
                if (list != null)
                {
                    ((RadioButton)list.Controls.Find("rbShowAll", true)[0]).Checked = true;
                    var rows = ((ItemList)list.Controls.Find("itemListControl", true)[0]).GridControl.Rows;
                    listed.AddRange(rows.Select(r => r.Cells["Name"].Value + "=" + r.Cells["value2"].Value));
                    list.Close();
                }
                else if (compare != null && summary == null)
                {
                    var differences = (PanelTextBox)compare.Controls.Find("txtDifferentDataPointValues", true)[0];
                    summary = differences.Text;
                    // after this tick: the list dialog opens modally
                    compare.BeginInvoke(new Action(() => differences.TextEditor.PerformEditorButtonClick(differences.TextEditor.ButtonsRight[0])));
                }
                else if (compare != null)
                {
                    compare.Close();
                }
            };
            using (var container = BuildLikeTheProgram())
            using (var page = (ParametersUI)container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters").GetModule())
            {
                timer.Start();
                page.ShowCompareSnapshotsDialog(null, first, second);
                timer.Dispose();
            }

            Assert.Equal("2 different values (1 read-only, 1 writable)", summary);
            Assert.Equal(new[] { "p1=2.5", "p2=8" }, listed.OrderBy(l => l));
        }

        internal static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        internal SnapshotDataProvider Open(string name, double speed, int count, int mode)
        {
            string file = SnapshotFiles.Write(Path.Combine(_folder, name), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, speed),
                                              (2, CTDataType.Int32, DPAccess.ReadOnly, count), (3, CTDataType.Int32, DPAccess.ReadWrite, mode));
            return new SnapshotDataProvider(new XmlSnapshotReader(file));
        }

        internal IContainer BuildLikeTheProgram()
        {
            string plugins = Path.Combine(_folder, "Plugins");
            Directory.CreateDirectory(plugins);
            foreach (var plugin in new[] { typeof(ParametersPecToolPlugin), typeof(ParametersServicePlugin) })
            {
                File.Copy(plugin.Assembly.Location, Path.Combine(plugins, Path.GetFileName(plugin.Assembly.Location)), true);
            }
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new WinFormsModule());
            builder.RegisterModule(new UserManagerPlugin());
            builder.Register(c =>
            {
                var manager = new TaldazaConfigurationManager(Path.Combine(_folder, "settings.xml"));
                foreach (var configuration in c.Resolve<IEnumerable<ITaldazaConfiguration>>())
                {
                    manager.Add(configuration, true);
                }
                return manager;
            }).As<ITaldazaConfigurationManager>().SingleInstance();
            // The framework registers no IDataPointFormatter yet; the tab takes one.
            builder.RegisterInstance(new DataPointFormatter(FakeView.Create<INumberDisplayRepository>())).As<IDataPointFormatter>();
            new DirectoryRegistrable(plugins).Register(builder);
            return builder.Build();
        }

        internal sealed class ServiceProvider : DeviceServiceProviderBase
        {
            public ServiceProvider(IEnumerable<Lazy<IDeviceService>> services) : base(services) { }

            public override string DeviceTypeName { get { return "PEC"; } }
        }

        // A controller (connected unless set otherwise) whose data come from a snapshot.
        internal sealed class Device : IDeviceManager
        {
            public SnapshotDataProvider Data;
            public ServiceProvider Services;
            public string DeviceId { get; set; } = "pec1";
            public string DeviceManagerId { get { return "AC800-PEC"; } }
            public string DeviceName { get { return "PEC 1"; } }
            public CultureInfo TargetCulture { get { return null; } }
            public bool IsConnected { get; set; } = true;
            public bool IsInitialized { get { return true; } }
            public bool IsOfflineController { get { return false; } }
            public IDeviceDataProvider DataProvider { get { return Data; } }
            public IDeviceServiceProvider ServiceProvider { get { return Services; } }
            public event EventHandler<DeviceEventArgs> StatusChange { add { } remove { } }
            public event EventHandler<DeviceEventArgs> ConnectionStatusChange { add { } remove { } }
            public void Connect() { }
            public void Disconnect() { }
            public IDeviceInformation GetDeviceInformation() { return Data.Reader.GetDeviceInformation(); }
            public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback) { }
            public ConnectionStatus GetConnectionStatus() { return ConnectionStatus.Connected; }
            public ConnectionStatus GetConnectionStatus(string sourceId) { return ConnectionStatus.Connected; }
            public IEnumerable<string> GetSourceIds() { return Enumerable.Empty<string>(); }
            public void GetAndCopyOpcServerFiles() { }
            public void Dispose() { }
        }

        // The Refresh tool stays shown while no device is active: a click does nothing.
        [Fact]
        public void RefreshClickedWithNoActiveDeviceDoesNothing()
        {
            using (var container = BuildLikeTheProgram())
            using (var form = new Form())
            {
                var page = (ParametersUI)container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters").GetModule();
                form.Controls.Add(page);
                form.Show();
                Application.DoEvents();
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                var tools = (Infragistics.Win.UltraWinToolbars.UltraToolbarsManager)typeof(ParametersUI).GetField("parameterTools", flags).GetValue(page);
                Assert.True(tools.Tools["Refresh"].SharedProps.Visible);

                typeof(Infragistics.Win.UltraWinToolbars.ToolBase).GetMethod("Click", flags).Invoke(tools.Tools["Refresh"], null);
            }
        }
    }
}
