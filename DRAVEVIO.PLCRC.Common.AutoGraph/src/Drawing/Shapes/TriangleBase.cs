/*
 * Triangle markers built from the three points GetPeaks returns, recomputed from Position and Size
 * on each call; the same points serve for outline, fill and hit testing.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes
{
    public abstract class TriangleBase : Shape
    {
        protected abstract Point[] GetPeaks();

        public override void DrawOutline(ICanvas canvas)
        {
            canvas.DrawPolygon(GetPeaks());
        }

        public override void DrawInside(ICanvas canvas)
        {
            canvas.FillPolygon(GetPeaks());
        }

        public override bool IsOver(Point point)
        {
            Point[] peaks = GetPeaks();
            Point a = peaks[0];
            Point b = peaks[1];
            Point c = peaks[2];

            return SameSide(point, a, b, c) && SameSide(point, b, a, c) && SameSide(point, c, a, b);
        }

        /// <summary>
        /// True when p1 and p2 lie on the same side of the line through a and b, judged by the
        /// signs of two cross products; a zero product counts, so points on an edge hit.
        /// </summary>
        private static bool SameSide(Point p1, Point p2, Point a, Point b)
        {
            double cpLines1 = (b.X - a.X) * (p1.Y - a.Y) - (b.Y - a.Y) * (p1.X - a.X);
            double cpLines2 = (b.X - a.X) * (p2.Y - a.Y) - (b.Y - a.Y) * (p2.X - a.X);

            return cpLines1 * cpLines2 >= 0;
        }
    }
}
