using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Autofac;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending;
using Xunit;

namespace Trending.Tests
{
    // Fast Trending tab (019), Configure Device: in the recorder browser the recorder is configured, a data point is
    // picked in the data point browser for its first channel, and OK sends the recorder its new point list.
    [Collection("CTEnvironmentPlugin.Instance")]
    public class FastTrendingRecorderConfigurationTests
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ftcfg-" + Guid.NewGuid().ToString("N"));

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // Clicks (after the current event) the named control or menu item of the dialog.
        private static void Click(Form dialog, string name)
        {
            var item = Field(dialog, name);
            dialog.BeginInvoke(new Action(() => { if (item is ToolStripItem) ((ToolStripItem)item).PerformClick(); else ((Control)item).GetType().GetMethod("PerformClick").Invoke(item, null); }));
        }

        [Fact]
        public void PointPickedInTheBrowserIsSentToTheRecorder()
        {
            var recorders = new Recorders();
            var speed = new DataPointDescriptor(7) { DataType = CTDataType.Double, Name = "speed" };
            recorders.Items.DataPointDescriptors.Add(speed);
            var answered = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || answered.LastOrDefault() == dialog.GetType().Name + dialog.GetHashCode()) return;
                answered.Add(dialog.GetType().Name + dialog.GetHashCode());
                switch (dialog.GetType().Name)
                {
                    case "FTRecorderBrowser":
                        if (recorders.Applied == null) Click(dialog, "configureToolStripMenuItem");
                        else dialog.DialogResult = DialogResult.Cancel;
                        break;
                    case "TrendItemBrowser":
                        if (answered.Count(a => a.StartsWith("TrendItemBrowser")) == 1) { answered.Add(""); Click(dialog, "addItemToolStripMenuItem"); }
                        else Click(dialog, "btnOk");
                        break;
                    case "BrowserDialog":
                        dialog.GetType().GetMethod("SetGroup").Invoke(dialog, new object[] { recorders.Items });
                        var grid = (DataGridView)Field(Field(dialog, "groupItems"), "itemGrid");
                        var row = grid.Rows.Cast<DataGridViewRow>().Single();
                        grid.CurrentCell = row.Cells["IsSelected"];
                        row.Cells["IsSelected"].Value = true;
                        Click(dialog, "btnOk");
                        break;
                }
            };
            using (var container = TrecModuleTests.BuildLikeTheProgram(_folder, typeof(FastTrending_AC800PECTool)))
            {
                var tab = container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/FastTrending");
                var environment = container.Resolve<ICTEnvironment>();
                environment.DeviceRegistry.RegisterDevice(new VirtualController("pec1", recorders) { DataProvider = (IDeviceDataProvider)new DataProvider(speed).GetTransparentProxy() });
                environment.ChangeActiveDevice("pec1");
                using (var form = new Form())
                {
                    var module = (FastTrendingModule)tab.GetModule();
                    form.Controls.Add(module);
                    form.Show();

                    timer.Start();
                    typeof(FastTrendingModule).GetMethod("Configure", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
                    timer.Dispose();

                    Assert.NotNull(recorders.Applied);
                    Assert.Equal(new[] { 7 }, recorders.Applied.RecordedDataPoints.Select(p => p.MonitoredDataPoint.DataPointId));
                    Assert.Equal(new[] { 0 }, recorders.Applied.RecordedDataPoints.Select(p => p.Index));
                }
            }
        }

        // The controller's data, of which the browsers read only the device id and the picked point's descriptor.
        private sealed class DataProvider : RealProxy
        {
            private readonly IDataPointDescriptor _point;
            public DataProvider(IDataPointDescriptor point) : base(typeof(IDeviceDataProvider)) { _point = point; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = call.MethodName == "get_DeviceId" ? "pec1" : call.MethodName == "GetDescriptor" && Equals(call.Args[0], _point.DataPointId) ? (object)_point : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        private sealed class Recorders : FastTrendingManagerBase
        {
            public readonly DataPointGroup Items = new DataPointGroup(1, "Drive");
            public IFastTrendingConfiguration Applied;
            public Recorders() { base.Recorders.Add(new Recorder()); }
            public override IDataPointGroup GetRecordableItems() { return Items; }
            public override void SetConfiguration(IFastTrendingConfiguration configuration, FastTrendingConfigurationStatusHandler callback) { Applied = configuration; }
        }

        private sealed class Recorder : FastTrendingRecorderBase
        {
            public Recorder() : base("pec1", 1)
            {
                Name = "trend 1";
                MaxRecordedDataPoints = 4;
                Configuration = new Settings(this) { SamplingInterval = 10000, RefreshInterval = 100, MaxLogSize = 100 };
            }

            public override bool IsRecording { get { return false; } }
            public override void StartRecorder(string parentFolder) { }
            public override void StopRecorder(bool disposeLogs) { }
            public override LogGroup GetRecordedData() { return null; }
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
