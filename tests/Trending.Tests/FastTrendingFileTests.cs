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
using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Common;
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

        private static Func<Form, bool> Ok(string type)
        {
            return dialog =>
            {
                if (dialog.GetType().Name != type) return false;
                TrecModuleTests.Descendants(dialog).OfType<Button>().First(b => b.Name == "btnOk").PerformClick();
                return true;
            };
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

        private static Func<Form, bool> SaveAs(string name)
        {
            return dialog =>
            {
                var save = dialog as DRAVEVIO.CT.Win.UI.Editors.PecTool.ExportLogsDialog;
                if (save == null) return false;
                save.FullPath = Path.Combine(save.FolderName, name + ".logs");
                return Ok(save.GetType().Name)(save);
            };
        }

        private static Func<Form, bool> Browse(string name, bool merge)
        {
            return dialog =>
            {
                if (dialog.GetType().Name != "LogBrowserDialog") return false;
                var logs = TrecModuleTests.Descendants(dialog).OfType<DataGridView>().Single(g => g.Name == "logGrid");
                logs.CurrentCell = logs.Rows.Cast<DataGridViewRow>().Single(r => r.Cells.Cast<DataGridViewCell>().Any(c => name.Equals(c.FormattedValue))).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                TrecModuleTests.Descendants(dialog).OfType<CheckBox>().Single(c => c.Name == "cbMerge").Checked = merge;
                TrecModuleTests.Descendants(dialog).OfType<Button>().First(b => b.Name == "btnOk").PerformClick();
                return true;
            };
        }

        [Fact]
        public void SavedRecordingIsLoadedMergedAlignedAndAppliedToTheController()
        {
            var recorders = new Recorders();
            using (var container = TrecModuleTests.BuildLikeTheProgram(_folder, typeof(FastTrending_AC800PECTool)))
            {
                var tab = container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/FastTrending");
                var environment = container.Resolve<ICTEnvironment>();
                container.Resolve<ApplicationDataPathSettingsProvider>().Model.ApplicationDataPath = _folder;
                environment.DeviceRegistry.RegisterDevice(new VirtualController("pec1", recorders));
                environment.ChangeActiveDevice("pec1");
                using (var form = new Form())
                {
                    var module = (FastTrendingModule)tab.GetModule();
                    form.Controls.Add(module);
                    form.Show();
                    var tools = TrecModuleTests.Descendants(module).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).ToList();
                    Func<string, ToolStripItem> tool = key => tools.First(i => i.Name == key);
                    recorders.Recorder.StartRecorder(null);
                    typeof(FastTrendingModule).GetMethod("InitRecording", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, new object[] { recorders.Recorder });

                    using (Answer(SaveAs("run a"), SaveAs("run b")))
                    {
                        tool("Save").PerformClick();
                        tool("Save").PerformClick();
                    }
                    var saved = Directory.GetFiles(Path.Combine(_folder, "Fast Trending"), "*.logs", SearchOption.AllDirectories);
                    Assert.Equal(2, saved.Length);

                    recorders.Recorder.StopRecorder(false);
                    using (Answer(Browse("run a", false)))
                        tool("Load").PerformClick();
                    Assert.Equal("run a", module.LogInfo.Data.Name);
                    Assert.True(tool("ApplyToSystem").Enabled);

                    using (Answer(Browse("run b", true), Align))
                    {
                        tool("Load").PerformClick();
                        Assert.True(tool("AlignData").Enabled);
                        tool("AlignData").PerformClick();
                    }
                    Assert.Equal(new[] { 0.0, 500 }, ((MergeableLogGroupInfo)module.LogInfo).MergedGroups.Select(g => g.TriggerTimeShift.TotalMilliseconds));

                    using (Answer(Browse("run b", false)))
                        tool("Load").PerformClick();
                    var export = tools.OfType<ToolStripSplitButton>().First(i => i.Name == "Export");
                    using (Answer(Save))
                        export.PerformButtonClick();
                    Assert.Equal(new[] { "date;time;speed", "08.07.2026;09:10:11.0000000;0;" }, File.ReadAllLines(Path.Combine(_folder, "Export", "Fast Trending", "run b.csv")).Take(2));
                    tool("ApplyToSystem").PerformClick();

                    Assert.Equal(new[] { 7 }, recorders.Applied.RecordedDataPoints.Select(p => p.MonitoredDataPoint.DataPointId));
                    Assert.Equal(10000, recorders.Applied.SamplingInterval);
                    Assert.True(recorders.Recorder.IsRecording);
                    Assert.False(tool("ApplyToSystem").Enabled);
                }
            }
        }

        private sealed class Recorders : FastTrendingManagerBase
        {
            public readonly Recorder Recorder = new Recorder();
            public IFastTrendingConfiguration Applied;
            public Recorders() { base.Recorders.Add(Recorder); }
            public override IDataPointGroup GetRecordableItems() { return null; }
            public override void SetConfiguration(IFastTrendingConfiguration configuration, FastTrendingConfigurationStatusHandler callback) { Applied = configuration; }
        }

        // A recorder of signal 7 sampled every 10 ms (the interval is in microseconds).
        private sealed class Recorder : FastTrendingRecorderBase
        {
            private readonly LogGroup _data = new LogGroup(1, "trend 1");
            private bool _recording;

            public Recorder() : base("pec1", 1)
            {
                Name = "trend 1";
                Configuration = new Settings(this) { SamplingInterval = 10000, RefreshInterval = 100, MaxLogSize = 100 };
            }

            public override bool IsRecording { get { return _recording; } }

            public override void StartRecorder(string parentFolder)
            {
                var log = new DataPointLog(new DataPoint(new DataPointDescriptor(7) { DataType = CTDataType.Double, Name = "speed" }), 0, false);
                for (int i = 0; i < 3; i++)
                    log.AddItem(new DataPointValueItem((double)i, new DateTime(2026, 7, 8, 9, 10, 11).AddMilliseconds(10 * i)));
                _data.Clear(true);
                _data.Add(log);
                _recording = true;
                OnIsRecordingChanged();
            }

            public override void StopRecorder(bool disposeLogs) { _recording = false; OnIsRecordingChanged(); }
            public override LogGroup GetRecordedData() { return _data; }
            public override IDeviceInformation GetDeviceInformation() { return new DeviceInformationBase { DeviceName = "PEC pec1", DeviceId = "pec1" }; }
        }

        private sealed class Settings : FastTrendingConfiguration
        {
            public Settings(IFastTrendingRecorder recorder) : base(recorder) { }
            public override bool Equals(IFastTrendingConfiguration other) { return ReferenceEquals(this, other); }
            public override object Clone() { return MemberwiseClone(); }
        }
    }
}
