using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.UI.Infobuffer.Common;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Win.UI.Common;
using Xunit;

namespace Tabs.Tests
{
    public class InfobufferFilesTests
    {
        // The Info Buffer tab (080 with 030) on a controller online (the stand-in): "Save" writes its info buffer as .bin and
        // "Export CSV" as CSV (through their file dialogs); on an offline controller "Open" lists the saved .bin again.
        [Fact]
        public void InfobufferIsSavedExportedAndOpenedOffline()
        {
            int port = EventsOnlineTests.FreePorts();
            string folder = TabJobsTests.TempFolder(), bin = Path.Combine(folder, "ib.bin"), csv = Path.Combine(folder, "ib.csv");
            using (TabJobsTests.StandIn(TabJobsTests.TempFolder(), port))
            using (IContainer container = Container())
            using (var form = new Form())
            {
                ICTEnvironment environment = container.Resolve<ICTEnvironment>();
                var factory = environment.DeviceRegistry.GetDeviceFactory(PecManager.ManagerId);
                var configuration = (PecConfiguration)factory.GetDefaultConfigurationWithoutOPC(PecManager.ManagerId);
                configuration.DeviceAddress = "127.0.0.1";
                configuration.SoapPort = port;
                var offlineProvider = new PecOfflineProvider();
                using (var manager = (PecManager)factory.CreateManager(configuration))
                using (var offline = (IDeviceManager)offlineProvider.CreateManager(offlineProvider.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
                {
                    var connected = new ManualResetEvent(false);
                    manager.StatusChange += (s, e) => { if (e.StatusCode == DeviceStatusCode.Ok) connected.Set(); };
                    manager.Connect();
                    EventsOnlineTests.Pump(() => connected.WaitOne(0));
                    environment.DeviceRegistry.RegisterDevice(manager);
                    environment.DeviceRegistry.RegisterDevice(offline);
                    environment.ChangeActiveDevice(manager.DeviceId);

                    var tab = (Control)container.Resolve<IModuleProvider>().GetModule();
                    tab.Dock = DockStyle.Fill;
                    form.Controls.Add(tab);
                    form.Show();
                    var log = tab.Controls.OfType<InfobufferLog>().Single();
                    EventsOnlineTests.Pump(() => Entries(log).Count == 1);

                    using (FileDialogs.Answer(bin, csv))
                    {
                        Click(tab, "Save");
                        Click(tab, "Export CSV");
                    }
                    Assert.Contains("Controller started", File.ReadAllText(csv));

                    environment.ChangeActiveDevice(offline.DeviceId);
                    EventsOnlineTests.Pump(() => Entries(log).Count == 0);
                    using (FileDialogs.Answer(bin))
                        Click(tab, "Open");
                    EventsOnlineTests.Pump(() => Entries(log).Count == 1);
                    Assert.Equal("Controller started", ((FormatedInfoBufferEntry)Entries(log)[0]).Message);
                }
            }
        }

        // Saving opens the chosen folder in the file manager afterwards, which a machine without one refuses.
        private static void Click(Control tab, string text)
        {
            try { tab.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick(); }
            catch (System.ComponentModel.Win32Exception) { }
        }

        private static IList Entries(InfobufferLog log)
        {
            var source = (BindingSource)typeof(InfobufferLog).GetField("formatedInfoBufferEntryBindingSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(log);
            return source.DataSource as IList ?? new object[0];
        }

        private static IContainer Container()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new RENLEZA.Framework.Plugins.CtCorePluginsModule());
            builder.RegisterModule(new DRAVEVIO.CT.Security.PecTool.UserManagerPlugin());
            builder.RegisterType<RENLEZA.Device.Identification.IpAddressProvider>().As<RENLEZA.Device.Identification.IDeviceAddressProvider>();
            builder.RegisterModule(new RENLEZA.Devices.AC800Pec.Net.Properties.AC800PECControllerPlugin());
            builder.RegisterModule(new RENLEZA.Devices.Opc.OpcClient.OpcClientPlugin());
            builder.RegisterModule(new RENLEZA.Win.UI.Modules.Infobuffer.InfobufferAC800PECToolPlugin());
            builder.RegisterInstance(new Taldaza.Plugins.Common.Settings.Xml.TaldazaConfigurationManager(Path.Combine(TabJobsTests.TempFolder(), "settings.xml")))
                .As<Taldaza.Plugins.Common.Settings.Xml.ITaldazaConfigurationManager>();
            return builder.Build();
        }
    }
}
