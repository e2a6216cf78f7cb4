using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics;
using Xunit;

namespace Tabs.Tests
{
    // Device Diagnostics tab (070) on the online controller node of DiagnosticsSubTabsTests: the host's Save / Export / Open
    // tools on the active sub-tab, and the time the controller reports shown in the Time sub-tab.
    public class DiagnosticsFilesTests : IClassFixture<DiagnosticsSubTabsTests.Node>
    {
        private readonly DiagnosticsSubTabsTests.Node _node;

        public DiagnosticsFilesTests(DiagnosticsSubTabsTests.Node node)
        {
            _node = node;
        }

        // Terminal output sub-tab: the log read from the controller is saved as .bin and exported as CSV (through their file
        // dialogs); an offline controller node opens the .bin and shows the same log.
        [Fact]
        public void TerminalOutputIsSavedExportedAndOpenedOffline()
        {
            _node.Show("TerminalOutput");
            TextBox log = _node.Page("TerminalOutput").Controls.OfType<TextBox>().Single();
            _node.Click("RefreshDeviceDiagnostics");
            _node.WaitFor(() => log.Text.StartsWith("boot ok"));
            string folder = TabJobsTests.TempFolder(), bin = Path.Combine(folder, "log.bin"), csv = Path.Combine(folder, "log.csv");

            using (FileDialogs.Answer(bin, csv))
            {
                Tool("SaveDeviceDiagnostics");
                Tool("ExportDeviceDiagnostics");
            }
            Assert.True(File.Exists(bin));
            Assert.Contains("boot ok", File.ReadAllText(csv));

            var offline = new PecOfflineProvider();
            using (var manager = offline.CreateManager(offline.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
            using (FileDialogs.Answer(bin))
            {
                // the sub-tab as the host runs it on an offline controller node
                var tab = ((System.Collections.Generic.IEnumerable<IDeviceDiagnosticsTabProvider>)DiagnosticsSubTabsTests.Node.Field(((Form)DiagnosticsSubTabsTests.Node.Field(_node, "_form")).Controls[0], "_tabProviders")).Single(p => p.ModuleId == "TerminalOutput");
                tab.UpdateView(new DiagnosticsSubTabsTests.OnlineNode(manager));
                try
                {
                    log.Text = "";
                    tab.MenuOpen();
                    _node.WaitFor(() => log.Text.StartsWith("boot ok"));
                }
                finally
                {
                    tab.UpdateView(new DiagnosticsSubTabsTests.OnlineNode((IDeviceManager)DiagnosticsSubTabsTests.Node.Field(_node, "_manager")));
                }
            }
        }

        // Time sub-tab: Refresh asks the controller for its time, which comes back on the form's thread into the time fields.
        [Fact]
        public void TimeOfTheControllerIsReadIntoTheTimeField()
        {
            _node.Show("SWVersions"); // (the stand-in tab control shows the page selected at start only once selected again)
            _node.Show("Time");
            var field = (UltraDateTimeEditor)DiagnosticsSubTabsTests.Node.Field(_node.Page("Time"), "pecTimeEditor");
            field.DateTime = new DateTime(2000, 1, 1);
            _node.Click("RefreshDeviceDiagnostics");
            _node.WaitFor(() => field.Enabled && Math.Abs((field.DateTime - DateTime.UtcNow).TotalMinutes) < 1);
        }

        // Saving opens the chosen folder in the file manager afterwards, which a machine without one refuses.
        private void Tool(string key)
        {
            try { _node.Click(key); }
            catch (System.Reflection.TargetInvocationException e) when (e.InnerException is Win32Exception) { }
        }
    }
}
