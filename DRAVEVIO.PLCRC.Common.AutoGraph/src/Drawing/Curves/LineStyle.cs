/*
 * Draws curves as polylines reduced to pixel resolution and hit-tests against the same reduced
 * points. GetAllDrawPoints splits each fragment into pieces and asks GetDrawPoints for each;
 * StepLineStyle overrides GetDrawPoints. HitTest reuses this pipeline, so clicks match what is
 * drawn. AreaDrawingStategy reuses GetDrawPoints but fills the region between the curve and the y
 * = 0 line.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using System.Collections.Generic;
using System.Linq;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves
{
    public class LineStyle : CurveStyleBase
    {
        public override bool CanDraw(Curve curve)
        {
            return curve.Size > 0;
        }

        public override void Draw(ICanvas canvas, Curve curve, Fragment[] fragments)
        {
            // Clip is the viewport bounds passed through Shrink(-1), reset once all fragments are
            // drawn.
            canvas.IntersectClip(curve.Viewport.Bounds.Shrink(-1));

            foreach (var fragment in fragments)
            {
                DrawLine(canvas, fragment);
            }

            canvas.ResetClip();
        }

        private void DrawLine(ICanvas canvas, Fragment fragment)
        {
            PointF[] points = GetAllDrawPoints(fragment, canvas).ToArray();

            canvas.DrawCurve(points);
        }

        private IEnumerable<PointF> GetAllDrawPoints(Fragment fragment, ILayer canvas)
        {
            // Each piece spans half the data width of one pixel at its x. The fragment's right
            // part from EndIndex is appended so the final point is also emitted. Distinct drops
            // repeated points.
            var upsampledFragments = fragment.Divide(v => 0.5 * canvas.XValuePerPixelAt(v))                                    
                                             .ConcatSingle(fragment.Right(fragment.EndIndex));

            return upsampledFragments.SelectMany(c => GetDrawPoints(canvas, c))
                                     .Distinct();
        }

        protected virtual IEnumerable<PointF> GetDrawPoints(ILayer canvas, Fragment current)
        {
            var start = canvas.TransformF(current.GetFirst());

            // With two or fewer points only the first is emitted and the polyline joins it to the
            // next piece. Otherwise the extent values follow at the same x, turning dense data
            // into a vertical stroke.
            if (current.Count <= 2)
                return new[] { start };
            
            double yMin, yMax;
            current.CalculateExtendValues(out yMin, out yMax);
            float min = canvas.ValueYToPixelF(yMin);
            float max = canvas.ValueYToPixelF(yMax);
            float x = start.X;

            return new PointF[] { start, new PointF(x, min), new PointF(x, max) };
        }

        public override bool HitTest(ILayer layer, Curve curve, Point point)
        {
            var dataPoint = layer.Transform(point);
            // Curve size is the hit distance in pixels. The search window is Size pixels left of
            // the mouse and Size + 1 right, in data units. E.g. Size 3 with 0.5 units per pixel at
            // x 100 searches 98.5 to 102.
            double margin = curve.Size;
            double xMargin = layer.XValuePerPixelAt(dataPoint.X);
            double xMouseMargin = xMargin * margin;

            var points = curve.Points.GetFragments(dataPoint.X - xMouseMargin, dataPoint.X + xMouseMargin + xMargin)
                                     .SelectMany(f => GetAllDrawPoints(f, layer))
                                     .Distinct();

            if (!points.Any())
                return false;

            double xpoint = point.X;
            double ypoint = point.Y;

            PointF p1 = points.First();
            foreach (var current in points.Skip(1))
            {
                var p = p1;
                p1 = current;

                if (MathEx.Distance(point, p) < margin)
                    return true;

                if (HitTestInterpolate(xpoint, ypoint, p, p1, margin))
                    return true;
            }

            return MathEx.Distance(point, p1) < margin;
        }

        /// <summary>
        /// yEq and xEq are the vertical and horizontal offsets of (x, y) from the line through left
        /// and right. Either under margin hits if the point is also inside their box widened by
        /// margin. E.g. (0,0), (10,10), point (5,6), margin 2: yEq is 1, a hit. For a vertical pair
        /// yEq is infinite or NaN and fails, leaving xEq to decide.
        /// </summary>
        private static bool HitTestInterpolate(double x, double y, PointF left, PointF right, double margin)
        {
            var x1 = left.X;
            var x2 = right.X;
            var y1 = left.Y;
            var y2 = right.Y;

            var yEq = y - y1 - (y2 - y1) * (x - x1) / (x2 - x1);
            var xEq = x - x1 - (x2 - x1) * (y - y1) / (y2 - y1);

            if ((Math.Abs(xEq) < margin || Math.Abs(yEq) < margin) && IsBeetween(x, x1, x2, margin))
            {
                return IsBeetween(y, y1, y2, margin);
            }

            return false;
        }
    }

    class AreaDrawingStategy : LineStyle
    {
        public override void Draw(ICanvas canvas, Curve curve, Fragment[] fragments)
        {
            float y0 = canvas.TransformF(new DataPoint(0.0, 0.0)).Y;
            Func<double, double> xValuePerPixel = v => canvas.XValuePerPixelAt(v) * curve.Size;

            foreach (var fragment in fragments)
            {
                var data = fragment.Divide(xValuePerPixel)
                                   .ConcatSingle(fragment.Right(fragment.EndIndex))
                                   .SelectMany(f => GetDrawPoints(canvas, f))
                                   .Distinct()
                                   .ToList();

                var p0 = data.First();
                var pn = data.Last();

                data.Add(new PointF(pn.X, y0));
                data.Add(new PointF(p0.X, y0));

                canvas.FillPolygon(data.ToArray());
            }
        }

        public override bool HitTest(ILayer canvas, Curve curve, Point point)
        {
            // not support hittest
            return false;
        }
    }
}
