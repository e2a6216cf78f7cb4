/*
 * Maps an axis's bounds to pixel ends and splits them into a minimum-resize region, a shift region
 * and a maximum-resize region, each with its own cursor. Derived classes decide orientation: which
 * edge of the bounds is the pixel minimum or maximum, which coordinate of a point counts, and
 * where the regions lie. ResolveRegion classifies a pointer location, and ResolveCursor turns that
 * result into the cursor the axis shows. All values are read from the current axis bounds, so they
 * follow layout changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    /// <summary>
    /// contains information about axis calculations, regions, etc.
    /// </summary>
    public abstract class AxisInfo
    {
        private readonly Axis axis;
        /// <summary>
        /// translates the bounds maximum to the pixel value
        /// </summary>
        /// <param name="bounds">the bounds</param>
        /// <returns>height or width depending on axis type <see cref="VerticalAxisInfo"/></returns>
        public abstract double ToPixelMaximum(Rectangle bounds);
        /// <summary>
        /// translates the bounds minimum to the pixel value
        /// </summary>
        /// <param name="bounds">the bounds</param>
        /// <returns>zero or the height depending on axis type <see cref="VerticalAxisInfo"/></returns>
        public abstract double ToPixelMinimum(Rectangle bounds);
        /// <summary>
        /// gets the bounds of the minimum region pixel
        /// </summary>
        public abstract Rectangle MimimumRegion { get; }
        /// <summary>
        /// gets the bounds of the maximum region pixel
        /// </summary>
        public abstract Rectangle MaximumRegion { get; }
        /// <summary>
        /// gets the bounds of the shift pixel
        /// </summary>
        public abstract Rectangle ShiftRegion { get; }
        /// <summary>
        /// gets the information about minimum region cursor
        /// </summary>
        public abstract Cursor MinimumRegionCursor { get; }
        /// <summary>
        /// gets the information about maximum region cursor
        /// </summary>
        public abstract Cursor MaximumRegionCursor { get; }
        /// <summary>
        /// gets the information about shift region cursor
        /// </summary>
        public abstract Cursor ShiftRegionCursor { get; }
        /// <summary>
        /// interpretes location depending on axis type
        /// </summary>
        /// <param name="startDrag">starting location</param>
        /// <returns>return X for horizontal and Y for vertical axes</returns>
        public abstract int PositionSelector(Point startDrag);
        /// <summary>
        /// calculates the bounds of the axis label
        /// </summary>
        /// <param name="canvas">the canvas <see cref="ICanvas"/></param>
        /// <returns>the textual bounds</returns>
        public abstract Rectangle GetTextBounds(ICanvas canvas);

        protected Axis Axis
        {
            get { return axis; }
        }

        protected AxisInfo(Axis axis)
        {
            this.axis = axis;
        }

        public Rectangle AxisBounds
        {
            get { return axis.Bounds; }
        }

        /// <summary>
        /// Maximum minus minimum, so it is negative when the maximum pixel lies above the minimum,
        /// as in VerticalAxisInfo. Bounds with Top 10 and Bottom 110 give 10 - 110 = -100.
        /// </summary>
        public double PixelRange
        {
            get { return PixelMaximum - PixelMinimum; }
        }

        public double PixelMaximum
        {
            get { return ToPixelMaximum(AxisBounds); }
        }

        public double PixelMinimum
        {
            get { return ToPixelMinimum(AxisBounds); }
        }

        public AxisRegions ResolveRegion(Point p)
        {
            // Regions are tested in the order minimum, shift, maximum, so a point that falls in an
            // overlap goes to the first match. The paddings pass 0 for the top of the minimum
            // region, the top and bottom of the shift region and the bottom of the maximum region,
            // and -1 for every other side.
            var minBounds = MimimumRegion.Shrink(new Padding(-1, 0, -1, -1));
            if (minBounds.Contains(p))
            {
                return AxisRegions.ResizeMin;
            }
            var shiftBounds = ShiftRegion.Shrink(new Padding(-1, 0, -1, 0));
            if (shiftBounds.Contains(p))
            {
                return AxisRegions.Shift;
            }

            var maxBounds = MaximumRegion.Shrink(new Padding(-1, -1, -1, 0));
            if (maxBounds.Contains(p))
            {
                return AxisRegions.ResizeMax;
            }

            // A point that lies in none of the regions yields None, which maps to the default
            // cursor.
            return AxisRegions.None;
        }

        public Cursor ResolveCursor(Point location)
        {
            // Every AxisRegions value that ResolveRegion can return is a key in the table, so the
            // lookup always finds a cursor.
            return GetCursors()[ResolveRegion(location)];
        }

        private Dictionary<AxisRegions, Cursor> GetCursors()
        {
            // The table is built on every call, so it reflects the derived class's current cursor
            // properties.
            var ret = new Dictionary<AxisRegions, Cursor>
                      {
                          { AxisRegions.None, System.Windows.Forms.Cursors.Default},
                          {AxisRegions.ResizeMin, MinimumRegionCursor},
                          {AxisRegions.ResizeMax, MaximumRegionCursor},
                          {AxisRegions.Shift, ShiftRegionCursor},
                      };
            return ret;
        }
    }
}
