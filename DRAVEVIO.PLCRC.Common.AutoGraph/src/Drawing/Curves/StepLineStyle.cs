/*
 * Line style that holds each value flat until the next point, both when drawing and when reading
 * values between points.
 */
using System.Collections.Generic;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using System.Linq;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves
{
    public class StepLineStyle : LineStyle
    {
        protected override IEnumerable<PointF> GetDrawPoints(ILayer canvas, Fragment current)
        {
            var start = canvas.TransformF(current.GetFirst());

            // Pieces with two or fewer points end at the last point's X but keep the first point's
            // Y, giving the flat run.
            if (current.Count <= 2)
            {
                var end = canvas.TransformF(current.GetLast());
                return new[] { start, new PointF(end.X, start.Y) };
            }

            return base.GetDrawPoints(canvas, current);
        }

        protected override DataPoint ValueAtIndex(Curve curve, double interpolatedIndex)
        {
            int index = (int)interpolatedIndex;

            var start = curve.Points[index];

            if (interpolatedIndex == index)
                return start;

            // Only X is interpolated; index 3.5 between (20,5) and (30,8) gives (25,5).
            var interpolatedX = start.X + (interpolatedIndex - index) * (curve.Points[index + 1].X - start.X);
            
            return new DataPoint(interpolatedX, start.Y);
        }
    }
}
