using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.PecTool.DefaultLogBrowserExtension;
using Xunit;

namespace Trending.Tests
{
    // Log browser (023) with the remarks panel the 085 plug-in registers: a saved log group is listed with its remarks,
    // the info of a chosen log entry opens, and the chosen group comes back with its logs read.
    public class LogBrowserTests
    {
        [Fact]
        public void SavedGroupIsListedWithItsRemarksAndLoaded()
        {
            var root = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "browser-" + Guid.NewGuid().ToString("N")));
            var group = new LogGroup(1, "run 1");
            var log = new DataPointLog(new DataPoint(new DataPointDescriptor(5) { DataType = CTDataType.Double, Name = "speed" }), 0, false);
            log.AddItem(new DataPointValueItem(1.5, new DateTime(2026, 3, 4, 5, 6, 7)));
            group.Add(log);
            var saved = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "PEC 1", DeviceId = "pec1" }) { Description = "first run" };
            saved.Refresh();
            saved.GroupFile = new FileInfo(Path.Combine(root.FullName, "run 1", LogGroupInfo.CreateFileName(group.Name)));
            saved.GroupFile.Directory.Create();
            new LogSerializer().SaveLogGroup(saved);

            var builder = new ContainerBuilder();
            builder.RegisterModule(new DefaultLogBrowserExtensionPluginPectool());
            string remarks = null;
            bool entryInfoShown = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var info = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DataPointInformationDialog");
                if (info != null) { entryInfoShown = true; info.Close(); return; }
                var browser = Application.OpenForms.OfType<LogBrowserDialog>().FirstOrDefault();
                if (browser == null || entryInfoShown) { if (browser != null) browser.DialogResult = DialogResult.OK; return; }
                if (remarks != null) return;
                remarks = TrecModuleTests.Descendants(browser).OfType<RemarksLogInfoControl>().Single().Controls[0].Text;
                var entries = TrecModuleTests.Descendants(browser).OfType<DataGridView>().Single(g => g.Name == "entryGrid");
                entries.CurrentCell = entries.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                browser.BeginInvoke(new Action(() => entries.ContextMenuStrip.Items["logEntryInfoToolStripMenuItem"].PerformClick()));
            };
            using (var container = builder.Build())
            {
                LogGroupInfo loaded;
                timer.Start();
                Assert.True(TrendingUtil.LoadFromDisk(root, out loaded, false, container.Resolve<ILogInfoControlProvider>()));
                timer.Dispose();

                Assert.Equal("first run", remarks.TrimEnd());
                Assert.True(entryInfoShown);
                Assert.Equal(1L, loaded.Data.Cast<IDataPointLog>().Single().Count);
            }
        }
    }
}
