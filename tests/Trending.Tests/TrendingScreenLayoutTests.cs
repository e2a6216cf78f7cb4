using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Win.UI.Common;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Settings;
using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending;
using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Settings;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Settings;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Tabs.Tests;
using Xunit;

namespace Trending.Tests
{
    // The Fast Trending, Slow Trending and Transient Recorder tabs (019, 021, 022), the dialogs they open and their
    // settings pages, laid out from their .resx files as the program builds them: every control shown has a size, lies
    // in its parent, overlaps no sibling and shows no member name.
    [Collection("CTEnvironmentPlugin.Instance")]
    public class TrendingScreenLayoutTests
    {
        // Left out: the toolbar dock areas, sized by the toolbars manager (those with no toolbar stay empty), and the
        // legend, laid out by the tab base's own .resx (023, checked in TrendBaseLayoutTests).
        private static readonly string[] LeftOut =
        {
            "_TrendModuleBase_Toolbars_Dock_Area_Left", "_TrendModuleBase_Toolbars_Dock_Area_Right",
            "_TrendModuleBase_Toolbars_Dock_Area_Top", "_TrendModuleBase_Toolbars_Dock_Area_Bottom", "legend"
        };

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "trend-layout-" + Guid.NewGuid().ToString("N"));

        private static IEnumerable<string> TabFaults(Control module)
        {
            return ScreenLayout.Faults(module, LeftOut);
        }

        // Answers the modal dialog on top each time another one comes on top (a dialog again when the one it opened has
        // closed); lays out those of this part's types (the item browser is 023's).
        private static Timer Check(List<string> faults, Action<Form> answer)
        {
            Form last = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || dialog == last) return;
                last = dialog;
                if (dialog.GetType().Name != "TrendItemBrowser")
                    faults.AddRange(ScreenLayout.Faults(dialog).Select(f => dialog.GetType().Name + ": " + f));
                answer(dialog);
            };
            timer.Start();
            return timer;
        }

        // Fast Trending tab; Configure device opens the recorder browser, whose Configure opens the item browser, whose
        // Advanced settings opens the recorder's configuration dialog.
        [Fact]
        public void FastTrendingTabAndItsDialogsAreLaidOut()
        {
            var recorders = new FastTrendingTests.Recorders();
            var speed = new DataPointDescriptor(7) { DataType = CTDataType.Double, Name = "speed" };
            recorders.Items.DataPointDescriptors.Add(speed);
            var faults = new List<string>();
            var opened = new List<string>();
            var controller = new VirtualController("pec1", recorders) { DataProvider = (IDeviceDataProvider)new DataProvider(id => speed).GetTransparentProxy() };
            FastTrendingTests.ShowTab(_folder, controller, (module, tools) =>
            {
                faults.AddRange(TabFaults(module));
                using (Check(faults, dialog =>
                {
                    opened.Add(dialog.GetType().Name);
                    if (opened.Count == 1) FastTrendingRecorderConfigurationTests.Click(dialog, "configureToolStripMenuItem");
                    else if (opened.Count == 2) FastTrendingRecorderConfigurationTests.Click(dialog, "BntAdvancedSettings");
                    else dialog.DialogResult = DialogResult.Cancel;
                }))
                    typeof(FastTrendingModule).GetMethod("Configure", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
            });

            Assert.Equal(new[] { "FTRecorderBrowser", "TrendItemBrowser", "FTConfigurationDialog", "TrendItemBrowser", "FTRecorderBrowser" }, opened);
            Assert.Empty(faults);
        }

        // Slow Trending tab, shown for an offline controller.
        [Fact]
        public void SlowTrendingTabIsLaidOut()
        {
            var provider = new PecOfflineProvider();
            using (var container = SlowTrendingTests.BuildLikeTheProgram(_folder))
            using (var manager = provider.CreateManager(provider.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
            using (var form = new Form())
            {
                var environment = container.Resolve<ICTEnvironment>();
                environment.DeviceRegistry.RegisterDevice(manager);
                environment.ChangeActiveDevice(manager.DeviceId);
                var module = (SlowTrendingModule)container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/SlowTrending").GetModule();
                form.Controls.Add(module);
                form.Show();

                Assert.Empty(TabFaults(module));
            }
        }

        // Transient Recorder tab; Trigger opens the recorder browser, Configure the recorder browser and the item browser.
        [Fact]
        public void TransientRecorderTabAndItsDialogsAreLaidOut()
        {
            var manager = new TrecModuleTests.Recorders(new DataPointDescriptor(10) { DataType = CTDataType.Double, Name = "signal10" });
            var faults = new List<string>();
            var opened = new List<string>();
            var controller = new VirtualController("pec1", manager) { DataProvider = (IDeviceDataProvider)new DataProvider(id => new DataPointDescriptor(id) { DataType = CTDataType.Double, Name = "signal" + id }).GetTransparentProxy() };
            TrecModuleTests.ShowTab(_folder, controller, module =>
            {
                faults.AddRange(TabFaults(module));
                var tools = TrecModuleTests.Descendants(module).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).ToList();
                using (Check(faults, dialog =>
                {
                    opened.Add(dialog.GetType().Name);
                    if (dialog.GetType().Name == "TrecBrowser")
                    {
                        var grid = TrecModuleTests.Descendants(dialog).OfType<DataGridView>().Single();
                        grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        dialog.DialogResult = DialogResult.OK;
                    }
                    else dialog.DialogResult = DialogResult.Cancel;
                }))
                {
                    tools.OfType<ToolStripSplitButton>().First(i => i.Name == "TriggerDevice").PerformButtonClick();
                    typeof(TrecModule).GetMethod("ConfigureDevice", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
                }
            });

            Assert.Equal(new[] { "TrecBrowser", "TrecBrowser", "TrendItemBrowser" }, opened);
            Assert.Equal(new[] { 1 }, manager.Triggered);
            Assert.Empty(faults);
        }

        // Tools > Application settings: the Fast Trending, Slow Trending and Transient Recorder pages.
        [Fact]
        public void TrendingSettingsPagesAreLaidOut()
        {
            using (var container = SlowTrendingTests.BuildLikeTheProgram(_folder, typeof(FastTrending_AC800PECTool), typeof(TrecTouchPanel_AC800PECToolPlugin)))
            using (var dialog = new ApplicationSettingsDialog(container.Resolve<IEnumerable<ISettingsEditorProvider>>(), container.Resolve<AppEnvironmentSettingsProvider>(), container.Resolve<ICTEnvironment>()))
            {
                dialog.Show();
                var tree = (TreeView)dialog.Controls.Find("_treeView", true).Single();
                var pages = new List<Control>();
                var faults = new List<string>();
                foreach (TreeNode node in Leaves(tree.Nodes))
                {
                    tree.SelectedNode = node;
                    Application.DoEvents();
                    var page = dialog.Controls.Find("editorPanel", true).Single().Controls.Cast<Control>().Single();
                    pages.Add(page);
                    faults.AddRange(ScreenLayout.Faults(page).Select(f => page.Name + ": " + f));
                }

                Assert.Equal(new[] { typeof(FastTrendSettingsEditor), typeof(SlowTrendSettingsEditor), typeof(TrecSettingsEditor) }, pages.Select(p => p.GetType()).OrderBy(t => t.Name));
                Assert.Empty(faults);
            }
        }

        private static IEnumerable<TreeNode> Leaves(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Count == 0 ? new[] { n } : Leaves(n.Nodes));
        }
    }
}
