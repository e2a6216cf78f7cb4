using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions;
using Xunit;

namespace Tabs.Tests
{
    // Device Diagnostics (070) switched from the online controller to a new offline controller (051) without runtime data
    // and back: each sub-tab, shown at the switch or later, shows the selected device's own data.
    public class DiagnosticsDeviceSwitchTests : IClassFixture<DiagnosticsSubTabsTests.Node>
    {
        private readonly DiagnosticsSubTabsTests.Node _node;

        public DiagnosticsDeviceSwitchTests(DiagnosticsSubTabsTests.Node node)
        {
            _node = node;
        }

        [Fact]
        public void EachSubTabShowsTheSelectedDevicesOwnData()
        {
            var shown = new Dictionary<string, Func<string>>
            {
                { "CitLog", () => _node.Page("CitLog").Controls.OfType<TextBox>().Single().Text },
                { "TerminalOutput", () => _node.Page("TerminalOutput").Controls.OfType<TextBox>().Single().Text },
                { "SWVersions", () => ((SWVersionsControl)_node.Page("SWVersions")).GridHandler.Items?.Count.ToString() ?? "" },
                { "ResourceInfo", () => ((Control)DiagnosticsSubTabsTests.Node.Field(_node.Page("ResourceInfo"), "memTotalValue")).Text },
            };
            var online = (IDeviceManager)DiagnosticsSubTabsTests.Node.Field(_node, "_manager");
            var host = (IPecTargetSink<ICombinedPecTarget>)((Form)DiagnosticsSubTabsTests.Node.Field(_node, "_form")).Controls[0];
            var offline = new PecOfflineProvider();
            using (var manager = offline.CreateManager(offline.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
            {
                foreach (IDeviceManager device in new[] { online, manager, online })
                {
                    host.UpdateView(new DiagnosticsSubTabsTests.OnlineNode(device));
                    foreach (string tab in shown.Keys)
                    {
                        _node.Show(tab);
                        _node.WaitFor(() => (shown[tab]() != "" && shown[tab]() != "0") == (device == online)); // the offline one holds nothing
                    }
                }
            }
        }
    }
}
