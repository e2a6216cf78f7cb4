using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DRAVEVIO.CT.Common.ChartExport;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.Rendering;
using RENLEZA.Win.UI.Plugins.Editors;
using Xunit;

namespace Charts.Tests
{
    // The trend chart (081) on the chart library (041): split mode, markers, the measured range and the table
    // the PNG export writes under the chart picture (its picture is drawn by 003 in WPF, which Mono lacks).
    public class TrendChartTests
    {
        private readonly DateTime _t0 = new DateTime(2026, 1, 2, 3, 4, 5);

        private TrendingChart Show(ChartMode mode)
        {
            var group = new LogGroup(1, "trend");
            for (int i = 0; i < 2; i++)
            {
                var log = new DataPointLog(new DataPoint(new DataPointDescriptor(100 + i) { DataType = CTDataType.Double, Name = "signal" + i }), i, false);
                for (int sample = 0; sample < 3; sample++)
                    log.AddItem(new DataPointValueItem(10 * i + sample, _t0.AddMilliseconds(500 * sample)));
                group.Add(log);
            }
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "pec", DeviceId = "7" });
            info.Refresh();
            var chart = new TrendingChart((IEditorProvider)null) { Size = new Size(600, 400) };
            var configuration = TrendConfiguration.CreateConfiguration(info.DeviceInfo, 0, null, info);
            configuration.ChartMode = mode;
            configuration.GetOrCreateSignalConfiguration(info.LogEntries[1], true).DisplayedName = "Speed";
            chart.Configuration.TrendingConfiguration = configuration;
            chart.SetTimeRange(_t0, 2000, false);
            chart.SetLogs(info);
            return chart;
        }

        [Fact]
        public void SplitModeGivesEachSignalItsOwnArea()
        {
            var chart = Show(ChartMode.Splitted);

            var areas = chart.ChartWrapper.ChartAreas.ToList();
            Assert.Equal(2, areas.Count);
            Assert.All(areas, a => Assert.Equal(3, a.Series.Single().VisibleCount));
        }

        [Fact]
        public void MarkersFollowTheSwitch()
        {
            var chart = Show(ChartMode.Merged);
            var series = chart.ChartWrapper.ChartAreas.Single().Series.ToList();

            chart.ShowMarkers = true;
            Assert.All(series, s => Assert.True(s.Descriptor.ShowMarkers));
            chart.ShowMarkers = false;
            Assert.All(series, s => Assert.False(s.Descriptor.ShowMarkers));
        }

        [Fact]
        public void ExportTableHoldsEachSignalsValuesAtTheMeasuredRange()
        {
            var chart = Show(ChartMode.Merged);
            var cursor = chart.ChartWrapper.XAxis.Cursor;
            cursor.IsSelectingEnabled = true;
            cursor.IsVisible = true;
            cursor.SelectedRange.Update(_t0.AddMilliseconds(500), _t0.AddMilliseconds(1000));

            var exporter = new ChartExporter(chart, new ChartExportSettings());
            var table = (IChartImageDescriptor)typeof(ChartExporter).GetField("_data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(exporter);

            Assert.True(table.HasSelectionEnd);
            Assert.Equal(TimeSpan.FromMilliseconds(500), table.Range);
            Assert.Equal(new[] { "signal0", "Speed" }, table.Signals.Select(s => s.SignalName));
            Assert.Equal(new[] { 1.0, 11.0 }, table.Signals.Select(s => Convert.ToDouble(s.SelectionStartValue)));
            Assert.Equal(new[] { 2.0, 12.0 }, table.Signals.Select(s => Convert.ToDouble(s.SelectionEndValue)));
        }
    }
}
