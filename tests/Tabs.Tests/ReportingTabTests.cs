using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.CT.PecTool.Core.Target;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using PECConfigurator.PecScanner.BL;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Modules.DeviceReporting;
using Xunit;

namespace Tabs.Tests
{
    public class ReportingTabTests
    {
        // Device Reporting tab (079 on the "Controllers" node, with 015's service-link scan and 025's data provider):
        // "Scan" lists the controller the network scan finds (the stand-in) with its service links; ticked, "Fetch"
        // shows its complete data under its address.
        [Fact]
        public void ScannedControllerIsListedAndItsCompleteDataFetched()
        {
            int port = EventsOnlineTests.FreePorts();
            using (TabJobsTests.StandIn(TabJobsTests.TempFolder(), port))
            using (var form = new Form())
            {
                var provider = new DeviceReportingProvider(new Lazy<IDeviceRegistry>(() => new DeviceReportingTests.PecRegistry(port)),
                    new AppEnvironmentSettingsProvider(new ApplicationDataPathSettingsProvider()), new Lazy<IPecScanner>(() => new Scanner()), new PecTargetList());
                var tab = (Control)provider.GetModule();
                tab.Dock = DockStyle.Fill;
                form.Controls.Add(tab);
                form.Show();
                ((RENLEZA.Win.UI.Common.MainTabs.IPecTargetSink<ICombinedPecTarget>)tab).UpdateView(new Controllers());
                var scanTree = (UltraTree)tab.Controls.Find("scanTree", true).Single();
                var dataTree = (UltraTree)tab.Controls.Find("completeDataTree", true).Single();

                Click(tab, "ScanControllers");
                EventsOnlineTests.Pump(() => scanTree.Nodes.Count == 1 && scanTree.Nodes[0].Text == "PECs");
                UltraTreeNode controller = scanTree.Nodes[0].Nodes.Cast<UltraTreeNode>().Single();
                Assert.Equal("127.0.0.1", controller.Text);
                Assert.Equal(new[] { "127.0.0.1" }, controller.Nodes[0].Nodes.Cast<UltraTreeNode>().Select(n => n.Text));

                controller.CheckedState = CheckState.Checked;
                Click(tab, "GetCompleteData");
                EventsOnlineTests.Pump(() => dataTree.Nodes.Count == 1 && dataTree.Nodes[0].HasNodes);
                Assert.Contains("127.0.0.1", Texts(dataTree.Nodes[0]));
            }
        }

        private static IEnumerable<string> Texts(UltraTreeNode node)
        {
            return node.Nodes.Cast<UltraTreeNode>().SelectMany(n => new[] { n.Text }.Concat(Texts(n)));
        }

        private static void Click(Control tab, string key)
        {
            var tools = (UltraToolbarsManager)tab.GetType().GetField("ultraToolbarsManager1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
            typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tools.Tools[key], null);
        }

        // Stand-in for the network scan: it finds the controller stand-in.
        private sealed class Scanner : IPecScanner
        {
            public IEnumerable<PecScanResult> ScanForPecs(TimeSpan timeout)
            {
                return new[] { new PecScanResult("1", "PEC800", new[] { new PecNetInterface("00:11:22:33:44:55", "127.0.0.1", "255.0.0.0", "0.0.0.0") }, "pec") };
            }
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
