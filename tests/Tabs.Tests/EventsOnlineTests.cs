using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Tabs.Tests
{
    public class EventsOnlineTests
    {
        // Events tab (078) on a controller online (the stand-in, with two events raised and one gone in its log): the
        // tab lists the controller's logged events and its pending ones, shows the controller's clock, saves them for an
        // offline controller, and "Clear", confirmed, clears the controller's event buffer and the log.
        [Fact]
        public void EventsTabOfAnOnlineControllerListsItsEventsShowsItsTimeAndClearsTheLog()
        {
            string flash = TabJobsTests.TempFolder();
            Directory.CreateDirectory(Path.Combine(flash, "log"));
            File.WriteAllLines(Path.Combine(flash, "log", "events.txt"), new[] { "1;1;Overspeed;SoapEventClass-Trip;SoapEventTrigger-Raising",
                "2;1;Fan warning;SoapEventClass-Warning;SoapEventTrigger-Raising", "3;0;Gone;SoapEventClass-Alarm;SoapEventTrigger-Falling" });
            int port = FreePorts();
            using (TabJobsTests.StandIn(flash, port))
            using (IContainer container = Container())
            {
                ICTEnvironment environment = container.Resolve<ICTEnvironment>();
                using (PecManager manager = Online(environment, port))
                using (var form = new Form())
                {

                    var module = (EventsModule)container.Resolve<IModuleProvider>().GetModule();
                    module.Dock = DockStyle.Fill;
                    form.Controls.Add(module);
                    form.Show();
                    var log = (PecToolDeviceEventLog)module.Controls.Find("eventLog", true).Single();
                    var pending = (RENLEZA.Win.UI.Modules.DeviceEvents.PendingEventList)module.Controls.Find("pendingEventList", true).Single();
                    var time = (TextBoxTool)((UltraToolbarsManager)typeof(EventsView).GetField("ultraToolbarsManagerPecTime", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(module)).Tools["PECTime"];
                    Pump(() => log.GridHandler.Items != null && log.GridHandler.Items.Count == 3 && time.Text != "" && Pending(pending).Count() == 2);

                    Assert.Equal(new[] { "Overspeed", "Fan warning", "Gone" }, log.GridHandler.Items.Select(e => e.EventDescriptor.Name));
                    Assert.Equal(new[] { "Fan warning", "Overspeed" }, Pending(pending).OrderBy(n => n));
                    Assert.True(Math.Abs((DateTime.Parse(time.Text) - DateTime.Now).TotalMinutes) < 1);

                    // "Save" writes the service's .bin (after its file dialog): logged, then pending events, as offline reads them
                    string bin = Path.Combine(TabJobsTests.TempFolder(), "Events.bin");
                    ((IToSingleFileSerializer)manager.ServiceProvider.GetDeviceService<IDeviceEventService>()).Serialize(bin);
                    // the offline controller (051 as its plug-in registers it) loads that file into its event service
                    var offlineFactory = container.Resolve<IEnumerable<IDeviceFactory>>().Single(f => f.SupportsDevice("AC800-PEC-OFFLINE"));
                    var offlineManager = offlineFactory.CreateManager(offlineFactory.GetDefaultConfiguration("AC800-PEC-OFFLINE"));
                    var offline = (RENLEZA.Devices.AC800PecOffline.Services.Events.PecOfflineEventService)offlineManager.ServiceProvider.GetDeviceService<IDeviceEventService>();
                    offline.Deserialize(bin);
                    Assert.Equal(new[] { 3, 2 }, new[] { offline.GetLoggedEvents(false).Count, offline.GetPendingEvents().Count });

                    var confirm = new System.Windows.Forms.Timer { Interval = 100 };
                    confirm.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) open.DialogResult = DialogResult.Yes; };
                    confirm.Start();
                    typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(module.Tools()["ClearEventLog"], null);
                    confirm.Stop();
                    Pump(() => log.GridHandler.Items.Count == 0);
                    Assert.Empty(log.GridHandler.Items);
                }
            }
        }

        private static IEnumerable<string> Pending(RENLEZA.Win.UI.Modules.DeviceEvents.PendingEventList list)
        {
            return new[] { "alarmsGrid", "faultsGrid" }
                .Select(g => ((Infragistics.Win.UltraWinGrid.UltraGrid)typeof(RENLEZA.Win.UI.Modules.DeviceEvents.PendingEventList).GetField(g, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list)).DataSource)
                .OfType<IEnumerable<RENLEZA.Win.UI.Modules.DeviceEvents.PendingEventList.PendingEventRow>>()
                .SelectMany(rows => rows.Select(r => r.Alarm.Substring(r.Alarm.IndexOf("  ", StringComparison.Ordinal) + 2)));
        }

        // The program's container for the events tab and a PEC controller: the PEC device plug-ins (050) and the tab's.
        internal static IContainer Container()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(new TaldazaConfigurationManager(Path.Combine(TabJobsTests.TempFolder(), "settings.xml"))).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            builder.RegisterType<IpAddressProvider>().As<IDeviceAddressProvider>();
            builder.RegisterModule(new AC800PECControllerPlugin());
            builder.RegisterModule(new RENLEZA.Devices.AC800PecOffline.Services.PecOfflinePlugin());
            builder.RegisterModule(new RENLEZA.Devices.Opc.OpcClient.OpcClientPlugin());
            builder.RegisterModule(new AEAC800PECToolPlugin());
            return builder.Build();
        }

        // A PEC controller at the stand-in's SOAP port, connected, registered and made the active device.
        internal static PecManager Online(ICTEnvironment environment, int port)
        {
            var factory = environment.DeviceRegistry.GetDeviceFactory(PecManager.ManagerId);
            var configuration = (PecConfiguration)factory.GetDefaultConfigurationWithoutOPC(PecManager.ManagerId);
            configuration.DeviceAddress = "127.0.0.1";
            configuration.SoapPort = port;
            var manager = (PecManager)factory.CreateManager(configuration);
            var connected = new ManualResetEvent(false);
            manager.StatusChange += (s, e) => { if (e.StatusCode == DeviceStatusCode.Ok) connected.Set(); };
            manager.Connect();
            Pump(() => connected.WaitOne(0)); // the answers come back through the UI thread's message loop
            Assert.True(connected.WaitOne(0));
            environment.DeviceRegistry.RegisterDevice(manager);
            environment.ChangeActiveDevice(manager.DeviceId);
            return manager;
        }

        // Runs the UI thread's message loop until the condition holds (20 s at most).
        internal static void Pump(Func<bool> condition)
        {
            for (var wait = Stopwatch.StartNew(); !condition() && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(10))
                Application.DoEvents();
        }

        // A SOAP port for the stand-in whose port - 1 and + 10 .. + 12 are free too.
        internal static int FreePorts()
        {
            while (true)
            {
                var socket = new TcpListener(IPAddress.Loopback, 0);
                socket.Start();
                int port = ((IPEndPoint)socket.LocalEndpoint).Port;
                socket.Stop();
                if (port < 60000 && new[] { -1, 10, 11 }.All(d => Free(port + d)))
                    return port;
            }
        }

        private static bool Free(int port)
        {
            try
            {
                var socket = new TcpListener(IPAddress.Loopback, port);
                socket.Start();
                socket.Stop();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
