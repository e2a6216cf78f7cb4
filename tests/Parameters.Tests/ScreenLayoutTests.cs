using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.PecTool.WinForms.Parameters;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.Common;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.Controls;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Tabs.Tests;
using Xunit;

namespace Parameters.Tests
{
    // The Parameters screens as the user reaches them, laid out from their .resx: every control sized and
    // inside its parent, none on another, tools, buttons and columns labelled.
    public class ScreenLayoutTests
    {
        // Sized by the toolbars and dock managers, which leave the empty edges with no width.
        private static readonly string[] EdgesOfTheManagers =
        {
            "_ParametersUI_Toolbars_Dock_Area_Left", "_ParametersUI_Toolbars_Dock_Area_Right", "_ParametersUI_Toolbars_Dock_Area_Bottom",
            "_ParametersUIUnpinnedTabAreaLeft", "_ParametersUIUnpinnedTabAreaRight", "_ParametersUIUnpinnedTabAreaTop", "_ParametersUIUnpinnedTabAreaBottom"
        };

        private readonly string _folder = SnapshotFiles.Folder();

        // The tab on a controller: toolbar, group tree and parameter list fill it, the tools show their captions.
        [Fact]
        public void TheTabOnAControllerIsLaidOutAndItsToolsLabelled()
        {
            using (var tab = new ControllerTabTests.OpenTab(_folder, null))
            {
                tab.WaitForValue("1.5");
                tab.Form.ClientSize = new System.Drawing.Size(900, 600);
                Application.DoEvents();
                var ui = ControllerTabTests.OpenTab.Descendants(tab.Form).OfType<ParametersUI>().Single();
                ui.Dock = DockStyle.Fill; // as the module tab holds it
                Application.DoEvents();

                Assert.Empty(ScreenLayout.Faults(tab.Form, EdgesOfTheManagers));
                Assert.Equal("Refresh Values", tab.Tool("Refresh").SharedProps.Caption);
                Assert.Equal("Snapshot Mode", tab.Tool("SwitchToSnapshotMode").SharedProps.Caption);
            }
        }

        // Compare snapshots, and from it the list of differing values and the list of data points one snapshot lacks.
        [Fact]
        public void TheCompareDialogAndTheListsItOpensAreLaidOut()
        {
            string first = SnapshotFiles.Write(Path.Combine(_folder, "first.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 1.5),
                                               (2, CTDataType.Int32, DPAccess.ReadWrite, 7), (3, CTDataType.Int32, DPAccess.ReadWrite, 3));
            string second = SnapshotFiles.Write(Path.Combine(_folder, "second.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 2.5),
                                                (2, CTDataType.Int32, DPAccess.ReadWrite, 7));
            var faults = new Dictionary<string, List<string>>();
            var pending = new Queue<string>(new[] { "txtDifferentDataPointValues", "txtUnknownDataPoints" });
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                var list = forms.FirstOrDefault(f => f.GetType().Name.EndsWith("MismatchDialog"));
                var compare = forms.FirstOrDefault(f => f.GetType().Name == "SnapshotCompareDialog");
                if (list != null)
                {
                    faults[list.GetType().Name] = ScreenLayout.Faults(list);
                    list.Close();
                }
                else if (compare != null && !faults.ContainsKey("compare"))
                {
                    faults["compare"] = ScreenLayout.Faults(compare);
                }
                else if (compare != null && pending.Count > 0)
                {
                    var box = (PanelTextBox)compare.Controls.Find(pending.Dequeue(), true)[0];
                    compare.BeginInvoke(new Action(() => box.TextEditor.PerformEditorButtonClick(box.TextEditor.ButtonsRight[0])));
                }
                else if (compare != null)
                {
                    compare.Close();
                }
            };
            using (var container = ControllerTabTests.OpenTab.Build(_folder, null))
            using (var page = (ParametersUI)container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters").GetModule())
            {
                timer.Start();
                page.ShowCompareSnapshotsDialog(null, new SnapshotDataProvider(new XmlSnapshotReader(first)), new SnapshotDataProvider(new XmlSnapshotReader(second)));
                timer.Dispose();
            }

            Assert.Equal(new[] { "DpSnapshotMismatchDialog", "SnapshotMismatchDialog", "compare" }, faults.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.All(faults, f => Assert.Empty(f.Value));
        }

        // Snapshot Info, and the settings dialog's Parameters page.
        [Fact]
        public void SnapshotInfoAndTheSettingsPageAreLaidOut()
        {
            string file = SnapshotFiles.Write(Path.Combine(_folder, "open.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 1.5));
            List<string> info = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                if (open != null && info == null) { info = ScreenLayout.Faults(open); open.Close(); }
            };
            var container = ControllerTabTests.OpenTab.Build(_folder, null); // left undisposed, as SnapshotAndSettingsTests says
            using (var page = (ParametersUI)container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters").GetModule())
            {
                timer.Start();
                page.ShowSnapshotInfoDialog(new XmlSnapshotReader(file).GetDeviceInformation(), file);
                timer.Dispose();
            }
            var settings = container.Resolve<IEnumerable<ISettingsEditorProvider>>().Single(p => p.Id == "DRAVEVIO.CT.PecTool.WinForms.Parameters");
            using (var form = new Form())
            {
                form.ClientSize = new System.Drawing.Size(560, 400); // the settings dialog's editor panel
                var editor = settings.GetSettingsEditor();
                form.Controls.Add(editor);
                editor.Dock = DockStyle.Fill; // as the dialog docks it
                form.Show();
                Application.DoEvents();

                Assert.Empty(info);
                Assert.Empty(ScreenLayout.Faults(form));
            }
        }
    }
}
