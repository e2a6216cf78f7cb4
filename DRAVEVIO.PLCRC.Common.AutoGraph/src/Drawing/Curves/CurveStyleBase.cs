/*
 * Base for curve styles. Draw without fragments fetches them from the curve. ValueAt maps a
 * position to fractional point indexes and turns each into a DataPoint via ValueAtIndex, which
 * subclasses override to change interpolation.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using System.Drawing;
using System.Collections.Generic;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves
{
    public abstract class CurveStyleBase : ICurveStyle
    {
        public abstract void Draw(ICanvas canvas, Curve curve, Fragment[] fragments);

        public abstract bool HitTest(ILayer layer, Curve curve, Point point);

        public abstract bool CanDraw(Curve curve);

        public void Draw(ICanvas canvas, Curve curve)
        {
            Draw(canvas, curve, curve.GetFragments());
        }

        public IEnumerable<DataPoint> ValueAt(Curve curve, double position)
        {
            var indexes = curve.Points.IndexAt(position);

            if (!indexes.Any())
                return Enumerable.Empty<DataPoint>();

            return indexes.Select(x => ValueAtIndex(curve, x));
        }

        /// <summary>
        /// Inclusive range test that accepts the bounds in either order and widens both ends by
        /// margin; e.g. value 5, low 10, high 4, margin 1 checks 3..11 and returns true.
        /// </summary>
        protected static bool IsBeetween(double value, double low, double high, double margin)
        {
            if (high < low)
            {
                var temp = low;
                low = high;
                high = temp;
            }

            return (value >= low - margin) && (value <= high + margin);
        }

        /// <summary>
        /// Linear interpolation between point index and index + 1; a fractional index needs index +
        /// 1 to exist. E.g. 2.25 between (10,100) and (14,200) gives (11,125).
        /// </summary>
        protected virtual DataPoint ValueAtIndex(Curve curve, double interpolatedIndex)
        {
            int index = (int)interpolatedIndex;

            var start = curve.Points[index];

            if (interpolatedIndex == index)
                return start;

            var interpolatedX = start.X + (interpolatedIndex - index) * (curve.Points[index + 1].X - start.X);
            var interpolatedY = start.Y + (interpolatedIndex - index) * (curve.Points[index + 1].Y - start.Y);

            return new DataPoint(interpolatedX, interpolatedY);
        }
    }
}
