/*
 * Pixel-space geometry helpers: the straight-line distance between two points, the perpendicular
 * distance from a point to a line, and the curve data point whose pixel position lies nearest a
 * given point.
 */
using System;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels
{
    public static class DistanceCalculator
    {
        public static double GetDistanceBetweenPoints(Point point, Point end)
        {
            // From (0,0) to (3,4): 9 + 16 = 25, whose root is 5.
            var dx = Math.Pow(point.X - end.X, 2);
            var dy = Math.Pow(point.Y - end.Y, 2);
            return Math.Sqrt(dx + dy);
        }

        public static double GetDistancePointAndLine(Point point, Point lineStart, Point lineEnd)
        {
            // Cross product of the line direction and the point offset, divided by the line
            // length; line (0,0)-(10,0) and point (5,3) give abs(10*-3 - (-5)*0) / 10 = 3. The
            // line is treated as infinite, and equal start and end points give 0/0, which is NaN.
            return Math.Abs((lineEnd.X - lineStart.X) * (lineStart.Y - point.Y) - (lineStart.X - point.X) * (lineEnd.Y - lineStart.Y)) / Math.Sqrt(Math.Pow(lineEnd.X - lineStart.X, 2) + Math.Pow(lineEnd.Y - lineStart.Y, 2));
        }

        public static DataPoint GetClosestDatapoint(Point point, Curve curve)
        {
            var closest = default(DataPoint);
            double minDist = double.MaxValue;
            foreach (var dataPoint in curve.Points)
            {
                // Each data value is projected to pixels with the curve's own axis transformations
                // before the distance is compared.
                var curvePoint = new Point(curve.XTransformation.ValueToPixel(dataPoint.XValue), curve.YTransformation.ValueToPixel(dataPoint.YValue));
                var dist = GetDistanceBetweenPoints(point, curvePoint);
                // Strict less-than keeps the first of equally near points, and an empty curve
                // returns default(DataPoint).
                if (dist < minDist)
                {
                    minDist = dist;
                    closest = dataPoint;
                }
            }
            return closest;
        }
    }
}
