/*
 * Supplies the horizontal geometry for an axis: pixel limits come from the left and right edges of
 * the given bounds, and drag positions are read from X. The axis strip is split into three
 * equal-width zones, whose cursors mark resizing at either end and shifting in the middle.
 * GetTextBounds reserves a label row along the bottom of the axis.
 */
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public class HorizontalAxisInfo : AxisInfo
    {
        public HorizontalAxisInfo(Axis axis): base(axis)
        {
        }

        public override double ToPixelMaximum(Rectangle bounds)
        {
            return bounds.Right;
        }

        public override double ToPixelMinimum(Rectangle bounds)
        {
            return bounds.Left;
        }

        /// <summary>
        /// Zone widths use integer division, so leftover pixels fall between zones: for a width of
        /// 100 each zone is 33 wide, the minimum zone covers offsets 0 to 32, the shift zone 33 to
        /// 65 and the maximum zone 67 to 99, leaving offset 66 in none.
        /// </summary>
        public override Rectangle MimimumRegion
        {
            get
            {
                int width = AxisBounds.Width / 3;
                return new Rectangle(AxisBounds.X, AxisBounds.Y, width, AxisBounds.Height);
            }
        }

        public override Rectangle MaximumRegion
        {
            get
            {
                int width = AxisBounds.Width / 3;
                return new Rectangle(AxisBounds.X + AxisBounds.Width - width, AxisBounds.Y, width, AxisBounds.Height);
            }
        }

        public override Rectangle ShiftRegion
        {
            get
            {
                int width = AxisBounds.Width / 3;
                return new Rectangle(AxisBounds.X + width, AxisBounds.Y, width, AxisBounds.Height);
            }
        }

        public override Cursor MinimumRegionCursor
        {
            get { return System.Windows.Forms.Cursors.VSplit; }
        }

        public override Cursor MaximumRegionCursor
        {
            get { return System.Windows.Forms.Cursors.VSplit; }
        }

        public override Cursor ShiftRegionCursor
        {
            get { return System.Windows.Forms.Cursors.SizeWE; }
        }

        public override int PositionSelector(Point startDrag)
        {
            return startDrag.X;
        }

        /// <summary>
        /// Measures "000" in the axis font only to get a text height; the returned box spans the
        /// full axis width and ends 2 pixels above the axis bottom.
        /// </summary>
        public override Rectangle GetTextBounds(ICanvas canvas)
        {
            using (canvas.With.AndFont(Axis.Font))
            {
                Size size = canvas.MeasureString("000").ToSize();
                var position = new Point(Axis.Bounds.X, Axis.Bounds.Bottom - size.Height - 2);
                var boxSize = new Size(Axis.Bounds.Width, size.Height);

                return new Rectangle(position, boxSize);
            }
        }
    }
}
