/*
 * Places ticks and labels for a horizontal axis: each tick is a vertical line running down from
 * the top of the tic bounds at the pixel of its position, and each label point sits just below
 * that line. Ticks whose pixel falls outside the axis's left and right edges are not drawn.
 */
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public class XAxisTics : AxisTics
    {
        public XAxisTics(XAxis axis)
            : base(axis)
        {
            m_tickLabelFormat.LineAlignment = StringAlignment.Near;
        }

        protected override int AxisLength
        {
            get { return Bounds.Width; }
        }

        internal override PointF PlaceLabel(Tick tick, SizeF labelSize)
        {
            int pixel = m_axis.GetScale(Bounds).ValueToPixel(tick.Position);
            int adjustment = 0;
            int halfTickSize = System.Convert.ToInt32(labelSize.Width/2.0);

            // Only the last label is shifted left, and only when its half-width would pass the
            // right edge; for example, width 40, pixel 490 and right edge 500 give an adjustment
            // of 40 - (10 + 20) = 10, moving the label point to 480.
            if (tick.Element == TickElement.Last)
            {
                if((pixel + halfTickSize) > m_axis.Bounds.Right)
                {
                    adjustment = System.Convert.ToInt32(labelSize.Width - ((m_axis.Bounds.Right - pixel) + (labelSize.Width / 2)));
                }
            }

            return new PointF(pixel - adjustment, Bounds.Top + TickLineLength);
        }

        internal override Point[] PlaceTick(Tick tick)
        {
            int pixel = m_axis.GetScale(Bounds).ValueToPixel(tick.Position);
            return new[] {new Point(pixel, Bounds.Top), new Point(pixel, Bounds.Top + TickLineLength)};
        }

        internal override bool CanDrawTick(Tick tick)
        {
            double pixel = m_axis.GetScale(m_axis.Bounds).ValueToPixel(tick.Position);
            if (pixel < m_axis.Bounds.Left || pixel > m_axis.Bounds.Right)
                return false;

            return true;
        }
    }
}
