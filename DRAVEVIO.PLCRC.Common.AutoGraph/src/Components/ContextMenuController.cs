/*
 * Opens a component's ContextMenuStrip on right click: CanOpen accepts only the right button,
 * OpenFirst takes the first component under the cursor, and Open shows that component's menu at
 * the given coordinates.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    public class ContextMenuController
    {
        public bool CanOpen(MouseButtons button)
        {
            return button == MouseButtons.Right;
        }

        public void OpenFirst(
            Point location,
            IEnumerable<GraphComponent> componentsUnderMouseCursor)
        {
            var component = componentsUnderMouseCursor.FirstOrDefault();

            if (component != null)
            {
                this.Open(location, component);
            }
        }

        public void Open(
            Point location,
            GraphComponent component)
        {
            // A component without a menu, or an empty component list, opens nothing.
            var menu = component.ContextMenuStrip;

            if (menu != null)
            {
                menu.Show(location.X, location.Y);
            }
        }
    }
}
