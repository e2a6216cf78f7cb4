/*
 * Holds the two context menus used by the floating license server part of the tree.
 */
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal class FloatingServerContextMenus
    {
        public ContextMenuStrip Root { get; set; }
        public ContextMenuStrip ServerMenu { get; set; }
    }
}
