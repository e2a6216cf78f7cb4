/*
 * A group tied to a menu item's drop-down. Each time the drop-down opens, the sub-items are
 * updated, and the close handler is hooked for that one opening only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems
{
    internal class MenuItemItemsGroup : ItemsGroup
    {
        public MenuItemItemsGroup(ToolStripMenuItem item, IEnumerable<IMenuItem> items): base(item, items)
        {
        }

        public override void Bind()
        {
            base.Bind();
            Item.DropDownOpening += ItemDropDownOpening;
        }

        private void ItemDropDownOpening(object sender, EventArgs e)
        {
            // Hooked on every opening and removed on close, so a balanced open and close leaves no
            // handler behind.
            Item.DropDownClosed += ContextMenuStripClosed;
            Update();
        }

        private void ContextMenuStripClosed(object sender, EventArgs e)
        {
            UnbindFromContextMenu();
        }

        private void UnbindFromContextMenu()
        {
            Item.DropDownClosed -= ContextMenuStripClosed;
        }

        public override void Unbind()
        {
            base.Unbind();
            Item.DropDownOpening -= ItemDropDownOpening;
            UnbindFromContextMenu();
        }
    }
}
