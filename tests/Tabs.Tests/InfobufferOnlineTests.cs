using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.UI.Infobuffer.Common;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Devices.Services.Infobuffer;
using RENLEZA.Win.UI.Common;
using Xunit;

namespace Tabs.Tests
{
    public class InfobufferOnlineTests
    {
        // The Info Buffer tab (080 with 030) on a controller online (the stand-in): shown, it lists the controller's
        // info buffer, which saved as .bin opens offline; "Clear", confirmed, clears the list and the controller's buffer, which "Refresh" then reads empty.
        [Fact]
        public void InfobufferOfAnOnlineControllerIsListedClearedAndRefreshed()
        {
            int port = EventsOnlineTests.FreePorts();
            using (TabJobsTests.StandIn(TabJobsTests.TempFolder(), port))
            using (IContainer container = Container())
            using (var form = new Form())
            {
                ICTEnvironment environment = container.Resolve<ICTEnvironment>();
                using (PecManager manager = EventsOnlineTests.Online(environment, port))
                {

                    var tab = (Control)container.Resolve<IModuleProvider>().GetModule();
                    tab.Dock = DockStyle.Fill;
                    form.Controls.Add(tab);
                    form.Show();
                    var log = tab.Controls.OfType<InfobufferLog>().Single();
                    EventsOnlineTests.Pump(() => Entries(log).Count == 1);
                    Assert.Equal("Controller started", ((FormatedInfoBufferEntry)Entries(log)[0]).Message);

                    // "Save" writes the service's .bin (after its file dialog); an offline controller opens it
                    string bin = System.IO.Path.Combine(TabJobsTests.TempFolder(), "Infobuffer.bin");
                    manager.ServiceProvider.GetDeviceService<IDeviceInfobufferService>().Serialize(bin);
                    var offline = new PecOfflineProvider();
                    using (var offlineManager = offline.CreateManager(offline.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
                    {
                        var offlineService = offlineManager.ServiceProvider.GetDeviceService<IDeviceInfobufferService>();
                        offlineService.Deserialize(bin);
                        Assert.Equal("Controller started", offlineService.LoggedEntries.Single().Message);
                    }

                    var toolStrip = tab.Controls.OfType<ToolStrip>().Single();
                    var confirm = new System.Windows.Forms.Timer { Interval = 100 };
                    confirm.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) open.DialogResult = DialogResult.Yes; };
                    confirm.Start();
                    toolStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Clear").PerformClick();
                    confirm.Stop();
                    EventsOnlineTests.Pump(() => Entries(log).Count == 0);
                    toolStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Refresh").PerformClick();
                    var wait = System.Diagnostics.Stopwatch.StartNew();
                    EventsOnlineTests.Pump(() => wait.ElapsedMilliseconds > 1500); // the controller's answer to the refresh
                    Assert.Empty(Entries(log));
                }
            }
        }

        internal static IList Entries(InfobufferLog log)
        {
            var source = (BindingSource)typeof(InfobufferLog).GetField("formatedInfoBufferEntryBindingSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(log);
            return source.DataSource as IList ?? new object[0];
        }

        internal static IContainer Container()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new RENLEZA.Framework.Plugins.CtCorePluginsModule());
            builder.RegisterModule(new DRAVEVIO.CT.Security.PecTool.UserManagerPlugin());
            builder.RegisterType<RENLEZA.Device.Identification.IpAddressProvider>().As<RENLEZA.Device.Identification.IDeviceAddressProvider>();
            builder.RegisterModule(new RENLEZA.Devices.AC800Pec.Net.Properties.AC800PECControllerPlugin());
            builder.RegisterModule(new RENLEZA.Devices.Opc.OpcClient.OpcClientPlugin());
            builder.RegisterModule(new RENLEZA.Win.UI.Modules.Infobuffer.InfobufferAC800PECToolPlugin());
            builder.RegisterInstance(new Taldaza.Plugins.Common.Settings.Xml.TaldazaConfigurationManager(System.IO.Path.Combine(TabJobsTests.TempFolder(), "settings.xml")))
                .As<Taldaza.Plugins.Common.Settings.Xml.ITaldazaConfigurationManager>();
            return builder.Build();
        }
    }
}
