using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Core.OfflineDataProcessing;
using PECConfigurator.BL.Core;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Devices.Services.Infobuffer;
using RENLEZA.Win.UI.AC800PEC;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.VirtualRegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.SystemDownload;
using RENLEZA.Win.UI.Common;
using Tabs.Tests;
using Xunit;

namespace MainProgram.Tests
{
    // The project tree's jobs through the registry handlers the main window builds (MainUserControl), over the
    // container of the program's start (Bootstraper: program services and the plug-ins found beside it).
    [Collection("CTEnvironmentPlugin.Instance")] // one program environment at a time
    public class ProjectTreeJobTests : IDisposable
    {
        private readonly Bootstraper _bootstraper = new Bootstraper();
        private readonly ICTEnvironment _environment;

        public ProjectTreeJobTests()
        {
            _bootstraper.Init();
            _environment = _bootstraper.Resolve<ICTEnvironment>();
        }

        public void Dispose()
        {
            _bootstraper.Dispose();
        }

        // Controllers > Add controller (IP) registers a PEC device; the controller's Remove takes it out again
        [Fact]
        public void ControllerAddedByIpIsRegisteredAndRemoveTakesItOut()
        {
            var handler = new PecRegistryHandler(_environment, MainPecTargetList.GetInstance(),
                _bootstraper.Resolve<IOfflineDataProcessing>(), _bootstraper.Resolve<OperationRunner>());
            var controller = handler.Add("10.99.0.1");
            Assert.Equal("AC800-PEC", _environment.DeviceRegistry.GetDeviceManager("10.99.0.1").DeviceManagerId);

            new RemoveTargetCommand<IOnlineCombinedPecTarget>(controller, handler, _bootstraper.Resolve<IDialogsService>()).Execute();
            Assert.False(_environment.DeviceRegistry.ContainsDevice("10.99.0.1"));
        }

        // Offline Controllers > Add offline controller: the offline PEC device of its plug-in is made and registered; Remove drops it
        [Fact]
        public void OfflineControllerIsAddedAndRemoved()
        {
            var handler = new OfflineDeviceRegistryHandler(_environment, MainPecTargetList.GetInstance(), _bootstraper.Resolve<OperationRunner>());
            var offline = handler.Add("t8-offline");
            Assert.True(_environment.DeviceRegistry.GetDeviceManager("t8-offline").IsOfflineController);

            handler.Remove(offline);
            Assert.False(_environment.DeviceRegistry.ContainsDevice("t8-offline"));
        }

        // Virtual Devices > Add virtual device: a batch device is registered and configured with its data model and recorder model files
        [Fact]
        public void VirtualDeviceKeepsItsModelFiles()
        {
            var handler = new VirtualDeviceRegistryHandler(_environment, MainPecTargetList.GetInstance());
            var device = handler.Add("Vt8");
            try
            {
                device.Configure("/tmp/t8/data.snapshot", "/tmp/t8/trec.xml");
                var configuration = _environment.DeviceConfigurations.GetItems().Single(c => c.DeviceId == "Vt8");
                Assert.Equal("/tmp/t8/data.snapshot", configuration.GetPropertyValue("DataModelFile"));
                Assert.Equal("/tmp/t8/trec.xml", configuration.GetPropertyValue("TransientRecordersModelFile"));
            }
            finally
            {
                handler.Remove(device);
            }
        }

        // Archive > Assign controller: the dialog returns the controller address typed in
        [Fact]
        public void AssignControllerDialogReturnsTypedAddress()
        {
            using (var form = new AvailableTargetsForm(Enumerable.Empty<IOnlineCombinedPecTarget>()))
            {
                form.Show();
                ((ComboBox)form.Controls.Find("comboBoxIPAddress", true)[0]).Text = "10.0.0.7";
                ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                Assert.Equal(new[] { "10.0.0.7" }, form.IpAddressList);
            }
        }
        // Status panel: an operation running on a worker thread shows its entry in the main window's status panel
        [Fact]
        public void WorkerOperationStatusReachesTheStatusPanel()
        {
            using (var mainForm = _bootstraper.Resolve<MainForm>())
            {
                mainForm.Show();
                var runner = _bootstraper.Resolve<OperationRunner>();
                var statusList = (ListView)mainForm.Controls.Find("listView1", true)[0];
                foreach (var eventType in new[] { StatusControlEventType.Add, StatusControlEventType.Remove })
                {
                    var worker = new Thread(() => runner.RaiseStatusControlEvent(eventType, "t8", "Backup", 0, string.Empty, false));
                    worker.Start();
                    for (int i = 0; i < 100 && worker.IsAlive; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    Assert.False(worker.IsAlive);
                    Assert.Equal(eventType == StatusControlEventType.Add ? 1 : 0, statusList.Items.Count);
                }
                ModuleTabsTests.Close(mainForm);
            }
        }
        // Help > User manual: the manual opens while the licence shows no module tab (no tab gives no topic)
        [Fact]
        public void UserManualOpensWithoutModuleTab()
        {
            using (var mainForm = _bootstraper.Resolve<MainForm>())
            {
                mainForm.Show();
                var menu = (MenuStrip)mainForm.Controls.Find("_menuStrip", true)[0];
                var help = menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                    .Single(item => item.Name == "userManualToolStripMenuItem");
                help.PerformClick();
                ModuleTabsTests.Close(mainForm);
            }
        }

        // Controller > Export runtime data... (046), then Offline Controllers > Add offline controller... > Import runtime
        // data... (042): the offline controller holds the controller's events with their times and its info buffer, and
        // nothing is logged as an error
        [Fact]
        public void RuntimeDataExportedFromAControllerIsImportedIntoAnOfflineController()
        {
            string flash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), zip = flash + ".zip", log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Control Terminal", "PecTool.log");
            Directory.CreateDirectory(Path.Combine(flash, "log"));
            Directory.CreateDirectory(Path.Combine(flash, "project", "ContrIT"));
            File.WriteAllLines(Path.Combine(flash, "log", "events.txt"), new[] { "1;1;Dry running;Trip;Raising", "2;1;Seal leak;Warning;Raising", "3;0;Motor overload;Alarm;Falling" });
            File.WriteAllText(Path.Combine(flash, "project", "ContrIT", "CIT_log.txt"), "CIT started");
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;
            int port;
            using (var standIn = ModuleTabsTests.StartStandIn(flash, out port))
            {
                UiThreadPosts.PostsToThisThread(); // the controller's answers come through this thread's messages
                var factory = _environment.DeviceRegistry.GetDeviceFactory(PecManager.ManagerId);
                var configuration = (PecConfiguration)factory.GetDefaultConfigurationWithoutOPC(PecManager.ManagerId);
                configuration.DeviceId = configuration.DeviceName = configuration.DeviceAddress = "127.0.0.1";
                configuration.SoapPort = port;
                var controller = factory.CreateManager(configuration);
                var offlineControllers = new OfflineDeviceRegistryHandler(_environment, MainPecTargetList.GetInstance(), _bootstraper.Resolve<OperationRunner>());
                IOfflineCombinedPecTarget offline = null;
                try
                {
                    controller.Connect();
                    _environment.DeviceRegistry.RegisterDevice(controller);
                    var events = controller.ServiceProvider.GetDeviceService<IDeviceEventService>();
                    Pump(() => events.GetLoggedEvents().Count == 3);
                    var export = new Thread(() => _bootstraper.Resolve<OperationRunner>().RunOperation(_bootstraper.Resolve<IOfflineDataProcessing>().CreateSaveOfflineDataOperation(controller, zip)));
                    export.Start();
                    Pump(() => !export.IsAlive, 60);

                    offline = offlineControllers.Add("t29 Pump rig");
                    offline.LoadRuntimeData(zip);
                    var offlineEvents = offline.DeviceManager.ServiceProvider.GetDeviceService<IDeviceEventService>();
                    Pump(() => offlineEvents.GetLoggedEvents().Count == 3);
                    Func<IDeviceEventService, string[]> shown = service => service.GetLoggedEvents().Select(e => e.EventDescriptor.Name + " " + e.Timestamp.ToString("o")).ToArray();
                    Assert.Equal(shown(events), shown(offlineEvents));
                    Assert.Equal(new[] { "Dry running", "Seal leak" }, offlineEvents.GetPendingEvents().Select(e => e.EventDescriptor.Name).OrderBy(n => n));
                    Assert.Equal(new[] { "Controller started" }, offline.DeviceManager.ServiceProvider.GetDeviceService<IDeviceInfobufferService>().LoggedEntries.Select(e => e.Message));
                    string written;
                    using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        written = reader.ReadToEnd().Substring((int)logged);
                    Assert.DoesNotContain("[Error]", written);
                }
                finally
                {
                    if (offline != null) offlineControllers.Remove(offline);
                    _environment.DeviceRegistry.DeregisterDevice(controller);
                    controller.Dispose();
                    standIn.Kill();
                    Directory.Delete(flash, true);
                    File.Delete(zip);
                }
            }
        }

        // Runs the UI thread's message loop until the condition holds (20 s at most unless given)
        internal static void Pump(Func<bool> condition, int seconds = 20)
        {
            for (var wait = Stopwatch.StartNew(); !condition() && wait.Elapsed < TimeSpan.FromSeconds(seconds); Thread.Sleep(10))
                Application.DoEvents();
        }

        // Archives of the project file stored beside the program (a relative path) are the program folder's files, also
        // when the program was started from another folder
        [Fact]
        public void RelativeArchivePathIsReadFromTheProgramFolder()
        {
            var manager = _bootstraper.Resolve<Taldaza.Plugins.Common.Settings.Xml.ITaldazaConfigurationManager>();
            var settings = (RENLEZA.Win.UI.AC800PEC.Settings.ZipArchiveSettings)manager.Configurations["CT.Win.UI.AC800PEC.Settings.ZipArchiveSettings"];
            var archives = settings.ZipArchives;
            string current = Directory.GetCurrentDirectory();
            settings.ZipArchives = new System.Collections.Generic.List<RENLEZA.Win.UI.AC800PEC.Settings.ArchivePecRelation> { new RENLEZA.Win.UI.AC800PEC.Settings.ArchivePecRelation("archives/a.zip", new[] { "10.0.0.1" }) };
            try
            {
                Directory.SetCurrentDirectory(Path.GetTempPath());
                var archive = Assert.Single(new RENLEZA.Win.UI.AC800PEC.Settings.ZipArchiveSettingsProvider(manager).GetArchives());
                Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "archives", "a.zip"), archive.Identification);
            }
            finally
            {
                Directory.SetCurrentDirectory(current);
                settings.ZipArchives = archives;
            }
        }
    }
}
