using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;
using Xunit;

namespace Charts.Tests
{
    public class ChartTests
    {
        private static readonly DateTime T0 = new DateTime(2026, 12, 18, 8, 0, 0);

        private class Chart
        {
            public readonly NAutoGraph Control = new NAutoGraph { Dock = DockStyle.None, Size = new Size(800, 400) };
            public readonly Graph Graph = new Graph();
            public readonly DateTimeAxis X = new DateTimeAxis();
            public readonly YAxis Y = new YAxis();

            public Chart()
            {
                Graph.XAxis = X;
                Graph.YAxes.Add(Y);
                Control.Graphs.Add(Graph);
                var times = Enumerable.Range(0, 240).Select(i => T0.AddMinutes(i)).ToArray();
                Y.Curves.Add(new Curve("Sine", times, times.Select((t, i) => 50 * Math.Sin(i / 20.0)).ToArray(), CurveStyles.Line) { ForeColor = Color.Red, Size = 2 });
                Y.Curves.Add(new Curve("Ramp", times, times.Select((t, i) => i / 3.0 - 30).ToArray(), CurveStyles.Line) { ForeColor = Color.Blue, Size = 2 });
                Graph.Cursors.Add(new SingleCursor { ForeColor = Color.Green, DatePosition = T0.AddMinutes(100) });
                Control.GraphContainer.AutoRange(true);
            }

            public Bitmap Draw()
            {
                var bitmap = new Bitmap(800, 400);
                Control.DrawToBitmap(bitmap, new Rectangle(0, 0, 800, 400));
                return bitmap;
            }
        }

        private static List<Tick> ComputeMajorTicks(ITicksComputation computation, int axisLength)
        {
            using (var bitmap = new Bitmap(10, 10))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                var canvas = new Canvas(graphics);
                using (canvas.With.AndFont(SystemFonts.DefaultFont))
                {
                    computation.AxisLength = axisLength;
                    return computation.ComputeTicks(canvas).MajorTicks().ToList();
                }
            }
        }

        private static IEnumerable<GestureInfo> Drag(MouseButtons button, Point from, Point to)
        {
            return new[]
            {
                new GestureInfo(GestureAction.MouseDown, from, button),
                new GestureInfo(GestureAction.MouseMove, to, button),
                new GestureInfo(GestureAction.MouseUp, to, button)
            };
        }

        [Fact]
        public void LinearTicksAreRoundStepsCoveringTheRange()
        {
            var axis = new YAxis();
            axis.SetRange(-3, 97);

            var ticks = ComputeMajorTicks(new NumberTickComputation(axis), 400).Where(t => t.Position >= -3 && t.Position <= 97).ToList();

            Assert.Equal(new[] { 0.0, 20, 40, 60, 80 }, ticks.Select(t => t.Position));
            Assert.Equal("40", ticks[2].Label);
        }

        [Fact]
        public void DateTimeTicksFallOnWholeSteps()
        {
            var chart = new Chart();
            chart.X.SetRange(T0.AddMinutes(7), T0.AddMinutes(247));

            var ticks = ComputeMajorTicks(new DateTimeTickComputation(chart.X), 800)
                .Select(t => DateTimeTransformation.ToDateTime(t.Position))
                .Where(t => t >= chart.X.Minimum && t <= chart.X.Maximum).ToList();

            var step = ticks[1] - ticks[0];
            Assert.Contains((int)step.TotalSeconds, Factors.TimeFactors);
            Assert.True(ticks.Count >= 3);
            Assert.All(ticks, t => Assert.Equal(0, (t - t.Date).Ticks % step.Ticks));
            Assert.True(ticks[0] - step < chart.X.Minimum);
        }

        [Fact]
        public void DateTransformationRoundTrips()
        {
            var stamp = new DateTime(2026, 12, 18, 9, 30, 15, 250);

            var value = DateTimeTransformation.FromDateTime(stamp);

            Assert.Equal(stamp, DateTimeTransformation.ToDateTime(value));
            Assert.Equal(value, new DataPoint(stamp, 1).XValue);
            Assert.Equal(TimeSpan.FromMinutes(90), DateTimeTransformation.ToTimeSpan(value - DateTimeTransformation.FromDateTime(stamp.AddMinutes(-90))));
        }

        [Fact]
        public void ZoomNarrowsTheAxesToTheDraggedRectangle()
        {
            var chart = new Chart();
            chart.Draw();
            DateTime xMin = chart.X.Minimum, xMax = chart.X.Maximum;
            double yMin = chart.Y.Minimum, yMax = chart.Y.Maximum;
            var viewport = chart.Graph.Viewport.Bounds;

            new GraphZoomAction(chart.Graph).Act(Drag(MouseButtons.Left,
                new Point(viewport.Left + viewport.Width / 4, viewport.Top + viewport.Height / 4),
                new Point(viewport.Left + viewport.Width / 2, viewport.Top + viewport.Height / 2)));

            Assert.InRange((chart.X.Maximum - chart.X.Minimum).TotalMinutes, 0.2 * (xMax - xMin).TotalMinutes, 0.3 * (xMax - xMin).TotalMinutes);
            Assert.True(chart.X.Minimum > xMin && chart.X.Maximum < xMax);
            Assert.True(chart.Y.Minimum > yMin && chart.Y.Maximum < yMax);
        }

        [Fact]
        public void PanShiftsTheRangesWithThePointer()
        {
            var chart = new Chart();
            chart.Draw();
            var span = chart.X.Maximum - chart.X.Minimum;
            var xMin = chart.X.Minimum;
            var viewport = chart.Graph.Viewport.Bounds;

            new GraphPanAction(chart.Graph).Act(Drag(MouseButtons.Right,
                new Point(viewport.Left + viewport.Width / 2, viewport.Top + 10),
                new Point(viewport.Left + viewport.Width / 4, viewport.Top + 10)));

            Assert.Equal(span.TotalMinutes, (chart.X.Maximum - chart.X.Minimum).TotalMinutes, 0);
            Assert.InRange((chart.X.Minimum - xMin).TotalMinutes, span.TotalMinutes / 4 - 1, span.TotalMinutes / 4 + 1);
        }

        [Fact]
        public void ChartDrawsItsCurvesIntoABitmap()
        {
            var chart = new Chart();

            using (var bitmap = chart.Draw())
            {
                var colors = new HashSet<int>();
                for (int x = 0; x < bitmap.Width; x += 1)
                    for (int y = 0; y < bitmap.Height; y += 1)
                        colors.Add(bitmap.GetPixel(x, y).ToArgb());

                Assert.Contains(Color.Red.ToArgb(), colors);
                Assert.Contains(Color.Blue.ToArgb(), colors);
                Assert.Contains(Color.Green.ToArgb(), colors);
            }
        }

        [Fact]
        public void LogarithmicAxisOfValuesOnOnePowerOfTenSpansADecade()
        {
            var control = new NAutoGraph { Dock = DockStyle.None, Size = new Size(800, 400) };
            var graph = new Graph { XAxis = new DateTimeAxis() };
            var axis = new YLogarithmAxis();
            graph.YAxes.Add(axis);
            control.Graphs.Add(graph);
            var times = Enumerable.Range(0, 60).Select(i => T0.AddMinutes(i)).ToArray();
            axis.Curves.Add(new Curve("Level", times, times.Select(t => 10.0).ToArray(), CurveStyles.Line));

            control.GraphContainer.AutoRange(true);

            Assert.Equal(10, axis.Minimum, 6);
            Assert.Equal(100, axis.Maximum, 6);
        }

        [Fact]
        public void ExponentTickLabelsTellNeighbouringTicksApart()
        {
            var axis = new YAxis();
            axis.SetRange(1000000, 1010000);

            var labels = ComputeMajorTicks(new NumberTickComputation(axis), 400)
                .Where(t => t.Position >= 1000000 && t.Position <= 1010000).Select(t => t.Label).ToList();

            Assert.True(labels.Count >= 3);
            Assert.Equal(labels.Count, labels.Distinct().Count());
        }

        [Fact]
        public void InnerDrawingContextLeavesTheOuterPenUsable()
        {
            using (var bitmap = new Bitmap(20, 20))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    var canvas = new Canvas(graphics);
                    using (canvas.With.Pen(Color.Red))
                    {
                        using (canvas.With.AndFont(SystemFonts.DefaultFont))
                        {
                        }
                        canvas.DrawLine(0, 10, 19, 10);
                    }
                }

                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(10, 10).ToArgb());
            }
        }
    }
}
