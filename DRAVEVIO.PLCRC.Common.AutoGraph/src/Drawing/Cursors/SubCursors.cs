/*
 * Cursor style that draws nothing for the cursor itself and instead asks each of its sub cursors
 * to draw itself on the canvas.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Cursors
{
    public class SubCursors : CursorStyle
    {
        protected override void Draw(ICanvas canvas, SingleCursor cursor)
        {
            foreach (var subCursor in cursor.SubCursors)
                subCursor.Draw(canvas);
        }
    }
}
