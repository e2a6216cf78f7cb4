/*
 * Lays out a vertical axis where values grow upward, with the pixel maximum at the top edge and
 * the pixel minimum at the bottom. The bounds are cut into three stacked bands: maximum resize at
 * the top, shift in the middle and minimum resize at the bottom. The binary variant uses two
 * halves, maximum on top and shift below, and has no minimum region.
 */
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public class VerticalAxisInfo  : AxisInfo
    {
        public VerticalAxisInfo(Axis axis) : base(axis){}
        
        public override double ToPixelMaximum(Rectangle bounds)
        {
            return bounds.Top;
        }

        public override double ToPixelMinimum(Rectangle bounds)
        {
            return bounds.Bottom;
        }

        public override int PositionSelector(Point point)
        {
            return point.Y;
        }

        public override Rectangle GetTextBounds(ICanvas canvas)
        {
            return Axis.Bounds;
        }

        private int RegionHeight
        {
            get
            {
                // Integer division, with the minimum region taking any remainder. For a height of
                // 100, the regions are 33, 33 and 34 pixels tall, from top to bottom.
                return AxisBounds.Height / 3;
            }
        }

        public override Rectangle MaximumRegion
        {
            get
            {
                return new Rectangle(AxisBounds.X, AxisBounds.Y, AxisBounds.Width, RegionHeight);
            }
        }

        public override Rectangle ShiftRegion
        {
            get
            {
                return new Rectangle(AxisBounds.X, AxisBounds.Y + RegionHeight, AxisBounds.Width, RegionHeight);
            }
        }

        public override Rectangle MimimumRegion
        {
            get
            {
                return new Rectangle(AxisBounds.X, AxisBounds.Y + 2 * RegionHeight, AxisBounds.Width, AxisBounds.Height - 2 * RegionHeight);
            }
        }

        public override Cursor ShiftRegionCursor
        {
            get
            {
                return System.Windows.Forms.Cursors.SizeNS;
            }
        }

        public override Cursor MinimumRegionCursor
        {
            get
            {
                return System.Windows.Forms.Cursors.HSplit;
            }
        }

        public override Cursor MaximumRegionCursor
        {
            get
            {
                return System.Windows.Forms.Cursors.HSplit;
            }
        }
    }

    public class BinaryVerticalAxisInfo : VerticalAxisInfo
    {
        public BinaryVerticalAxisInfo(Axis axis) : base(axis){}

        public override Rectangle MimimumRegion
        {
            get
            {
                // Empty, so this axis has no minimum-resize band of its own.
                return Rectangle.Empty;
            }
        }

        public override Rectangle MaximumRegion
        {
            get
            {
                // Integer division: for a height of 101 both halves are 50 pixels tall, and the
                // last row belongs to neither.
                int height = AxisBounds.Height / 2;
                return new Rectangle(AxisBounds.X, AxisBounds.Y, AxisBounds.Width, height);
            }
        }

        public override Rectangle ShiftRegion
        {
            get
            {
                int height = AxisBounds.Height / 2;
                return new Rectangle(AxisBounds.X, AxisBounds.Y + height, AxisBounds.Width, height);
            }
        }
    }
}
