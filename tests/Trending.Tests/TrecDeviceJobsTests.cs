using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec;
using Xunit;

namespace Trending.Tests
{
    // Transient Recorder tab (022) jobs on a controller with one configurable recorder holding two stored logs: read a
    // single log and the latest one, save and load them back merged, configure the recorder (licence-gated: run from
    // just behind the check) and switch its auto-read on in the recorder browser.
    [Collection("CTEnvironmentPlugin.Instance")]
    public class TrecDeviceJobsTests : IDisposable
    {
        private static readonly DateTime T0 = new DateTime(2026, 5, 6, 7, 8, 9);
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "trecjobs-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly TrecModuleTests.Recorders _manager = new TrecModuleTests.Recorders(Signal(10),
            new TrecLogInformation { DeviceId = "pec1", RecorderId = 1, FileId = 3, LogSize = 50, SamplingInterval = 20 },
            new TrecLogInformation { DeviceId = "pec1", RecorderId = 1, FileId = 4, LogSize = 50, SamplingInterval = 20 }) { Filler = Fill };

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        // Answers each newly opened modal dialog once, after the event that opened it.
        private static Timer Answer(Func<Form, bool> answer)
        {
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null && !answered.Contains(dialog) && answer(dialog)) answered.Add(dialog);
            };
            timer.Start();
            return timer;
        }

        // The recorder browser and the file browser answered with the first recorder and the given stored file.
        private static Func<Form, bool> Choose(int fileId)
        {
            return dialog =>
            {
                switch (dialog.GetType().Name)
                {
                    case "TrecBrowser":
                        var grid = TrecModuleTests.Descendants(dialog).OfType<DataGridView>().Single();
                        grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        Press((Button)dialog.AcceptButton, dialog);
                        return true;
                    case "TrecFileBrowser":
                        var files = TrecModuleTests.Descendants(dialog).OfType<ListView>().Single();
                        files.Items.Cast<ListViewItem>().Single(i => ((ITrecLogInformation)i.Tag).FileId == fileId).Selected = true;
                        dialog.DialogResult = DialogResult.OK;
                        return true;
                }
                return false;
            };
        }

        private void ShowTab(Action<TrecModule, Func<string, ToolStripItem>> act)
        {
            TrecModuleTests.ShowTab(_folder, new VirtualController("pec1", _manager) { DataProvider = (IDeviceDataProvider)new DataProvider(Signal).GetTransparentProxy() }, module =>
            {
                var tools = TrecModuleTests.Descendants(module).OfType<ToolStrip>().SelectMany(t => Items(t.Items)).ToList();
                act(module, key => tools.First(i => i.Name == key));
            });
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : Enumerable.Empty<ToolStripItem>()));
        }

        // Presses the dialog's button as a user can: only when it is enabled (otherwise the dialog is cancelled).
        private static void Press(Button button, Form dialog)
        {
            if (button.Enabled) button.PerformClick(); else dialog.DialogResult = DialogResult.Cancel;
        }

        private static void Press(ToolStripItem tool)
        {
            if (tool is ToolStripSplitButton) ((ToolStripSplitButton)tool).PerformButtonClick(); else tool.PerformClick();
        }

        [Fact]
        public void SingleAndLatestLogsAreReadSavedAndLoadedBackMerged()
        {
            ShowTab((module, tool) =>
            {
                using (Answer(Choose(3)))
                    Press(tool("ReadSingleLogFromDevice"));
                Assert.Equal(T0.AddMilliseconds(3), ((ITrecLogGroupInfo)module.LogInfo).TriggerDate);
                using (Answer(TrecModuleTests.Ok(null, save: "trec a")))
                    Press(tool("Save"));

                using (Answer(Choose(0)))
                    Press(tool("ReadLatestLogFromDevice"));
                Assert.Equal(T0.AddMilliseconds(4), ((ITrecLogGroupInfo)module.LogInfo).TriggerDate);
                using (Answer(TrecModuleTests.Ok(null, save: "trec b")))
                    Press(tool("Save"));

                using (Answer(TrecModuleTests.Ok(null, load: "trec a")))
                    Press(tool("Load"));
                using (Answer(TrecModuleTests.Ok(null, load: "trec b", merge: true)))
                    Press(tool("Load"));

                var merged = Assert.IsAssignableFrom<MergeableLogGroupInfo>(module.LogInfo);
                // The merged log is shifted so that both trigger times coincide.
                Assert.Equal(new[] { 0.0, -1 }, merged.MergedGroups.Select(g => g.TriggerTimeShift.TotalMilliseconds));
            });
        }

        // Zoom in and out on the read log, and the legend shows each signal's value at the chart cursor.
        [Fact]
        public void ReadLogIsZoomedAndReadAtTheCursor()
        {
            ShowTab((module, tool) =>
            {
                using (Answer(Choose(3)))
                    Press(tool("ReadSingleLogFromDevice"));
                var chart = TrecModuleTests.Descendants(module).OfType<RENLEZA.Win.UI.Modules.Trending.UI.TriggerMarkTrendingChart>().Single();
                int range = chart.Configuration.VisibleRange;

                Press(tool("ZoomIn"));
                Assert.Equal(range / 2, chart.Configuration.VisibleRange);
                Press(tool("ZoomOut"));
                Assert.InRange(chart.Configuration.VisibleRange, range - 1, range + 1); // whole milliseconds

                var cursor = chart.ChartWrapper.XAxis.Cursor;
                cursor.IsVisible = true;
                cursor.SelectedRange.Update(T0.AddMilliseconds(100), T0.AddMilliseconds(100));
                var legend = TrecModuleTests.Descendants(module).OfType<RENLEZA.Win.UI.TouchPanel.Modules.Trending.TrendLegend>().Single();
                var item = ((System.ComponentModel.BindingList<RENLEZA.Win.UI.TouchPanel.Modules.Trending.TrendLegendItem>)typeof(RENLEZA.Win.UI.TouchPanel.Modules.Trending.TrendLegend)
                    .GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(legend)).Single();
                for (var until = DateTime.Now.AddSeconds(5); string.IsNullOrEmpty(item.Value) && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
                Assert.Equal("5", item.Value);
                Assert.Equal(T0.AddMilliseconds(100).ToString("HH:mm:ss.fffffff"), tool("Start").Text);
            });
        }

        [Fact]
        public void RecorderIsConfiguredFromJustBehindTheLicenceCheck()
        {
            ShowTab((module, tool) =>
            {
                Assert.False(tool("Configure").Enabled);

                // In the item browser, Advanced settings first: the recorder's settings dialog shows its values and takes a new pretrigger count.
                var shown = new List<string>();
                var ok = TrecModuleTests.Ok(Choose(0));
                using (Answer(dialog =>
                {
                    if (dialog.GetType().Name == "TrendItemBrowser" && shown.Count == 0)
                    {
                        shown.Add("advanced");
                        FastTrendingRecorderConfigurationTests.Click(dialog, "BntAdvancedSettings");
                        return false;
                    }
                    if (dialog.GetType().Name != "TrecConfigurationDialog") return ok(dialog);
                    shown.Add(string.Join("/", new[] { "txtSampleCount", "txtSamplingInterval", "txtPretrigger" }.Select(n => dialog.Controls.Find(n, true).Single().Text)));
                    dialog.Controls.Find("txtPretrigger", true).Single().Text = "30";
                    Press((Button)dialog.AcceptButton, dialog);
                    return true;
                }))
                    typeof(TrecModule).GetMethod("ConfigureDevice", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);

                Assert.Equal(new[] { "advanced", "100/20/10" }, shown);
                Assert.Equal(new[] { 10 }, _manager.Configured.RecordedDataPoints.Select(p => p.MonitoredDataPoint.DataPointId));
                Assert.Equal(30, _manager.Configured.PreTriggerItemCount);
            });
        }

        [Fact]
        public void AutoReadSwitchedOnInTheBrowserStartsIt()
        {
            ShowTab((module, tool) =>
            {
                using (Answer(dialog =>
                {
                    var grid = TrecModuleTests.Descendants(dialog).OfType<DataGridView>().Single();
                    grid.CurrentCell = grid.Rows[0].Cells["AutoRead"];
                    grid.Rows[0].Cells["AutoRead"].Value = true;
                    dialog.DialogResult = DialogResult.OK;
                    return true;
                }))
                    Press(tool("TriggerDevice"));

                Assert.Equal(Path.Combine(_folder, "Transient Recorder", "Auto-Read"), _manager.AutoReadFolder);
            });
        }

        private static DataPointDescriptor Signal(int id)
        {
            return new DataPointDescriptor(id) { DataType = CTDataType.Double, Name = "signal" + id };
        }

        // The controller's stored logs 3 and 4 (4 the latest) are each triggered at T0 plus its file id in milliseconds.
        private static void Fill(TrecLogGroup group)
        {
            ((TrecLogInformation)group.LogInformation).TriggerTime = T0.AddMilliseconds(group.LogInformation.FileId);
            var log = new DataPointLog(new DataPoint(Signal(10)), 0, false);
            for (int sample = 0; sample < 50; sample++)
                log.AddItem(new DataPointValueItem((double)sample, T0.AddMilliseconds(sample * 20)));
            group.Add(log);
        }
    }
}
