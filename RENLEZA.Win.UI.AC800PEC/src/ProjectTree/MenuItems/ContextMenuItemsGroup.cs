/*
 * A group whose items refresh whenever a context menu opens. Bind binds every sub-item and listens
 * for Opening. Each opening then runs Update and waits for Closed once. Unbind reverses all of
 * these.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems
{
    internal class ContextMenuItemsGroup : ItemsGroup
    {
        private readonly ContextMenuStrip _contextMenu;

        public ContextMenuItemsGroup(ContextMenuStrip contextMenu, IEnumerable<IMenuItem> items)
            : base(new ToolStripMenuItem(), items)
        {
            if (contextMenu == null)
                throw new ArgumentNullException("contextMenu");

            _contextMenu = contextMenu;    
        }

        public override void Bind()
        {
            base.Bind();
            _contextMenu.Opening += ContextMenuStripOpening;
        }

        private void ContextMenuStripOpening(object sender, EventArgs e)
        {
            // Closed is hooked only for the current opening and removed when the menu closes. An
            // opening with no matching close would leave more than one handler attached.
            _contextMenu.Closed += ContextMenuStripClosed;
            Update();
        }

        private void ContextMenuStripClosed(object sender, EventArgs e)
        {
            UnbindFromContextMenu();
        }

        private void UnbindFromContextMenu()
        {
            _contextMenu.Closed -= ContextMenuStripClosed;
        }

        public override void Unbind()
        {
            base.Unbind();
            // Removes a Closed handler that may still be pending, in case Unbind runs while the
            // menu is open.
            UnbindFromContextMenu();
            _contextMenu.Opening -= ContextMenuStripOpening;
        }
    }
}
