using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Infragistics.Win.UltraWinTabControl;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.Services.ResourceInfo;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics;
using Xunit;

namespace Tabs.Tests
{
    // The Configurator tab (069) and the Device Diagnostics tab (070) with its Controller load (072), Resource info
    // (073) and Time (076) sub-tabs, shown for an online controller (the stand-in) at a main window's size, lay out from their
    // .resx: every control sized and inside its parent, no member names as texts, and their jobs run through those controls.
    // The toolbars manager sizes its dock areas.
    public class ControllerTabsLayoutTests : IClassFixture<DiagnosticsSubTabsTests.Node>
    {
        private static readonly string[] PlacedByCode = { "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Left",
            "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Right", "_DeviceDiagnosticsControl_Toolbars_Dock_Area_Bottom" };

        private readonly DiagnosticsSubTabsTests.Node _node;

        public ControllerTabsLayoutTests(DiagnosticsSubTabsTests.Node node)
        {
            _node = node;
            ((Form)DiagnosticsSubTabsTests.Node.Field(node, "_form")).ClientSize = new Size(900, 700);
        }

        // Configurator tab: its controller info, controller configuration and FPGA configuration pages, each shown in turn.
        [Fact]
        public void ConfiguratorPagesLayOutWithTheirTexts()
        {
            string flash = TabJobsTests.TempFolder();
            Directory.CreateDirectory(Path.Combine(flash, "sys", "config"));
            File.WriteAllText(Path.Combine(flash, "sys", "release.txt"), "5.1.1.4/77");
            File.WriteAllText(Path.Combine(flash, "sys", "config", "FpgaConfig.xml"), "<Configuration><Header Name=\"fpga\" Descr=\"FPGA configuration\" /><Commands>"
                + "<Command Routine=\"FPGA_WriteConfig\" Descr=\"\" Execute=\"1\" EvalRet=\"1\" Component=\"FPGA\" Arg0=\"0x1\" /></Commands></Configuration>");
            File.WriteAllText(Path.Combine(flash, "sys", "config", "SoftwareConfig.xml"), "<Configuration><Header Name=\"startup\" Descr=\"Software configuration\" /><Components>"
                + "<Component Name=\"SYS\" Descr=\"System\" Installed=\"1\" /></Components><Commands /></Configuration>");
            using (Process process = DiagnosticsSubTabsTests.StartStandIn(flash, EventsOnlineTests.FreePorts(), new ConcurrentQueue<string>()))
            using (var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1"))
            using (var form = new Form { ClientSize = new Size(900, 700) })
            {
                try
                {
                    pec.Open();
                    pec.ReadConfig();
                    using (IContainer container = ConfiguratorTabTests.Container())
                    {
                        Control module = ConfiguratorTabTests.Show(container, form, pec);
                        UltraTab[] tabs = module.Controls.OfType<UltraTabControl>().Single().Tabs.Cast<UltraTab>().ToArray();
                        Assert.Equal(new[] { "Controller info", "Controller configuration", "FPGA configuration" }, tabs.Take(3).Select(t => t.Text));
                        foreach (UltraTab tab in tabs.Take(3))
                        {
                            tab.Selected = true;
                            Application.DoEvents();
                            Assert.Empty(ScreenLayout.Faults(module, PlacedByCode));
                        }
                    }
                }
                finally
                {
                    if (!process.HasExited) process.Kill();
                }
            }
        }

        // Device Diagnostics tab: on Controller load, Trigger and Refresh show a new snapshot; the Time sub-tab shows the controller's time.
        [Fact]
        public void ControllerLoadAndTimeSubTabsLayOutAndRun()
        {
            _node.Show("ControllerLoad");
            Control load = _node.Page("ControllerLoad");
            Control stamp = load.Controls.Find("lblSnapshotTimestamp", true).Single();
            stamp.Text = "";
            ((Button)load.Controls.Find("btTrigger", true).Single()).PerformClick();
            _node.Click("RefreshDeviceDiagnostics");
            _node.WaitFor(() => stamp.Text != "");
            Assert.Empty(ScreenLayout.Faults(Host(load), PlacedByCode));

            _node.Show("Time");
            _node.Click("RefreshDeviceDiagnostics");
            Control time = _node.Page("Time");
            var pecTime = (DateTimePicker)time.Controls.Find("pecTimeEditor", true).Single();
            _node.WaitFor(() => pecTime.Enabled && pecTime.Value.Year > 2009); // shown (2009 is the designer's date)
            Assert.Empty(ScreenLayout.Faults(Host(time), PlacedByCode));
        }

        // Resource info sub-tab as its plug-in builds it: the controller's memory and flash sizes shown beside their charts;
        // a second refresh shows the memory it uses then.
        [Fact]
        public void ResourceInfoSubTabLaysOutWithTheControllersSizes()
        {
            string flash = TabJobsTests.TempFolder();
            int port = EventsOnlineTests.FreePorts();
            using (TabJobsTests.StandIn(flash, port))
            {
                var builder = new ContainerBuilder();
                builder.RegisterModule(new RENLEZA.Win.UI.Modules.DeviceDiagnostics.ResourceInfo.ResourceInfoPlugin());
                builder.RegisterModule(new RENLEZA.Devices.Services.ResourceInfo.ResourceInfoPlugin());
                builder.RegisterInstance(new AppEnvironmentSettingsProvider(new ApplicationDataPathSettingsProvider()));
                using (var container = builder.Build())
                using (var manager = new PecManager(new PecConfiguration("pec-1", "PEC 1") { DeviceAddress = "127.0.0.1", SoapPort = port, OpcDAConnectionString = "" },
                    new PecServiceProvider(container.Resolve<IEnumerable<Lazy<IDeviceService>>>()), new RENLEZA.Device.Identification.IpAddressProvider()))
                using (var form = new Form { ClientSize = new Size(900, 600) })
                {
                    IDeviceDiagnosticsTabProvider tab = container.Resolve<IDeviceDiagnosticsTabProvider>();
                    var control = (Control)tab.GetModule();
                    control.Dock = DockStyle.Fill; // as the Device Diagnostics tab docks its sub-tabs
                    form.Controls.Add(control);
                    form.Show();
                    tab.UpdateView(new DiagnosticsSubTabsTests.OnlineNode(manager));
                    Control total = control.Controls.Find("discTotalValue", true).Single();
                    manager.ServiceProvider.GetDeviceService<IResourceInfoProvider>().GetResourceInfoAsync();
                    for (var wait = Stopwatch.StartNew(); total.Text == "" && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(10))
                        Application.DoEvents();
                    Assert.NotEqual("", total.Text);
                    Assert.Empty(ScreenLayout.Faults(control, PlacedByCode));
                    Control used = control.Controls.Find("memUsedValue", true).Single();
                    string before = used.Text;
                    manager.ServiceProvider.GetDeviceService<IResourceInfoProvider>().GetResourceInfoAsync(); // the controller has worked since
                    for (var wait = Stopwatch.StartNew(); used.Text == before && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(10))
                        Application.DoEvents();
                    Assert.NotEqual(before, used.Text);
                }
            }
        }

        private static Control Host(Control page)
        {
            while (!(page is DeviceDiagnosticsControl))
                page = page.Parent;
            return page;
        }
    }
}
