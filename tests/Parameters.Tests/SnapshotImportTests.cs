using System;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.WinForms.Parameters;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.Controls;
using RENLEZA.Framework.Plugins.Snapshots;
using Xunit;

namespace Parameters.Tests
{
    // Writing a snapshot's values to the connected controller through the tab's import dialog; the compare dialog's CSV export.
    public class SnapshotImportTests
    {
        private readonly string _folder = SnapshotFiles.Folder();

        // A snapshot of another application version with signal 7 and an unknown data point: the dialog reports the
        // unknown one (no count shown before it runs), still lets the import run and, confirmed, writes signal 7's
        // snapshot value to the controller.
        [Fact]
        public void ASnapshotsWritableValuesAreWrittenToTheControllerAndUnknownDataPointsReported()
        {
            Tabs.Tests.UiThreadPosts.PostsToThisThread(); // the progress dialog's worker ends through the synchronization context
            using (var tab = new ControllerTabTests.OpenTab(_folder, null))
            {
                tab.WaitForValue("1.5");
                var snapshot = new SnapshotDataProvider(new XmlSnapshotReader(SnapshotFiles.Write(Path.Combine(_folder, "import.snapshot"), "2.0",
                    (7, CTDataType.Double, DPAccess.ReadWrite, 3.5), (99, CTDataType.Int32, DPAccess.ReadWrite, 1))));
                var ui = ControllerTabTests.OpenTab.Descendants(tab.Form).OfType<ParametersUI>().Single();
                string unknown = null, shown = null;
                var watch = Stopwatch.StartNew();
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        var ok = ControllerTabTests.OpenTab.Descendants(open).OfType<Button>().FirstOrDefault(b => b.Name == "btnOk" && b.Enabled && b.Visible);
                        if (open.GetType().Name == "SnapshotImportDialog" && ok != null && unknown == null)
                        {
                            unknown = ControllerTabTests.OpenTab.Descendants(open).First(c => c.Name == "txtUnknownDataPoints").Text;
                            var status = ControllerTabTests.OpenTab.Descendants(open).First(c => c.Name == "lblRemainingItemsStatus");
                            shown = status.Visible ? status.Text : "";
                            open.BeginInvoke(new Action(ok.PerformClick)); // clicked outside this tick: the click's own questions are answered by later ticks
                        }
                        else if (open.GetType().Name == "SnapshotImportDialog" && watch.Elapsed > TimeSpan.FromSeconds(30))
                        {
                            open.DialogResult = DialogResult.Cancel; // it never finished
                        }
                        else if (open.GetType().Name.Contains("MessageBox"))
                        {
                            var answer = ControllerTabTests.OpenTab.Descendants(open).OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes" || b.Text == "OK");
                            open.BeginInvoke(new Action(answer.PerformClick));
                        }
                    }
                };
                timer.Start();
                var result = ui.ShowSnapshotImportDialog(snapshot, ui.DeviceRegistry.GetDeviceManager("pec-1"));
                timer.Dispose();

                Assert.Contains("1", unknown);
                Assert.Equal("", shown); // the count shows only while it writes
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("3.5", tab.WaitForValue("3.5"));
            }
        }

        // The list of differing values (compare dialog's button) exports its rows, both values each, to the CSV file the
        // save dialog proposes in the program's export folder.
        [Fact]
        public void TheListOfDifferingValuesIsExportedToCsv()
        {
            using (var tab = new ControllerTabTests.OpenTab(_folder, null))
            {
                var ui = ControllerTabTests.OpenTab.Descendants(tab.Form).OfType<ParametersUI>().Single();
                var folders = (AppEnvironmentSettingsProvider)typeof(ParametersUI).GetField("_appEnvironmentSettings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ui);
                ((ApplicationDataPathSettingsProvider)typeof(AppEnvironmentSettingsProvider).GetField("_dataPathSettings", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(folders)).Model.ApplicationDataPath = _folder; // the user's data folder, not the machine's
                Directory.CreateDirectory(folders.GetExportFolder());
                var first = new SnapshotDataProvider(new XmlSnapshotReader(SnapshotFiles.Write(Path.Combine(_folder, "1.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 1.5))));
                var second = new SnapshotDataProvider(new XmlSnapshotReader(SnapshotFiles.Write(Path.Combine(_folder, "2.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 2.5))));
                int step = 0;
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                    var list = forms.FirstOrDefault(f => f.GetType().Name == "DpSnapshotMismatchDialog");
                    var compare = forms.FirstOrDefault(f => f.GetType().Name == "SnapshotCompareDialog");
                    var save = forms.FirstOrDefault(f => f != list && f != compare && f != tab.Form);
                    if (save != null && step == 2) { step = 3; save.BeginInvoke(new Action(ControllerTabTests.OpenTab.Descendants(save).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick)); }
                    else if (list != null && step == 1)
                    {
                        step = 2;
                        ((RadioButton)list.Controls.Find("rbShowAll", true)[0]).Checked = true;
                        var export = (ToolStripItem)list.GetType().GetField("exportCSVFileToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
                        list.BeginInvoke(new Action(() => typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, new object[] { EventArgs.Empty })));
                    }
                    else if (list != null && step == 3 && save == null) { step = 4; list.Close(); }
                    else if (compare != null && step == 0)
                    {
                        step = 1;
                        var differences = (PanelTextBox)compare.Controls.Find("txtDifferentDataPointValues", true)[0];
                        compare.BeginInvoke(new Action(() => differences.TextEditor.PerformEditorButtonClick(differences.TextEditor.ButtonsRight[0])));
                    }
                    else if (compare != null && step == 4) { compare.Close(); }
                };
                timer.Start();
                ui.ShowCompareSnapshotsDialog(null, first, second);
                timer.Dispose();

                var csv = Directory.GetFiles(_folder, "*.csv", SearchOption.AllDirectories).Single();
                var row = File.ReadAllLines(csv).Skip(1).Single().Split(';');
                Assert.Equal(new[] { "p1", "Drive.p1" }, row.Take(2));
                Assert.Equal(new[] { 1.5, 2.5 }, row.Skip(2).Take(2).Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)));
            }
        }
    }
}
