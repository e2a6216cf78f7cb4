using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.UI.Infobuffer.Common;
using PECConfigurator.PecScanner.BL;
using RENLEZA.Core.Environment;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC;
using RENLEZA.Win.UI.Modules.DeviceReporting;
using Xunit;

namespace Tabs.Tests
{
    // The tabs laid out from their .resx as the program shows them, at the size of the module panel.
    public class ModuleTabsLayoutTests
    {
        // Events tab (078) for an online controller (the stand-in, one event in its log): toolbars, pending lists and event
        // log visible, sized and labelled; the pending lists show their panel's colour, the controller's time shows whole.
        [Fact]
        public void EventsTabIsLaidOutAndLabelled()
        {
            string flash = TabJobsTests.TempFolder();
            Directory.CreateDirectory(Path.Combine(flash, "log"));
            File.WriteAllLines(Path.Combine(flash, "log", "events.txt"), new[] { "1;1;Overtemp;SoapEventClass-Alarm;SoapEventTrigger-Raising" });
            int port = EventsOnlineTests.FreePorts();
            using (TabJobsTests.StandIn(flash, port))
            using (IContainer container = EventsOnlineTests.Container())
            {
                ICTEnvironment environment = container.Resolve<ICTEnvironment>();
                using (PecManager manager = EventsOnlineTests.Online(environment, port))
                using (var form = Panel())
                {
                    var module = (EventsModule)container.Resolve<IModuleProvider>().GetModule();
                    module.Dock = DockStyle.Fill;
                    form.Controls.Add(module);
                    form.Show();
                    var log = (PecToolDeviceEventLog)module.Controls.Find("eventLog", true).Single();
                    var pending = module.Controls.Find("pendingEventList", true).Single();
                    var time = module.Controls.Find("AlarmsEvents", true).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripTextBox>()).Single();
                    EventsOnlineTests.Pump(() => log.GridHandler.Items != null && log.GridHandler.Items.Count == 1 && time.Text != "");

                    Assert.Empty(ScreenLayout.Faults(module));
                    Assert.All(new[] { "alarmsGrid", "faultsGrid" }, g => Assert.Equal(pending.BackColor, ((DataGridView)typeof(RENLEZA.Win.UI.Modules.DeviceEvents.PendingEventList)
                        .GetField(g, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pending)).BackgroundColor));
                    Assert.True(time.Bounds.Width >= TextRenderer.MeasureText(time.Text, time.Font).Width, time.Bounds.Width + " px for " + time.Text);
                }
            }
        }

        // Device Reporting tab (079) on the "Controllers" node.
        [Fact]
        public void ReportingTabIsLaidOutAndLabelled()
        {
            using (var form = Panel())
            {
                var provider = new DeviceReportingProvider(new Lazy<IDeviceRegistry>(() => new DeviceReportingTests.PecRegistry(0)),
                    new AppEnvironmentSettingsProvider(new ApplicationDataPathSettingsProvider()), new Lazy<IPecScanner>(() => null), new PecTargetList());
                var tab = (Control)provider.GetModule();
                tab.Dock = DockStyle.Fill;
                form.Controls.Add(tab);
                form.Show();
                ((RENLEZA.Win.UI.Common.MainTabs.IPecTargetSink<ICombinedPecTarget>)tab).UpdateView(new Controllers());
                Application.DoEvents();

                Assert.Empty(ScreenLayout.Faults(tab));
            }
        }

        // Info Buffer tab (080 with 030) for an online controller (the stand-in), its entry listed.
        [Fact]
        public void InfobufferTabIsLaidOutAndLabelled()
        {
            int port = EventsOnlineTests.FreePorts();
            using (TabJobsTests.StandIn(TabJobsTests.TempFolder(), port))
            using (IContainer container = InfobufferOnlineTests.Container())
            using (var form = Panel())
            {
                using (EventsOnlineTests.Online(container.Resolve<ICTEnvironment>(), port))
                {
                    var tab = (Control)container.Resolve<IModuleProvider>().GetModule();
                    tab.Dock = DockStyle.Fill;
                    form.Controls.Add(tab);
                    form.Show();
                    var log = tab.Controls.OfType<InfobufferLog>().Single();
                    EventsOnlineTests.Pump(() => InfobufferOnlineTests.Entries(log).Count == 1);

                    Assert.Empty(ScreenLayout.Faults(tab));
                }
            }
        }

        // A window the size of the main window's module panel.
        private static Form Panel()
        {
            return new Form { ClientSize = new System.Drawing.Size(900, 680) };
        }

        // The navigation's "Controllers" node.
        private sealed class Controllers : ICombinedPecTarget
        {
            public string Identification { get { return "Controllers"; } }
            public PECConfigurator.BL.Core.Target.IPecTarget PecTarget { get { return null; } }
            public void Update(bool forced) { }
            public void Dispose() { }
        }
    }
}
