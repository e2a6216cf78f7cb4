using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending;
using Xunit;

namespace Trending.Tests
{
    // Fast Trending tab (019) files: a running recording is saved to the fast-trending data folder, loaded back in the log
    // browser (and merged with a second one, then aligned), and the loaded recording's configuration is applied to the
    // controller's recorder, which records again.
    [Collection("CTEnvironmentPlugin.Instance")]
    public class FastTrendingFileTests : IDisposable
    {
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ftfile-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        // Answers the modal dialogs in turn: each answer takes the open dialog and says whether it has answered it.
        private static Timer Answer(params Func<Form, bool>[] answers)
        {
            var queue = new Queue<Func<Form, bool>>(answers);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null && queue.Count > 0 && queue.Peek()(dialog)) queue.Dequeue();
            };
            timer.Start();
            return timer;
        }

        // Shifts the second merged group by half a second.
        private static bool Align(Form dialog)
        {
            if (dialog.GetType().Name != "DataAlignmentSettingsDialog") return false;
            var grid = TrecModuleTests.Descendants(dialog).OfType<DataGridView>().Single();
            ((RENLEZA.Win.UI.TouchPanel.Modules.Trending.AlignmentData)grid.Rows[1].DataBoundItem).ShiftInMilliseconds = 500;
            ((Button)dialog.AcceptButton).PerformClick();
            return true;
        }

        // The file dialog (Mono's own form) answered with the name it proposes.
        private static bool Save(Form dialog)
        {
            var save = TrecModuleTests.Descendants(dialog).OfType<Button>().FirstOrDefault(c => c.Text == "Save");
            if (save == null) return false;
            save.PerformClick();
            return true;
        }

        [Fact]
        public void SavedRecordingIsLoadedMergedAlignedAndAppliedToTheController()
        {
            var recorders = new FastTrendingTests.Recorders();
            recorders.Recorder.Start = new DateTime(2026, 7, 8, 9, 10, 11);
            FastTrendingTests.ShowTab(_folder, new VirtualController("pec1", recorders), (module, tools) =>
            {
                Func<string, ToolStripItem> tool = key => tools.First(i => i.Name == key);
                recorders.Recorder.StartRecorder(null);
                typeof(FastTrendingModule).GetMethod("InitRecording", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, new object[] { recorders.Recorder });

                using (Answer(TrecModuleTests.Ok(null, save: "run a"), TrecModuleTests.Ok(null, save: "run b")))
                {
                    tool("Save").PerformClick();
                    tool("Save").PerformClick();
                }
                var saved = Directory.GetFiles(Path.Combine(_folder, "Fast Trending"), "*.logs", SearchOption.AllDirectories);
                Assert.Equal(2, saved.Length);

                recorders.Recorder.StopRecorder(false);
                using (Answer(TrecModuleTests.Ok(null, load: "run a")))
                    tool("Load").PerformClick();
                Assert.Equal("run a", module.LogInfo.Data.Name);
                Assert.True(tool("ApplyToSystem").Enabled);

                using (Answer(TrecModuleTests.Ok(null, load: "run b", merge: true), Align))
                {
                    tool("Load").PerformClick();
                    Assert.True(tool("AlignData").Enabled);
                    tool("AlignData").PerformClick();
                }
                Assert.Equal(new[] { 0.0, 500 }, ((MergeableLogGroupInfo)module.LogInfo).MergedGroups.Select(g => g.TriggerTimeShift.TotalMilliseconds));

                using (Answer(TrecModuleTests.Ok(null, load: "run b")))
                    tool("Load").PerformClick();
                var export = tools.OfType<ToolStripSplitButton>().First(i => i.Name == "Export");
                using (Answer(Save))
                    export.PerformButtonClick();
                Assert.Equal(new[] { "date;time;speed", "08.07.2026;09:10:11.0000000;0" }, File.ReadAllLines(Path.Combine(_folder, "Export", "Fast Trending", "run b.csv")).Take(2));
                tool("ApplyToSystem").PerformClick();

                Assert.Equal(new[] { 7 }, recorders.Applied.RecordedDataPoints.Select(p => p.MonitoredDataPoint.DataPointId));
                Assert.Equal(10000, recorders.Applied.SamplingInterval);
                Assert.True(recorders.Recorder.IsRecording);
                Assert.False(tool("ApplyToSystem").Enabled);
            });
        }
    }
}
