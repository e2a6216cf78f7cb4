using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Devices.Services.CitLog;
using RENLEZA.Win.UI.Common.MainTabs;
using Xunit;

namespace Tabs.Tests
{
    // Device Diagnostics tab (070) on an offline controller node (051): the CIT log read from the controller stand-in and saved
    // as the runtime data saves it ("CIT Log/CIT Log.bin") is opened with the host's Open tool and shown in the CIT log sub-tab.
    public class DiagnosticsOfflineCitLogTests : IClassFixture<DiagnosticsSubTabsTests.Node>
    {
        private readonly DiagnosticsSubTabsTests.Node _node;

        public DiagnosticsOfflineCitLogTests(DiagnosticsSubTabsTests.Node node)
        {
            _node = node;
        }

        [Fact]
        public void SavedCitLogOpensOnTheOfflineNode()
        {
            _node.Show("CitLog");
            TextBox log = _node.Page("CitLog").Controls.OfType<TextBox>().Single();
            _node.Click("RefreshDeviceDiagnostics");
            _node.WaitFor(() => log.Text == "CIT started");
            var online = (IDeviceManager)DiagnosticsSubTabsTests.Node.Field(_node, "_manager");
            string bin = Path.Combine(TabJobsTests.TempFolder(), "CIT Log", "CIT Log.bin");
            Directory.CreateDirectory(Path.GetDirectoryName(bin));
            online.ServiceProvider.GetDeviceService<ICitLogProvider>().Serialize(bin);

            var offline = new PecOfflineProvider();
            var host = (IPecTargetSink<ICombinedPecTarget>)((Form)DiagnosticsSubTabsTests.Node.Field(_node, "_form")).Controls[0];
            using (var manager = offline.CreateManager(offline.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
            using (FileDialogs.Answer(bin))
            {
                host.UpdateView(new DiagnosticsSubTabsTests.OnlineNode(manager));
                try
                {
                    log.Text = "";
                    _node.Click("OpenDeviceDiagnostics");
                    _node.WaitFor(() => log.Text == "CIT started");
                }
                finally
                {
                    host.UpdateView(new DiagnosticsSubTabsTests.OnlineNode(online));
                }
            }
        }
    }
}
