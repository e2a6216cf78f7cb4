using System.IO;
using System.Linq;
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
            using (IContainer container = InfobufferOnlineTests.Container())
            using (var form = new Form())
            {
                ICTEnvironment environment = container.Resolve<ICTEnvironment>();
                var offlineProvider = new PecOfflineProvider();
                using (PecManager manager = EventsOnlineTests.Online(environment, port))
                using (var offline = offlineProvider.CreateManager(offlineProvider.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
                {
                    environment.DeviceRegistry.RegisterDevice(offline);

                    var tab = (Control)container.Resolve<IModuleProvider>().GetModule();
                    tab.Dock = DockStyle.Fill;
                    form.Controls.Add(tab);
                    form.Show();
                    var log = tab.Controls.OfType<InfobufferLog>().Single();
                    EventsOnlineTests.Pump(() => InfobufferOnlineTests.Entries(log).Count == 1);

                    using (FileDialogs.Answer(bin, csv))
                    {
                        Click(tab, "Save");
                        Click(tab, "Export CSV");
                    }
                    Assert.Contains("Controller started", File.ReadAllText(csv));

                    environment.ChangeActiveDevice(offline.DeviceId);
                    EventsOnlineTests.Pump(() => InfobufferOnlineTests.Entries(log).Count == 0);
                    using (FileDialogs.Answer(bin))
                        Click(tab, "Open");
                    EventsOnlineTests.Pump(() => InfobufferOnlineTests.Entries(log).Count == 1);
                    Assert.Equal("Controller started", ((FormatedInfoBufferEntry)InfobufferOnlineTests.Entries(log)[0]).Message);
                }
            }
        }

        // Saving opens the chosen folder in the file manager afterwards, which a machine without one refuses.
        private static void Click(Control tab, string text)
        {
            try { tab.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick(); }
            catch (System.ComponentModel.Win32Exception) { }
        }
    }
}
