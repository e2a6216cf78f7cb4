using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using RENLEZA.Core.Environment;
using RENLEZA.Devices.Services.SlowTrending;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.DSManager;
using RENLEZA.Win.UI.TouchPanel.DSManager.Settings;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending;
using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Settings;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Xunit;

namespace Trending.Tests
{
    [Collection("CTEnvironmentPlugin.Instance")]
    public class TrendingSettingsTests
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "trend-settings-" + Guid.NewGuid().ToString("N"));

        // The Options dialog with the pages the slow and fast trending, TREC plug-ins and the disk space manager register:
        // every page opens, and a value changed on the slow trending page is applied to the settings the slow-trend service reads and saved.
        [Fact]
        public void EveryTrendingPageOpensAndTheSlowTrendPageIsApplied()
        {
            using (var container = SlowTrendingTests.BuildLikeTheProgram(_folder, typeof(FastTrending_AC800PECTool), typeof(DiskSpaceManagerModule), typeof(TrecTouchPanel_AC800PECToolPlugin)))
            using (var dialog = new ApplicationSettingsDialog(container.Resolve<IEnumerable<ISettingsEditorProvider>>(), container.Resolve<AppEnvironmentSettingsProvider>(), container.Resolve<ICTEnvironment>()))
            {
                dialog.Show();
                var tree = (TreeView)dialog.Controls.Find("_treeView", true).Single();
                var pages = Nodes(tree.Nodes).Where(n => n.Nodes.Count == 0).ToList();
                Assert.Equal(4, pages.Count);
                TreeNode slowPage = null;
                foreach (var page in pages)
                {
                    tree.SelectedNode = page;
                    Application.DoEvents();
                    Assert.NotEmpty(dialog.Controls.Find("editorPanel", true).Single().Controls);
                    if (TrecModuleTests.Descendants(dialog).OfType<SlowTrendSettingsEditor>().Any()) slowPage = page;
                }
                tree.SelectedNode = slowPage;
                Application.DoEvents();
                TrecModuleTests.Descendants(dialog).OfType<SlowTrendSettingsEditor>().Single().Controls.Find("txtChartUpdateInterval", true).Single().Text = "2000";
                ((Button)dialog.Controls.Find("btApply", true).Single()).PerformClick();

                Assert.Equal(2000, container.Resolve<SlowTrendSettingsProvider>().Model.ChartUpdateInterval);
                Assert.Contains("update-interval=\"2000\"", File.ReadAllText(Path.Combine(_folder, "settings.xml")));
            }
        }

        // The disk space manager frees the slow-trend logs (the folder the tab saves into), not the configurations the
        // slow-trend service keeps for its auto-restart.
        [Fact]
        public void DiskSpaceManagerFreesTheSlowTrendLogsAndKeepsTheAutoRestartConfigurations()
        {
            string logs = Directory.CreateDirectory(Path.Combine(_folder, "Slow Trending", "run")).FullName;
            File.WriteAllText(Path.Combine(logs, "run.logs"), "12345");
            string autoload = Directory.CreateDirectory(string.Format("{0}\\Autoload\\Trending\\{1}", Path.Combine(_folder, "Configuration"), "Slow Trending")).FullName;
            File.WriteAllText(Path.Combine(autoload, "0.logs"), "12345");

            using (var container = SlowTrendingTests.BuildLikeTheProgram(_folder, typeof(DiskSpaceManagerModule)))
            {
                var settings = container.Resolve<DiskSpaceManagerSettingsProvider>().Model;
                settings.Enabled = true;
                settings.MinimumDiskFreeSpacePercentage = 100;
                var dsm = container.Resolve<IEnumerable<IBackgroundService>>().OfType<DiskSpaceManager>().Single();
                typeof(DiskSpaceManager).GetMethod("OnTimerEvent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dsm, new object[] { null, null });
            }

            Assert.False(File.Exists(Path.Combine(logs, "run.logs")));
            Assert.True(File.Exists(Path.Combine(autoload, "0.logs")));
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }
    }
}
