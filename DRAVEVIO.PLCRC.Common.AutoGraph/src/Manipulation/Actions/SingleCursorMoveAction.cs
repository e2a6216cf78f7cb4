using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions
{
    /// <summary>
    /// Moves a cursor to the X value under the pointer.
    /// </summary>
    public class SingleCursorMoveAction : IAction
    {
        private readonly SingleCursor cursor;

        public SingleCursorMoveAction(SingleCursor cursor)
        {
            this.cursor = cursor;
        }

        public void Acting(IEnumerable<GestureInfo> history)
        {
            cursor.Position = cursor.Graph.Viewport.GetXTransformation().PixelToValue(history.Last().Location.X);
            cursor.Invalidate();
        }

        public void Act(IEnumerable<GestureInfo> history)
        {
            Acting(history);
        }
    }
}
