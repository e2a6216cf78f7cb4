using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using PECConfigurator.BL.Core;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.UI;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.PecTool.DefaultLogBrowserExtension;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Trending.Tests
{
    // Fast Trending tab (019) as the plug-in scan registers it, on a controller with one fast-trend recorder: the
    // recorder is started in the recorder browser (Configure Device, licence-gated: run from behind the check), the
    // tab then shows its data live; Freeze freezes the chart.
    [Collection("CTEnvironmentPlugin.Instance")]
    public class FastTrendingTests
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "fast-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void RecorderStartedInTheBrowserIsShownLiveAndFrozen()
        {
            var recorders = new Recorders();
            bool browserShown = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var browser = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "FTRecorderBrowser");
                if (browser == null) return;
                timer.Stop();
                browserShown = true;
                var grid = TrecModuleTests.Descendants(browser).OfType<DataGridView>().Single(g => g.Name == "recorderGrid");
                grid.ContextMenuStrip.Items["startRecordingToolStripMenuItem"].PerformClick();
                browser.DialogResult = DialogResult.OK;
            };
            ShowTab(_folder, new VirtualController("pec1", recorders), (module, tools) =>
            {
                Assert.False(tools.First(i => i.Name == "ConfigureDevice").Enabled);

                timer.Start();
                typeof(FastTrendingModule).GetMethod("Configure", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
                timer.Dispose();

                Assert.True(browserShown, "browser shown");
                Assert.True(recorders.Recorder.IsRecording, "recorder started");
                Assert.Equal("PEC pec1 / trend 1", module.LogInfo.Data.Name);
                // The chart window follows the newest data on the module's update timer (1.5 s by default).
                var chart = TrecModuleTests.Descendants(module).OfType<TrendingChart>().Single();
                Func<int> visible = () => chart.ChartWrapper.ChartAreas.Single().Series.Single().VisibleCount;
                for (var until = DateTime.Now.AddSeconds(5); visible() <= 1 && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
                Assert.True(visible() > 1, "live chart shows the recorded samples");
                Assert.Equal(TrendState.Recording, State(module));

                tools.First(i => i.Name == "Freeze").PerformClick();
                Assert.Equal(TrendState.Freeze, State(module));
            });
        }

        // The tab's module as the plug-in scan registers it, shown for the active controller (data folder: the given
        // folder); act gets the module and its tool items.
        internal static void ShowTab(string folder, VirtualController controller, Action<FastTrendingModule, List<ToolStripItem>> act)
        {
            using (var container = TrecModuleTests.BuildLikeTheProgram(folder, typeof(FastTrending_AC800PECTool)))
            {
                var tab = container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/FastTrending");
                Assert.True(((IPluginTabManagement)tab).IsPluginVisible(TargetType.FtpTarget, 5));
                var environment = container.Resolve<ICTEnvironment>();
                container.Resolve<ApplicationDataPathSettingsProvider>().Model.ApplicationDataPath = folder;
                environment.DeviceRegistry.RegisterDevice(controller);
                environment.ChangeActiveDevice(controller.DeviceId);
                using (var form = new Form())
                {
                    var module = (FastTrendingModule)tab.GetModule();
                    form.Controls.Add(module);
                    form.Show();
                    act(module, TrecModuleTests.Descendants(module).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).ToList());
                }
            }
        }

        private static TrendState State(FastTrendingModule module)
        {
            var configuration = (TrendConfiguration)typeof(FastTrendingModule).BaseType.GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
            return configuration.TrendState;
        }

        // The controller's fast-trend service with one recorder of one signal; keeps the configuration applied to it.
        internal sealed class Recorders : FastTrendingManagerBase
        {
            public readonly Recorder Recorder = new Recorder();
            public readonly DataPointGroup Items = new DataPointGroup(1, "Drive");
            public IFastTrendingConfiguration Applied;
            public Recorders() { base.Recorders.Add(Recorder); }
            public override IDataPointGroup GetRecordableItems() { return Items; }
            public override void SetConfiguration(IFastTrendingConfiguration configuration, FastTrendingConfigurationStatusHandler callback) { Applied = configuration; }
        }

        // A recorder of up to 4 points sampling every 10 ms (the interval is in microseconds); started, it has recorded
        // three samples of signal 7 from Start on (by default ending now).
        internal sealed class Recorder : FastTrendingRecorderBase
        {
            private readonly LogGroup _data = new LogGroup(1, "trend 1");
            private bool _recording;
            public DateTime? Start;

            public Recorder() : base("pec1", 1)
            {
                Name = "trend 1";
                MaxRecordedDataPoints = 4;
                Configuration = new Settings(this) { SamplingInterval = 10000, RefreshInterval = 100, MaxLogSize = 100 };
            }

            public override bool IsRecording { get { return _recording; } }

            public override void StartRecorder(string parentFolder)
            {
                var log = new DataPointLog(new DataPoint(new DataPointDescriptor(7) { DataType = CTDataType.Double, Name = "speed" }), 0, false);
                var start = Start ?? DateTime.Now.AddMilliseconds(-30);
                for (int i = 0; i < 3; i++)
                    log.AddItem(new DataPointValueItem((double)i, start.AddMilliseconds(10 * i)));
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

        // Stopping the recorder on the tab's toolbar while the chart is frozen stops the trend.
        [Fact]
        public void RecordingStoppedWhileFrozenStopsTheTrend()
        {
            var recorders = new Recorders();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var browser = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "FTRecorderBrowser");
                if (browser == null) return;
                timer.Stop();
                var grid = TrecModuleTests.Descendants(browser).OfType<DataGridView>().Single(g => g.Name == "recorderGrid");
                grid.ContextMenuStrip.Items["startRecordingToolStripMenuItem"].PerformClick();
                browser.DialogResult = DialogResult.OK;
            };
            ShowTab(_folder, new VirtualController("pec1", recorders), (module, tools) =>
            {
                timer.Start();
                typeof(FastTrendingModule).GetMethod("Configure", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
                timer.Dispose();
                tools.First(i => i.Name == "Freeze").PerformClick();
                Assert.Equal(TrendState.Freeze, State(module));

                tools.First(i => i.Name == "StartRecording").PerformClick();

                Assert.False(recorders.Recorder.IsRecording);
                Assert.Equal(TrendState.Stopped, State(module));
            });
        }
    }
}
