using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails;
using DRAVEVIO.CT.PecTool.WinForms.Parameters;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.MyTree;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Snapshots;
using Xunit;

namespace Parameters.Tests
{
    // Jobs of the open Parameters tab on a controller (the stand-in, signal 7): the user's own groups and editing values.
    public class TabGroupsAndEditingTests
    {
        private readonly string _folder = SnapshotFiles.Folder();

        // "My groups": a group is created and renamed through the group dialog, a separator added, a data point dragged
        // from the list onto the group and taken out again, and the group deleted; each change goes to the settings file.
        [Fact]
        public void UserGroupsAreEditedFromTheTreeAndDataPointsDraggedInAndOut()
        {
            using (var tab = new ControllerTabTests.OpenTab(_folder, null))
            {
                tab.WaitForValue("1.5");
                var signal = tab.List.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "Signal7");
                var tree = ControllerTabTests.OpenTab.Descendants(tab.Form).OfType<PecToolGroupTree>().Single();
                var view = ControllerTabTests.OpenTab.Descendants(tree).OfType<TreeView>().Single();
                string settings = Path.Combine(_folder, "settings.xml");
                view.SelectedNode = view.Nodes[0]; // My groups
                Application.DoEvents();

                Answer(form => Name(form, "Pumps"), () => tab.Click(tab.Form, "addGroupToolStripMenuItem"));
                var group = view.Nodes[0].Nodes.Cast<TreeNode>().Single();
                view.SelectedNode = group;
                Application.DoEvents();
                Answer(form => Name(form, "Drives"), () => tab.Click(tab.Form, "renameGroupToolStripMenuItem"));
                group = view.Nodes[0].Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Drives", group.Text);
                view.SelectedNode = group;
                tab.Click(tab.Form, "addSeparatorToolStripMenuItem");
                Assert.Single(group.Nodes);
                Assert.Contains("Drives", File.ReadAllText(settings));

                // the user drags the signal's row from the list onto the group
                tab.List.CurrentCell = signal.Cells["Name"];
                group.EnsureVisible();
                var point = view.PointToScreen(new System.Drawing.Point(group.Bounds.X + 2, group.Bounds.Y + group.Bounds.Height / 2));
                typeof(PecToolGroupTree).GetMethod("TreeControlDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[]
                    { view, new DragEventArgs(new DataObject(tab.List.CurrentRow), 0, point.X, point.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
                Assert.Contains("id=\"7\"", File.ReadAllText(settings));

                view.SelectedNode = group;
                Assert.True(HasRow(tab.List, "Signal7"));
                tab.List.CurrentCell = tab.List.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "Signal7").Cells["Name"];
                Application.DoEvents();
                tab.Click(tab.Form, "deleteDataPointToolStripMenuItem");
                Assert.DoesNotContain("id=\"7\"", File.ReadAllText(settings));

                view.SelectedNode = group;
                Application.DoEvents();
                tab.Click(tab.Form, "deleteGroupToolStripMenuItem");
                Assert.Empty(view.Nodes[0].Nodes);
                Assert.DoesNotContain("Drives", File.ReadAllText(settings));
            }
        }

        // The value of signal 7 is edited from the menu and with Enter (the value editor is a WPF dialog, which does not
        // run under Mono: the user's OK with a new value stands in for it) and written to the controller; Undo, confirmed,
        // writes the value cached before the first edit back.
        [Fact]
        public void AValueEditedFromTheMenuAndWithEnterIsWrittenAndUndoRestoresTheCachedValue()
        {
            using (var tab = new ControllerTabTests.OpenTab(_folder, null))
            {
                tab.WaitForValue("1.5");
                var ui = ControllerTabTests.OpenTab.Descendants(tab.Form).OfType<ParametersUI>().Single();
                var editor = new OkWithValue();
                typeof(ParametersUI).GetField("_editorView", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ui, new Lazy<IParametersEditorView>(() => editor));
                tab.List.CurrentCell = null;
                tab.List.CurrentCell = tab.List.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "Signal7").Cells["Name"];
                Application.DoEvents();

                editor.Value = 2.5;
                tab.Click(tab.Form, "editToolStripMenuItem");
                Assert.Equal("2.5", tab.WaitForValue("2.5"));

                editor.Value = 3.5;
                var list = ControllerTabTests.OpenTab.Descendants(tab.Form).OfType<BindableParametersList>().Single();
                var enter = new Message();
                typeof(BindableParametersList).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { enter, Keys.Enter });
                Assert.Equal("3.5", tab.WaitForValue("3.5"));
                Assert.Equal(2.5, editor.Shown);

                var undo = tab.Tool("UndoEdit");
                Answer(form => Press(form, "Yes"), () => typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(undo, null));
                Assert.Equal("1.5", tab.WaitForValue("1.5"));
            }
        }

        // "Create Snapshot" on the controller: the snapshot dialog writes the data model and reads every readable data point
        // (20 at a time) into the file it proposes in the program's export folder, showing the count left while it reads,
        // and reports the end.
        [Fact]
        public void CreateSnapshotReadsTheControllersDataPointsIntoTheProposedFile()
        {
            using (var tab = new ControllerTabTests.OpenTab(_folder, null))
            {
                tab.WaitForValue("1.5");
                var ui = ControllerTabTests.OpenTab.Descendants(tab.Form).OfType<ParametersUI>().Single();
                var folders = (AppEnvironmentSettingsProvider)typeof(ParametersUI).GetField("_appEnvironmentSettings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ui);
                ((ApplicationDataPathSettingsProvider)typeof(AppEnvironmentSettingsProvider).GetField("_dataPathSettings", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(folders)).Model.ApplicationDataPath = _folder; // the user's data folder, not the machine's
                string file = null, shown = null, working = null;
                bool reported = false;
                var watch = Stopwatch.StartNew();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        var ok = ControllerTabTests.OpenTab.Descendants(open).OfType<Button>().FirstOrDefault(b => b.Name == "btnOk" && b.Enabled);
                        if (open.GetType().Name == "SnapshotWriterDialog" && ok != null && file == null)
                        {
                            file = ControllerTabTests.OpenTab.Descendants(open).First(c => c.Name == "txtFile").Text;
                            var status = ControllerTabTests.OpenTab.Descendants(open).First(c => c.Name == "lblRemainingItemsStatus");
                            shown = status.Visible ? status.Text : "";
                            ok.PerformClick();
                            working = status.Visible ? status.Text : "";
                        }
                        else if (open.GetType().Name == "SnapshotWriterDialog" && watch.Elapsed > TimeSpan.FromSeconds(30))
                        {
                            open.DialogResult = DialogResult.Cancel; // it never finished
                        }
                        else if (open.GetType().Name.Contains("MessageBox"))
                        {
                            reported = true;
                            Press(open, "OK");
                        }
                    }
                };
                timer.Start();
                typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab.Tool("CreateSnapshot"), null);
                timer.Dispose();

                Assert.True(reported);
                Assert.Equal("", shown); // the count shows only while it reads
                Assert.Matches(@"^\d+ data points remaining$", working);
                Assert.StartsWith(Path.Combine(_folder, "Export", "Snapshots"), file);
                Assert.Equal("Signal7", new SnapshotDataProvider(new XmlSnapshotReader(file)).DataStore.GetDataPoint(7).Name);
            }
        }

        /// <summary>Runs the action; the first modal form it opens is answered (the answer closes it).</summary>
        internal static void Answer(Action<Form> answer, Action action)
        {
            bool answered = false;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (open != null && !answered) { answered = true; answer(open); }
            };
            timer.Start();
            action();
            for (var wait = Stopwatch.StartNew(); !answered && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(20)) Application.DoEvents();
            timer.Dispose();
            Assert.True(answered);
        }

        private static bool HasRow(DataGridView list, string name)
        {
            var wait = Stopwatch.StartNew();
            while (!list.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["Name"].Value == name) && wait.Elapsed < TimeSpan.FromSeconds(10))
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return list.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["Name"].Value == name);
        }

        private static void Name(Form dialog, string name)
        {
            ControllerTabTests.OpenTab.Descendants(dialog).OfType<TextBox>().First().Text = name;
            dialog.DialogResult = DialogResult.OK;
        }

        private static void Press(Form dialog, string button)
        {
            ControllerTabTests.OpenTab.Descendants(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        // The value editor's OK with the chosen value, as ParametersEditorUi passes it on.
        private sealed class OkWithValue : IParametersEditorView
        {
            public object Value;
            public object Shown;

            public void ShowAndEditValueEditor(object value, IDataPointDescriptor descriptor, IDataPointDetailsRepository repository, IRevertibleParametersEditor editor)
            {
                Shown = value;
                editor.EditValue(descriptor, Value, value);
            }
        }

        // "Create Snapshot" on a controller without data points: the snapshot dialog reports the end.
        [Fact]
        public void CreateSnapshotOfAControllerWithoutDataPointsReportsTheEnd()
        {
            var tabTests = new ParametersTabTests();
            using (var container = tabTests.BuildLikeTheProgram())
            using (var form = new Form())
            {
                var environment = Autofac.ResolutionExtensions.Resolve<RENLEZA.Core.Environment.ICTEnvironment>(container);
                Autofac.ResolutionExtensions.Resolve<ApplicationDataPathSettingsProvider>(container).Model.ApplicationDataPath = _folder;
                var device = new ParametersTabTests.Device { Data = new SnapshotDataProvider(new XmlSnapshotReader(SnapshotFiles.Write(Path.Combine(_folder, "empty.snapshot"), "1.0"))) };
                device.Services = new ParametersTabTests.ServiceProvider(Autofac.ResolutionExtensions.Resolve<System.Collections.Generic.IEnumerable<Lazy<RENLEZA.Core.Platform.Devices.IDeviceService>>>(container));
                device.Services.Init(device);
                environment.DeviceRegistry.RegisterDevice(device);
                environment.ChangeActiveDevice("pec1");
                var ui = (ParametersUI)Autofac.ResolutionExtensions.Resolve<System.Collections.Generic.IEnumerable<RENLEZA.Win.UI.Common.IModuleProvider>>(container)
                    .Single(m => m.ModuleId == "PecTool/Parameters").GetModule();
                form.Controls.Add(ui);
                form.Show();
                Application.DoEvents();
                bool started = false, reported = false;
                var watch = Stopwatch.StartNew();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        var ok = ControllerTabTests.OpenTab.Descendants(open).OfType<Button>().FirstOrDefault(b => b.Name == "btnOk" && b.Enabled);
                        if (open.GetType().Name == "SnapshotWriterDialog" && ok != null && !started)
                        {
                            started = true;
                            ok.PerformClick();
                        }
                        else if (open.GetType().Name == "SnapshotWriterDialog" && watch.Elapsed > TimeSpan.FromSeconds(20))
                        {
                            open.DialogResult = DialogResult.Cancel; // it never finished
                        }
                        else if (open.GetType().Name.Contains("MessageBox"))
                        {
                            reported = true;
                            Press(open, "OK");
                        }
                    }
                };
                timer.Start();
                var tools = (UltraToolbarsManager)typeof(ParametersUI).GetField("parameterTools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ui);
                typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tools.Tools["CreateSnapshot"], null);
                timer.Dispose();

                Assert.True(started);
                Assert.True(reported);
            }
        }
    }
}
