/*
 * Base cursor style: the explicit ICursorStyle.Draw skips cursors whose centre lies outside the
 * viewport, clips to the drawing space and calls the subclass Draw; HitTest defaults to the
 * cursor's bounds.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Cursors
{
    /// <summary>
    /// Abstract class that represents the common structure and units of
    /// a <see cref="ICursorStyle"/>.
    /// </summary>
    public abstract class CursorStyle : ICursorStyle
    {
        protected abstract void Draw(ICanvas canvas, SingleCursor cursor);

        private static Rectangle GetDrawingSpace(
            SingleCursor cursor)
        {
            // The viewport bounds go through Shrink with a top padding of minus four handle sizes,
            // so only the top edge of the clip differs from the viewport.
            return cursor
                .Graph
                .Viewport
                .Bounds
                .Shrink(new Padding(0, -4 * cursor.ShapeHandleSize, 0, 0));
        }

        void ICursorStyle.Draw(
            ICanvas canvas, 
            SingleCursor cursor)
        {
            Rectangle drawingSpace;
            var bounds = cursor.Graph.Viewport.Bounds;
            // The centre must satisfy Left < x <= Right: with a viewport from 50 to 450, a centre
            // at 50 is skipped and one at 450 is drawn.
            if (bounds.Left < cursor.Bounds.Width / 2 + cursor.Bounds.X
                && cursor.Bounds.Width / 2 + cursor.Bounds.X <= cursor.Graph.Viewport.Bounds.Right)
            {
                drawingSpace = GetDrawingSpace(cursor);
                canvas.IntersectClip(drawingSpace);
                this.Draw(canvas, cursor);
                // Clears the whole clip, including any the caller set beforehand.
                canvas.ResetClip();
            }
        }

        public virtual bool HitTest(
            SingleCursor cursor,
            Point position)
        {
            return cursor.Bounds.Contains(position);
        }
    }
}
