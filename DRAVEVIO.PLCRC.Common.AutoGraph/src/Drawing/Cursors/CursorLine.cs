/*
 * Draws a cursor as a vertical line in its fore color and LineWidth, from the top to the bottom of
 * its bounds at their horizontal centre.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Cursors
{
    /// <summary>
    /// Implements a <see cref="ICursorStyle"/> that represents each
    /// cursor as one pixel wide line.
    /// </summary>
    public class CursorLine : CursorStyle
    {
        protected override void Draw(
            ICanvas canvas,
            SingleCursor cursor)
        {
            int xcoord;
            using (canvas.With.Pen(cursor.ForeColor, cursor.LineWidth))
            {
                xcoord = this.GetCursorPosition(cursor.Bounds);
                canvas.DrawLine(xcoord, cursor.Bounds.Top, xcoord, cursor.Bounds.Bottom);
            }
        }

        protected int GetCursorPosition(
            Rectangle cursorBounds)
        {
            // Integer division rounds down: X 100 with Width 9 gives 104, with Width 10 gives 105.
            return cursorBounds.Width / 2 + cursorBounds.X;
        }
    }
}
