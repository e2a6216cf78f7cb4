/*
 * Holds the context menu strips that callers set for controller, floating license server and card
 * nodes.
 */
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal class ControllerContextMenus
    {
        public ContextMenuStrip Controller { get; set; }
        public FloatingServerContextMenus FloatingLicenseServer { get; set; }
        public ContextMenuStrip CmCard { get; set; }
    }
}
