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
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Win.UI.TouchPanel.DSManager;
using RENLEZA.Win.UI.TouchPanel.DSManager.Settings;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.PecTool.DefaultLogBrowserExtension;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Tabs.Tests;
using Xunit;

namespace Trending.Tests
{
    // What every trend tab shows from the tab base (023) and the trending charts (081), the dialogs the base opens, the
    // log browser and the Disk Space Manager settings page (083), laid out from their .resx files as the program builds
    // them: every control shown has a size, lies in its parent, overlaps no sibling and shows no member name.
    [Collection("CTEnvironmentPlugin.Instance")]
    public class TrendBaseLayoutTests
    {
        // The controls and tool keys of the tab base; the tabs deriving from it add their own (laid out by their .resx).
        private static readonly string[] BaseNames =
        {
            "trendingSlots", "ultraTabSharedControlsPage1", "splitContainer1", "chartPanel", "legend", "tableLayoutPanel1", "legendGrid",
            "UltraToolbarTrend", "UltraToolbarTimeMeasure", "Legend", "ChartMode", "ButtonTool2", "ShowHideMarkers", "ZoomIn", "ZoomOut",
            "GroupConfiguration", "LogInfo", "Source", "TimeMeasure", "Start", "Stop", "Range", "SaveSettings", "LoadSettings", "ClearSettings"
        };

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "trend-base-" + Guid.NewGuid().ToString("N"));

        // A recorder log shown in the Transient Recorder tab: its "Log 1" tab holds the legend over the chart, and the
        // tab base's toolbars read as words.
        [Fact]
        public void LogIsShownInItsLogTabWithLegendChartAndToolbars()
        {
            ShowLog(module =>
            {
                Assert.Equal("Log 1", module.TrendingTabs.Tabs.Single().Text);
                var chart = TrecModuleTests.Descendants(module).OfType<DifferentialTrendingChart>().Single();
                Assert.True(chart.Visible && chart.Width > 400 && chart.Height > 200, "chart " + chart.Bounds);
                Assert.True(TrecModuleTests.Descendants(module).OfType<TrendLegend>().Single().Visible, "legend");
                Assert.Empty(ScreenLayout.Faults(module).Where(f => f.StartsWith(" ") || BaseNames.Any(n => f.StartsWith(n + " "))));
            });
        }

        // Group configuration (toolbar) sets a user-defined Y range; Configure signal (legend menu) renames the signal.
        [Fact]
        public void GroupAndSignalConfigurationDialogsAreLaidOutAndApplied()
        {
            var faults = new List<string>();
            ShowLog(module =>
            {
                var tools = TrecModuleTests.Descendants(module).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).ToList();
                using (Answer(faults, dialog =>
                {
                    var grid = (DataGridView)dialog.Controls.Find("scaleModeGrid", true).Single();
                    grid.CurrentCell = grid.Rows[1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    dialog.Controls.Find("txtMinScale", true).Single().Text = "0";
                    dialog.Controls.Find("txtMaxScale", true).Single().Text = "25";
                    ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                }))
                    tools.Single(i => i.Name == "GroupConfiguration").PerformClick();

                var groups = module.LogInfo.VirtualGroups.DefaultConfiguration;
                Assert.Equal(ScaleMode.UserDefined, groups.Scale);
                Assert.Equal(25.0, groups.ScaleConfiguration.YAxisRange.End);

                var legend = TrecModuleTests.Descendants(module).OfType<TrendLegend>().Single();
                using (Answer(faults, dialog =>
                {
                    dialog.Controls.Find("displayedSignalNameTextBox", true).Single().Text = "Speed";
                    ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                }))
                    legend.Controls.Find("legendGrid", true).Single().ContextMenuStrip.Items["configureSignalToolStripMenuItem"].PerformClick();

                var configuration = (TrendConfiguration)typeof(TrendModuleBase).GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
                Assert.Equal("Speed", configuration.GetOrCreateSignalConfiguration(module.LogInfo.LogEntries.Cast<RENLEZA.Util.Logs.LogEntries.LogEntry>().First(), false).DisplayedName);
            });
            Assert.Empty(faults);
        }

        // Configure device of the Transient Recorder tab: after the recorder is chosen, the item browser lists the
        // recorder's signal.
        [Fact]
        public void ItemBrowserListsTheRecordersSignal()
        {
            var manager = new TrecModuleTests.Recorders(new DataPointDescriptor(10) { DataType = CTDataType.Double, Name = "signal10" });
            var controller = new VirtualController("pec1", manager) { DataProvider = (IDeviceDataProvider)new DataProvider(id => new DataPointDescriptor(id) { DataType = CTDataType.Double, Name = "signal" + id }).GetTransparentProxy() };
            var faults = new List<string>();
            string listed = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog is TrendItemBrowser)
                {
                    faults.AddRange(ScreenLayout.Faults(dialog));
                    listed = Convert.ToString(((DataGridView)dialog.Controls.Find("itemGrid", true).Single()).Rows[0].Cells["ItemName"].Value);
                    dialog.DialogResult = DialogResult.Cancel;
                }
                else if (dialog != null && dialog.GetType().Name == "TrecBrowser")
                {
                    var grid = TrecModuleTests.Descendants(dialog).OfType<DataGridView>().Single();
                    grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            TrecModuleTests.ShowTab(_folder, controller, module =>
            {
                timer.Start();
                typeof(TrecModule).GetMethod("ConfigureDevice", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
                timer.Dispose();
            });
            Assert.Equal("signal10", listed);
            Assert.Empty(faults);
        }

        // The log browser lists a saved log group and hands it back.
        [Fact]
        public void LogBrowserIsLaidOutAndLoadsTheChosenGroup()
        {
            var root = new DirectoryInfo(Path.Combine(_folder, "logs"));
            var saved = Log();
            saved.GroupFile = new FileInfo(Path.Combine(root.FullName, "run", LogGroupInfo.CreateFileName("run")));
            saved.GroupFile.Directory.Create();
            new LogSerializer().SaveLogGroup(saved);
            var faults = new List<string>();
            var builder = new ContainerBuilder();
            builder.RegisterModule(new DefaultLogBrowserExtensionPluginPectool());
            using (var container = builder.Build())
            using (Answer(faults, dialog => dialog.DialogResult = DialogResult.OK))
            {
                LogGroupInfo loaded;
                Assert.True(TrendingUtil.LoadFromDisk(root, out loaded, false, container.Resolve<ILogInfoControlProvider>()));
                Assert.Equal(2, loaded.Data.Count);
            }
            Assert.Empty(faults);
        }

        // Tools > Application settings > Disk Space Manager: switched on with a low limit of 20 %, applied.
        [Fact]
        public void DiskSpaceManagerPageIsLaidOutAndApplied()
        {
            using (var container = SlowTrendingTests.BuildLikeTheProgram(_folder, typeof(DiskSpaceManagerModule)))
            using (var dialog = new ApplicationSettingsDialog(container.Resolve<IEnumerable<ISettingsEditorProvider>>(), container.Resolve<AppEnvironmentSettingsProvider>(), container.Resolve<ICTEnvironment>()))
            {
                dialog.Show();
                var tree = (TreeView)dialog.Controls.Find("_treeView", true).Single();
                tree.SelectedNode = Nodes(tree.Nodes).Single(n => n.Text == "Disk Space Manager");
                Application.DoEvents();
                var page = dialog.Controls.Find("editorPanel", true).Single().Controls.Cast<Control>().Single();
                Assert.IsType<DiskSpaceManagerSettingsEditor>(page);
                Assert.Empty(ScreenLayout.Faults(page));

                ((CheckBox)page.Controls.Find("runningCheckBox", true).Single()).Checked = true;
                page.Controls.Find("txtLowLimit", true).Single().Text = "20";
                ((Button)dialog.Controls.Find("btApply", true).Single()).PerformClick();

                var settings = container.Resolve<DiskSpaceManagerSettingsProvider>().Model;
                Assert.True(settings.Enabled);
                Assert.Equal(20, settings.MinimumDiskFreeSpacePercentage);
            }
        }

        // The Transient Recorder tab as the program builds it, showing a recorder log of two signals.
        private void ShowLog(Action<TrecModule> act)
        {
            var recorders = new TrecModuleTests.Recorders(null);
            TrecModuleTests.ShowTab(_folder, new VirtualController("pec1", recorders), module =>
            {
                module.Parent.ClientSize = new System.Drawing.Size(900, 600);
                module.Dock = DockStyle.Fill;
                recorders.Load(Log());
                Application.DoEvents();
                act(module);
            });
        }

        // Lays out the modal dialog that comes on top and answers it.
        private static Timer Answer(List<string> faults, Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                faults.AddRange(ScreenLayout.Faults(dialog).Select(f => dialog.GetType().Name + ": " + f));
                answer(dialog);
            };
            timer.Start();
            return timer;
        }

        private static LogGroupInfo Log()
        {
            var t0 = new DateTime(2026, 5, 6, 7, 8, 9);
            var group = new LogGroup(1, "pec1 / recorder 1");
            for (int i = 0; i < 2; i++)
            {
                var log = new DataPointLog(new DataPoint(new DataPointDescriptor(10 + i) { DataType = CTDataType.Double, Name = "signal" + i }), i, false);
                for (int sample = 0; sample < 3; sample++)
                    log.AddItem(new DataPointValueItem(i + sample, t0.AddMilliseconds(sample * 20)));
                group.Add(log);
            }
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "PEC 1", DeviceId = "pec1" });
            info.GroupProperties.Add(new CTProperty(TrecLogGroupInfo.TriggerTimeProperty, TrecLogGroupInfo.TriggerTimeProperty, DateTimeUtil.SerializeDateTime(t0.AddMilliseconds(20))));
            info.Refresh();
            return info;
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }
    }
}
