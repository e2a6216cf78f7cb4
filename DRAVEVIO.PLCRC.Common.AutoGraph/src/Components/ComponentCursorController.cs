/*
 * Tracks which graph components lie under the mouse and which Windows Forms cursor to show,
 * refreshing both on every MouseMove from the root container's hit test; the first component found
 * picks the cursor through ResolveCursor, or Cursors.Default when nothing is hit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    internal class ComponentCursorController
    {
        private readonly GraphComponentContainer root;

        public ComponentCursorController(GraphComponentContainer root)
        {
            this.root = root;
        }

        public void MouseMove(Point location)
        {
            ComponentsUnderCursor = this.root.Under(location);

            GraphComponent graphComponent = this.ComponentsUnderCursor.FirstOrDefault();
            Cursor = graphComponent == null
                         ? System.Windows.Forms.Cursors.Default
                         : graphComponent.ResolveCursor(location);
        }

        /// <summary>
        /// Null until the first MouseMove call.
        /// </summary>
        public IEnumerable<GraphComponent> ComponentsUnderCursor { get; private set; }

        public Cursor Cursor { get; set; }
    }
}
