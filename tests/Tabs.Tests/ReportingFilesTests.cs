using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using PECConfigurator.PecScanner.BL;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.DeviceReporting;
using Xunit;

namespace Tabs.Tests
{
    public class ReportingFilesTests
    {
        // Device Reporting tab (079) on the "Controllers" node: after a scan and a fetch of the stand-in's complete data,
        // "Export tree" and "Export all" write XML files (through their save dialogs); on another node "Load data" shows
        // an exported file in the data tree.
        [Fact]
        public void CompleteDataIsExportedAndLoadedAgain()
        {
            int port = EventsOnlineTests.FreePorts();
            string folder = TabJobsTests.TempFolder(), tree = Path.Combine(folder, "tree.xml"), all = Path.Combine(folder, "all.xml");
            using (TabJobsTests.StandIn(TabJobsTests.TempFolder(), port))
            using (var form = new Form())
            {
                var provider = new DeviceReportingProvider(new Lazy<IDeviceRegistry>(() => new DeviceReportingTests.PecRegistry(port)),
                    new AppEnvironmentSettingsProvider(new ApplicationDataPathSettingsProvider()), new Lazy<IPecScanner>(() => new Scanner()), new PecTargetList());
                var tab = (Control)provider.GetModule();
                form.Controls.Add(tab);
                form.Show();
                var sink = (IPecTargetSink<ICombinedPecTarget>)tab;
                sink.UpdateView(new Node("Controllers"));
                var scanTree = (UltraTree)tab.Controls.Find("scanTree", true).Single();
                var dataTree = (UltraTree)tab.Controls.Find("completeDataTree", true).Single();
                Click(tab, "ScanControllers");
                EventsOnlineTests.Pump(() => scanTree.Nodes.Count == 1 && scanTree.Nodes[0].HasNodes);
                scanTree.Nodes[0].CheckedState = CheckState.Checked;
                Click(tab, "GetCompleteData");
                EventsOnlineTests.Pump(() => dataTree.Nodes.Count == 1 && dataTree.Nodes[0].HasNodes);

                using (FileDialogs.Answer(tree, all))
                {
                    Click(tab, "ExportCompleteDataTree");
                    Click(tab, "ExportAllData");
                }
                Assert.Contains("127.0.0.1", File.ReadAllText(tree));
                Assert.Contains("127.0.0.1", File.ReadAllText(all));

                sink.UpdateView(new Node("PEC archive"));
                Assert.Equal("noData", dataTree.Nodes[0].Text);
                using (FileDialogs.Answer(tree))
                    Click(tab, "LoadData");
                Assert.Contains(dataTree.Nodes[0].Nodes.Cast<UltraTreeNode>(), n => n.Text == "127.0.0.1");
            }
        }

        // Each export opens the chosen folder in the file manager afterwards, which a machine without one refuses.
        private static void Click(Control tab, string key)
        {
            var tools = (UltraToolbarsManager)tab.GetType().GetField("ultraToolbarsManager1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
            try { typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tools.Tools[key], null); }
            catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { }
        }

        // Stand-in for the network scan: it finds the controller stand-in.
        private sealed class Scanner : IPecScanner
        {
            public IEnumerable<PecScanResult> ScanForPecs(TimeSpan timeout)
            {
                return new[] { new PecScanResult("1", "PEC800", new[] { new PecNetInterface("00:11:22:33:44:55", "127.0.0.1", "255.0.0.0", "0.0.0.0") }, "pec") };
            }
        }

        // A node of the navigation tree.
        private sealed class Node : ICombinedPecTarget
        {
            public Node(string identification) { Identification = identification; }
            public string Identification { get; private set; }
            public PECConfigurator.BL.Core.Target.IPecTarget PecTarget { get { return null; } }
            public void Update(bool forced) { }
            public void Dispose() { }
        }
    }
}
