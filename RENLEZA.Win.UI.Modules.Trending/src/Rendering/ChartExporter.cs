/*
 * Exports a trending chart to an image file. The constructor checks its arguments and captures the
 * chart's selection and visible signals in a private descriptor. Those values are computed once
 * there, so later cursor moves do not change what an export reports. ExportChart renders the chart
 * into an in-memory PNG using the settings. It then hands that stream and the descriptor to
 * ChartImageGenerator and saves the composed image to the resolved path.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DRAVEVIO.CT.Common.ChartExport;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering
{
    public class ChartExporter
    {
        private readonly TrendingChart _chart;
        private readonly IChartImageDescriptor _data;
        private readonly IChartExportSettings _chartExportSettings;

        public ChartExporter(TrendingChart chart, IChartExportSettings chartExportSettings)
        {
            if (chart == null)
                throw new ArgumentNullException("chart");

            if (chartExportSettings == null)
                throw new ArgumentNullException("chartExportSettings");

            _chart = chart;
            _chartExportSettings = chartExportSettings;
            _data = new ChartImageDescriptor(chart, _chartExportSettings);
        }

        /// <summary>
        /// The file name is replaced by the result of FileUtil.GetAbsolutePath before saving. The
        /// white-background flag is only passed through to the image generator.
        /// </summary>
        public void ExportChart(string fileName, bool makeWhiteBackground = false)
        {
            fileName = FileUtil.GetAbsolutePath(fileName);

            using (var stream = new MemoryStream())
            {
                // The rendered PNG stays in memory, and the stream is disposed only after the
                // generated image has been saved and disposed.
                _chart.ChartWrapper.ExportToPng(_chartExportSettings, stream);

                var generator = new ChartImageGenerator();

                using (var chartImage = generator.CreateChartExportImage(stream, _data, makeWhiteBackground))
                {
                    chartImage.Save(fileName);
                }
            }
        }

        /// <summary>
        /// Fixed description of the exported selection: a start timestamp, an optional end
        /// timestamp, and the visible signals' values at those ends.
        /// </summary>
        private class ChartImageDescriptor : IChartImageDescriptor
        {
            public List<ChartExportSignalData> Signals { get; private set; }
            public DateTime SelectionStartTimestamp { get; private set; }

            public bool HasSelectionEnd
            {
                get { return SelectionEndTimestamp != null; }
            }

            public DateTime? SelectionEndTimestamp { get; private set; }

            /// <summary>
            /// Example: a start of 10:00:00 and an end of 10:00:05 give 5 seconds. A null end gives
            /// TimeSpan.Zero.
            /// </summary>
            public TimeSpan Range
            {
                get
                {
                    return (SelectionEndTimestamp == null)
                        ? TimeSpan.Zero
                        : SelectionEndTimestamp.Value - SelectionStartTimestamp;
                }
            }

            public DateTime Date
            {
                get { return SelectionStartTimestamp; }
            }

            public bool DrawBlackAndWhite
            {
                get { return _settings.DrawBlackAndWhite; }
            }

            private readonly IChartExportSettings _settings;

            public ChartImageDescriptor(TrendingChart chart, IChartExportSettings settings)
            {
                _settings = settings;

                var cursorRange = CreateSelectionRange(chart);

                SelectionStartTimestamp = cursorRange.Start;
                // A range whose start equals its end, such as the one a single cursor produces,
                // counts as a single point and stores no end.
                SelectionEndTimestamp = cursorRange.Start != cursorRange.End ? cursorRange.End : (DateTime?) null;

                Signals = CreateSignals(chart, cursorRange);
            }

            private static List<ChartExportSignalData> CreateSignals(
                TrendingChart chart,
                IRange<DateTime> cursorRange
            )
            {
                // Only series that are visible and sit in a visible area are listed, in area order
                // and then series order. Each value is the closest logged match at the selection
                // start or end. When the log has no match, the current time is used instead.
                return chart.AreaControllers
                    .Where(area => area.Area.IsVisible)
                    .SelectMany(area => area.SeriesControllers)
                    .Where(series => series.ControlledSeries.IsVisible)
                    .Select(series => series.Entry)
                    .Select(
                        entry =>
                            new ChartExportSignalData()
                            {
                                SignalName =
                                    chart.Configuration.TrendingConfiguration.GetOrCreateSignalConfiguration(
                                        entry, false).DisplayedName,
                                SelectionStartValue =
                                    chart.Logs[entry.Index].GetClosestMatch(cursorRange.Start) != null
                                        ? chart.Logs[entry.Index].GetClosestMatch(cursorRange.Start).Value
                                        : DateTime.Now,
                                SelectionEndValue =
                                    chart.Logs[entry.Index].GetClosestMatch(cursorRange.End) != null
                                        ? chart.Logs[entry.Index].GetClosestMatch(cursorRange.End).Value
                                        : DateTime.Now
                            })
                    .ToList();
            }

            /// <summary>
            /// With the cursor hidden, the whole axis range is exported. Otherwise only the
            /// cursor's selected range is exported.
            /// </summary>
            private static IRange<DateTime> CreateSelectionRange(TrendingChart chart)
            {
                if (!chart.ChartWrapper.XAxis.Cursor.IsVisible)
                    return chart.ChartWrapper.XAxis.Range;

                return chart.ChartWrapper.XAxis.Cursor.SelectedRange;
            }
        }
    }
}
