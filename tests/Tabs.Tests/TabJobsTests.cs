using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.PecTool.Core.Target;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Devices.Services.ResourceInfo;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC;
using DRAVEVIO.CT.Security.PecTool;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Tabs.Tests
{
    public class TabJobsTests
    {
        // Resource info sub-tab (073) against the controller stand-in: the tab's plug-in and the controller's resource
        // info service (059) answer GetResourceInfo, and the tab shows the sizes the controller reports.
        [Fact]
        public void ResourceInfoOfTheControllerIsShownInItsSubTab()
        {
            string flash = TempFolder();
            Directory.CreateDirectory(Path.Combine(flash, "project"));
            File.WriteAllBytes(Path.Combine(flash, "project", "app.bin"), new byte[1234]);
            int port = EventsOnlineTests.FreePorts();
            using (StandIn(flash, port))
            {
                var builder = new ContainerBuilder();
                builder.RegisterModule(new RENLEZA.Win.UI.Modules.DeviceDiagnostics.ResourceInfo.ResourceInfoPlugin());
                builder.RegisterModule(new RENLEZA.Devices.Services.ResourceInfo.ResourceInfoPlugin());
                builder.RegisterInstance(new AppEnvironmentSettingsProvider(new ApplicationDataPathSettingsProvider()));
                using (var container = builder.Build())
                using (var manager = new PecManager(new PecConfiguration("pec-1", "PEC 1") { DeviceAddress = "127.0.0.1", SoapPort = port, OpcDAConnectionString = "" },
                    new PecServiceProvider(container.Resolve<IEnumerable<Lazy<IDeviceService>>>()), new RENLEZA.Device.Identification.IpAddressProvider()))
                {
                    IDeviceDiagnosticsTabProvider tab = container.Resolve<IDeviceDiagnosticsTabProvider>();
                    tab.UpdateView(new Target(manager));
                    var control = (Control)tab.GetModule();
                    Control appSize = control.Controls.Find("appSizeValue", true).Single();
                    var shown = new ManualResetEvent(false);
                    control.Controls.Find("appSystemValue", true).Single().TextChanged += (s, e) => shown.Set();

                    manager.ServiceProvider.GetDeviceService<IResourceInfoProvider>().GetResourceInfoAsync();

                    // the answer comes back through the UI thread's message loop, as in the program
                    for (var wait = Stopwatch.StartNew(); !shown.WaitOne(0) && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(10))
                        Application.DoEvents();
                    Assert.True(shown.WaitOne(0));
                    Assert.Equal(1234.ToString("N0"), appSize.Text);
                }
            }
        }

        // Events tab (078): for the active controller it lists the logged events and the pending ones (faults/alarms),
        // and "Resolve" asks the controller's event service to resolve the pending events.
        [Fact]
        public void EventsTabShowsTheActiveControllersEventsAndResolvesPendingOnes()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(new TaldazaConfigurationManager(Path.Combine(TempFolder(), "settings.xml"))).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            builder.RegisterModule(new AEAC800PECToolPlugin());
            using (var container = builder.Build())
            {
                var service = new EventService();
                service.Logged.Add(Event("Fan warning", DeviceEventType.Warning));
                service.Logged.Add(Event("Trip", DeviceEventType.Error));
                service.Pending.Add(Event("Overcurrent", DeviceEventType.Error));
                ICTEnvironment environment = container.Resolve<ICTEnvironment>();
                environment.DeviceRegistry.RegisterDevice(new Device(service));
                environment.ChangeActiveDevice("pec-1");
                using (var form = new Form())
                {
                    var module = container.Resolve<EventsModule>();
                    module.Dock = DockStyle.Fill;
                    form.Controls.Add(module);
                    form.Show();
                    Application.DoEvents();
                    module.Visible = false; // the user switches to another tab and back
                    module.Visible = true;

                    var log = (PecToolDeviceEventLog)module.Controls.Find("eventLog", true).Single();
                    Assert.Equal(new[] { "Fan warning", "Trip" }, log.GridHandler.Items.Select(e => e.EventDescriptor.Name));

                    // the details dialog of the selected event marks a trip (error) in the trip colours
                    log.GridHandler.Select(log.GridHandler.Items[1]);
                    using (var details = new PecToolEventDetailsDialog(log.GridHandler))
                        Assert.Contains(details.Controls.OfType<Label>(), l => l.Text == "Trip" && l.BackColor == System.Drawing.Color.Red);
                    var faults = module.PendingFaultsGrid();
                    Assert.Equal(new[] { "Overcurrent" }, ((IEnumerable<RENLEZA.Win.UI.Modules.DeviceEvents.PendingEventList.PendingEventRow>)faults.DataSource)
                        .Select(r => r.Alarm.Substring(r.Alarm.IndexOf("  ", StringComparison.Ordinal) + 2)));

                    ToolBase resolve = module.Tools()["ResolveEventLog"];
                    typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(resolve, null);
                    Assert.Equal(1, service.Resolved);
                }
            }
        }

        private static IDeviceEvent Event(string name, DeviceEventType type)
        {
            var descriptor = new DeviceEventDescriptor { Name = name, EventType = type, QualifiedName = name, SourceId = "M/S" };
            descriptor.DeviceInformation = new DeviceInformationBase { DeviceId = "pec-1" };
            return new DeviceEvent(descriptor, Guid.NewGuid().ToString()) { Timestamp = DateTime.Now, Status = DeviceEventStatus.Active };
        }

        internal static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tabs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Starts the controller stand-in (stubs/PecController) with its SOAP service on the given port.</summary>
        internal static IDisposable StandIn(string flash, int soapPort)
        {
            UiThreadPosts.PostsToThisThread();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PecController/bin/Debug/PecController.exe"));
            string args = "--flash \"" + flash + "\" --soap-port " + soapPort + " --ftp-port " + (soapPort + 10) + " --telnet-port " + (soapPort + 11) + " --udp-port " + (soapPort + 12);
            bool mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + args) { UseShellExecute = false, RedirectStandardOutput = true };
            Process process = Process.Start(start);
            Assert.StartsWith("PEC stand-in", process.StandardOutput.ReadLine());
            return new Stopper(process);
        }

        private sealed class Stopper : IDisposable
        {
            private readonly Process _process;
            public Stopper(Process process) { _process = process; }
            public void Dispose() { if (!_process.HasExited) _process.Kill(); _process.Dispose(); }
        }

        private sealed class Target : ICtCombinedPecTarget
        {
            public Target(IDeviceManager manager) { DeviceManager = manager; }
            public string Identification { get { return DeviceManager.DeviceId; } }
            public PECConfigurator.BL.Core.Target.IPecTarget PecTarget { get { return null; } }
            public IDeviceManager DeviceManager { get; private set; }
            public void Update(bool forced) { }
            public void Dispose() { }
        }

        // Stand-in for a controller's event service: holds the events it is given, counts resolve requests.
        private sealed class EventService : DeviceEventServiceBase
        {
            public readonly DeviceEventCollection Logged = new DeviceEventCollection();
            public readonly DeviceEventCollection Pending = new DeviceEventCollection();
            public int Resolved;

            public EventService()
                : base(() => new IDeviceEventLogFileWriter[0], new Lazy<AppEnvironmentSettingsProvider>(() => new AppEnvironmentSettingsProvider(new ApplicationDataPathSettingsProvider())))
            {
            }

            public override bool IsAutoRestarted { get { return false; } }
            public override DeviceEventCollection GetLoggedEvents(bool filtered) { return new DeviceEventCollection(Logged); }
            public override bool AllowResolvePendingEvents { get { return true; } }
            public override bool AllowClearEvents { get { return true; } }
            public override bool AcknowledgeEvent(IDeviceEvent deviceEvent) { return true; }
            public override DeviceEventCollection GetPendingEvents() { return new DeviceEventCollection(Pending); }
            public override DeviceEventCollection GetPendingEvents(string sourceId) { return GetPendingEvents(); }
            public override DeviceEventCollection GetPendingEvents(string sourceId, int severity) { return GetPendingEvents(); }
            public override void ResolvePendingEvents() { Resolved++; }
            public override void ClearEvents() { }
            public override string ResolveEventDescription(IDeviceEventDescriptor eventDescriptor) { return null; }
        }

        private sealed class Device : IDeviceManager, IDeviceServiceProvider
        {
            private readonly EventService _events;
            public Device(EventService events) { _events = events; _events.InitService(this); }
            public string DeviceId { get { return "pec-1"; } }
            public string DeviceManagerId { get { return PecManager.ManagerId; } }
            public string DeviceName { get { return "PEC 1"; } }
            public System.Globalization.CultureInfo TargetCulture { get { return null; } }
            public bool IsConnected { get { return true; } }
            public bool IsInitialized { get { return true; } }
            public bool IsOfflineController { get { return false; } }
            public IDeviceDataProvider DataProvider { get { return null; } }
            public IDeviceServiceProvider ServiceProvider { get { return this; } }
            public event EventHandler<DeviceEventArgs> StatusChange { add { } remove { } }
            public event EventHandler<DeviceEventArgs> ConnectionStatusChange { add { } remove { } }
            public void Connect() { }
            public void Disconnect() { }
            public IDeviceInformation GetDeviceInformation() { return new DeviceInformationBase { DeviceId = DeviceId, DeviceName = DeviceName, DeviceManagerId = DeviceManagerId }; }
            public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback) { }
            public ConnectionStatus GetConnectionStatus() { return ConnectionStatus.Connected; }
            public ConnectionStatus GetConnectionStatus(string sourceId) { return GetConnectionStatus(); }
            public IEnumerable<string> GetSourceIds() { return Enumerable.Empty<string>(); }
            public void GetAndCopyOpcServerFiles() { }
            public void Dispose() { }
            public bool ProvidesService<T>() where T : class, IDeviceService { return _events is T; }
            public T GetDeviceService<T>() where T : class, IDeviceService { return _events as T; }
            public T TryGetDeviceService<T>() where T : class, IDeviceService { return _events as T; }
            public IList<T> GetDeviceServices<T>() where T : IDeviceService { return _events is T ? new List<T> { (T)(object)_events } : new List<T>(); }
        }
    }

    internal static class EventsModuleParts
    {
        public static Infragistics.Win.UltraWinGrid.UltraGrid PendingFaultsGrid(this EventsModule module)
        {
            Control list = module.Controls.Find("pendingEventList", true).Single();
            return (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(RENLEZA.Win.UI.Modules.DeviceEvents.PendingEventList).GetField("faultsGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
        }

        public static ToolsCollection Tools(this EventsModule module)
        {
            return ((UltraToolbarsManager)typeof(EventsView).GetField("ultraToolbarsManager1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(module)).Tools;
        }

    }
}
