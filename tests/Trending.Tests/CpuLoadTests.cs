using System.Collections.Generic;
using System.Data;
using System.Linq;
using DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad;
using DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad.Presenters;
using RENLEZA.Devices.Services.DeviceLoad;
using Xunit;

namespace Trending.Tests
{
    // CPU load panel (037): the controller's load snapshot is read into the task table (tasks under 1 % summed in the
    // minor-tasks row) and the per-core total; trigger and the sampling duration go to the controller, a bad value is refused.
    public class CpuLoadTests
    {
        [Fact]
        public void SnapshotIsTabledPerTaskAndCoreAndSamplingIsWritten()
        {
            var load = new Load();
            var view = new View();
            var presenter = new DeviceLoadPresenter(new VirtualController("pec1", load)) { View = view };

            presenter.ActivatePresenter();
            presenter.Trigger();
            presenter.DurationValueChanged("250");
            bool accepted = view.DurationValueValid;
            presenter.DurationValueChanged("fast");

            var tasks = view.LoadDataSource.Rows.Cast<DataRow>().Select(r => r[0] + "=" + r["Core 0"]).ToList();
            Assert.Equal(2, tasks.Count);
            Assert.Equal("Control task=0.4", tasks[1]);
            Assert.EndsWith("=0.005", tasks[0]);
            Assert.Equal(0.405f, (float)view.BasicLoadDataSource.Rows[0]["Load Value"], 3);
            Assert.Equal(new[] { "trigger", "duration 250" }, load.Calls);
            Assert.True(accepted);
            Assert.False(view.DurationValueValid);
        }

        // The controller's load service: answers a read with a snapshot of two tasks (load in percent).
        private sealed class Load : DeviceLoadProviderBase
        {
            public readonly List<string> Calls = new List<string>();
            public override bool IsAutoRestarted { get { return false; } }
            public override void WriteSamplingDurationAsync(int duration) { Calls.Add("duration " + duration); }
            public override void WriteSamplingIntervalAsync(int interval) { Calls.Add("interval " + interval); }
            public override void TriggerLoadMeasurementAsync() { Calls.Add("trigger"); }

            public override void ReadSnapshotAsync()
            {
                var snapshot = new DeviceLoadSnapshot();
                snapshot.LoadItems.Add(new LoadItem(1, "Control task") { ItemLoad = 40 });
                snapshot.LoadItems.Add(new LoadItem(2, "Idle task") { ItemLoad = 0.5 });
                DeviceLoadSnapshot = snapshot;
            }
        }

        private sealed class View : ICPULoadView
        {
            public DeviceLoadPresenter Presenter { set { } }
            public bool AutoRefreshEnabled { get; set; }
            public bool IntervalValueValid { set { } }
            public bool DurationValueValid { get; set; }
            public void SetSnapshotTimestamp(string value) { }
            public DataTable LoadDataSource { get; set; }
            public DataTable BasicLoadDataSource { get; set; }
            public LoadItemCollection GridSource { set { } }
            public void BindDataToChart() { }
            public void UnbindDataFromChart() { }
        }
    }
}
