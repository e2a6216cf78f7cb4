/*
 * Draws a cursor as a filled shape placed above its bounds and centred horizontally, in the
 * cursor's fore color for pen and brush, and hit tests against that same shape.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes;
using System;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Cursors
{
    /// <summary>
    /// Implements a <see cref="ICursorStyle"/> that is composed of a
    /// handle visualized with a <see cref="DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes.Shape"/>
    /// and a one pixel width line.
    /// </summary>
    public class CursorHandleShape : CursorStyle
    {
        private readonly Shape handleShape;

        public CursorHandleShape(
            Shape shape)
        {
            if(shape == null)
            {
                throw new ArgumentNullException("shape");
            }
            this.handleShape = shape;
        }

        protected override void Draw(
            ICanvas canvas,
            SingleCursor cursor)
        {
            using (canvas.With.Pen(cursor.ForeColor).AndBrush(cursor.ForeColor))
            {
                // Draw and HitTest both call SetupShape first because the one shape instance is
                // repositioned for each cursor.
                this.SetupShape(cursor);
                this.handleShape.DrawInside(canvas);
            }
        }

        public override bool HitTest(
            SingleCursor cursor,
            Point position)
        {
            this.SetupShape(cursor);

            return this.handleShape.IsOver(position);
        }

        private void SetupShape(
            SingleCursor cursor)
        {
            // Example: Bounds X 100, Width 9, Top 20 and ShapeHandleSize 6 give middle 100 + 4 =
            // 104 by integer division and a shape position of (104, 14), one handle size above the
            // top edge.
            var middle = cursor.Bounds.Width / 2 + cursor.Bounds.X;

            this.handleShape.Size = cursor.ShapeHandleSize;
            this.handleShape.Position = new Point(
                middle,
                cursor.Bounds.Top - cursor.ShapeHandleSize);
        }
    }
}
