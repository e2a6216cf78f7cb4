using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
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

        internal static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // Clicks (after the current event) the named control or menu item of the dialog.
        internal static void Click(Form dialog, string name)
        {
            var item = Field(dialog, name);
            dialog.BeginInvoke(new Action(() => { if (item is ToolStripItem) ((ToolStripItem)item).PerformClick(); else ((Control)item).GetType().GetMethod("PerformClick").Invoke(item, null); }));
        }

        [Fact]
        public void PointPickedInTheBrowserIsSentToTheRecorder()
        {
            var recorders = new FastTrendingTests.Recorders();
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
            var controller = new VirtualController("pec1", recorders) { DataProvider = (IDeviceDataProvider)new DataProvider(id => id == speed.DataPointId ? speed : null).GetTransparentProxy() };
            FastTrendingTests.ShowTab(_folder, controller, (module, tools) =>
            {
                timer.Start();
                typeof(FastTrendingModule).GetMethod("Configure", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
                timer.Dispose();

                Assert.NotNull(recorders.Applied);
                Assert.Equal(new[] { 7 }, recorders.Applied.RecordedDataPoints.Select(p => p.MonitoredDataPoint.DataPointId));
                Assert.Equal(new[] { 0 }, recorders.Applied.RecordedDataPoints.Select(p => p.Index));
            });
        }

        // Advanced settings of the recorder: a sampling interval the configuration can't hold leaves OK disabled.
        [Fact]
        public void SamplingIntervalBeyondWhatTheConfigurationHoldsIsRefused()
        {
            var recorder = new FastTrendingTests.Recorder { MaxBufferSize = 1000, MinSamplingInterval = 1000 };
            var model = new FtAdvancedConfiguration(recorder, recorder.GetCurrentConfigurationClone());
            using (var dialog = new FTConfigurationDialog(recorder, model))
            {
                dialog.Show();
                ((Control)Field(dialog, "txtSamplingInterval")).Text = "3000000000";
                ((Control)Field(dialog, "txtRefreshInterval")).Text = "1000";
                ((Button)Field(dialog, "btnOk")).PerformClick();

                Assert.Equal(10000, model.SamplingInterval);
            }
        }
    }
}
