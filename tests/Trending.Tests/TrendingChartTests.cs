using System;
using System.Drawing;
using System.IO;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.Rendering;
using RENLEZA.Win.UI.Modules.Trending.UI;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes;
using RENLEZA.Win.UI.Plugins.Editors;
using Xunit;

namespace Trending.Tests
{
    // A trend chart fed a log group: the chart areas, their scale modes, the curves and the PNG export.
    public class TrendingChartTests
    {
        private readonly DateTime _t0 = new DateTime(2026, 1, 2, 3, 4, 5);

        private LogGroupInfo CreateLogs(params double[] minValues)
        {
            var group = new LogGroup(1, "trend");
            for (int i = 0; i < minValues.Length; i++)
            {
                var descriptor = new DataPointDescriptor(100 + i) { DataType = CTDataType.Double, Name = "signal" + i, MinValue = minValues[i] };
                var log = new DataPointLog(new DataPoint(descriptor), i, false);
                log.AddItem(new DataPointValueItem(5.0, _t0));
                log.AddItem(new DataPointValueItem(9.0, _t0.AddMilliseconds(500)));
                log.AddItem(new DataPointValueItem(6.0, _t0.AddMilliseconds(1000)));
                group.Add(log);
            }
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "pec", DeviceId = "7" });
            info.Refresh();
            return info;
        }

        private TrendingChart Show(LogGroupInfo info, ChartMode mode, TrendingChart chart = null)
        {
            chart = chart ?? new TrendingChart((IEditorProvider)null);
            chart.Size = new Size(600, 400);
            var configuration = TrendConfiguration.CreateConfiguration(info.DeviceInfo, 0, null, info);
            configuration.ChartMode = mode;
            chart.Configuration.TrendingConfiguration = configuration;
            chart.SetTimeRange(_t0, 2000, false);
            chart.SetLogs(info);
            return chart;
        }

        [Fact]
        public void MergedChartDrawsEveryLogAsACurveAndExportsIt()
        {
            var chart = Show(CreateLogs(double.NaN, double.NaN), ChartMode.Merged);

            var area = chart.ChartWrapper.ChartAreas.Single();
            Assert.Equal("Automatic", area.Name);
            Assert.Equal(new[] { 3, 3 }, area.Series.Select(s => s.VisibleCount));

            var settings = new ChartExportSettings { DrawGrid = true, DrawLegend = true, LabelsStyle = LabelStyle.PointLast };
            using (var image = Export(chart, settings))
            {
                Assert.Equal(settings.OutputImageSize, image.Size);
                var first = Color.Green.ToArgb();
                Assert.Contains(Enumerable.Range(0, image.Width).SelectMany(x => Enumerable.Range(0, image.Height).Select(y => image.GetPixel(x, y).ToArgb())), argb => argb == first);
            }
        }

        [Fact]
        public void TriggerChartDrawsTheTriggerTimeAsAVerticalLine()
        {
            var chart = new TriggerMarkTrendingChart(null);
            chart.Settings.Timestamp = _t0.AddMilliseconds(500);
            chart.Settings.IsVisible = true;
            chart.ReferenceDate = _t0.AddMilliseconds(500);
            Show(CreateLogs(double.NaN), ChartMode.Merged, chart);

            using (var image = Export(chart, new ChartExportSettings { LabelsStyle = LabelStyle.Unknown }))
            {
                var mark = chart.Settings.Color.ToArgb();
                var longestColumn = Enumerable.Range(0, image.Width).Max(x => Enumerable.Range(0, image.Height).Count(y => image.GetPixel(x, y).ToArgb() == mark));
                Assert.True(longestColumn > image.Height / 2, "trigger line height " + longestColumn);
            }
        }

        // A differential chart made with the public constructor measures its time axis from the reference date given.
        [Fact]
        public void DifferentialChartTakesAReferenceDate()
        {
            var chart = new DifferentialTrendingChart((IEditorProvider)null);
            chart.ReferenceDate = _t0;

            Assert.IsType<NAutoGraphDifferentialXAxis>(chart.ChartWrapper.XAxis);
        }

        private static Bitmap Export(TrendingChart chart, IChartExportSettings settings)
        {
            using (var png = new MemoryStream())
            {
                chart.ChartWrapper.ExportToPng(settings, png);
                png.Position = 0;
                return new Bitmap(new MemoryStream(png.ToArray()));
            }
        }

        [Fact]
        public void LogarithmicGroupFallsBackToAutomaticWhenASignalCanBeZero()
        {
            var info = CreateLogs(1.0, 0.0);
            for (int i = 0; i < 2; i++)
            {
                var group = info.VirtualGroups.GetByGroupIndex(i);
                group.Configuration.Scale = ScaleMode.Logarithmic;
                group.AddEntry(info.LogEntries[i]);
            }

            var chart = Show(info, ChartMode.Groups);

            var areas = chart.ChartWrapper.ChartAreas.Take(2).ToList();
            Assert.Equal(new[] { "Logarythmic", "Automatic" }, areas.Select(a => a.Name));
            Assert.All(areas, a => Assert.Equal(3, a.Series.Single().VisibleCount));
        }

        [Fact]
        public void RangeListenerKeepsHearingTheChartAfterItsConfigurationIsReplaced()
        {
            var info = CreateLogs(double.NaN);
            var chart = new ChartConfiguration();
            int changes = 0;
            chart.VisibleRangeChanged += (sender, e) => changes++;

            chart.TrendingConfiguration = TrendConfiguration.CreateConfiguration(info.DeviceInfo, 0, null, info);
            chart.SetTimeRange(_t0, 2000);

            Assert.Equal(1, changes);
        }

        [Fact]
        public void BooleanGroupDrawsALogWithAMissingValue()
        {
            var info = CreateLogs(double.NaN);
            ((DataPointLog)info.Data[0]).AddItem(new DataPointValueItem(double.NaN, _t0.AddMilliseconds(1500)));
            info.Refresh();
            var group = info.VirtualGroups.GetByGroupIndex(0);
            group.Configuration.Scale = ScaleMode.Boolean;
            group.AddEntry(info.LogEntries[0]);

            var chart = Show(info, ChartMode.Groups);

            var area = chart.ChartWrapper.ChartAreas.First();
            Assert.Equal("Stacked Y-Axis", area.Name);
            Assert.Equal(4, area.Series.Single().VisibleCount);
        }
    }
}
