/*
 * Handles a single floating license server node. Its one context-menu item runs the remove command
 * it was constructed with, and that item is active only while the node is selected.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal class FltLicSrvNodeHandler : ContextMenuNodeHandler
    {
        private readonly ICommand _removeCommand;

        public FltLicSrvNodeHandler(ICommand removeCommand)
        {
            if (removeCommand == null)
                throw new ArgumentNullException("removeCommand");

            _removeCommand = removeCommand;
        }

        protected override IItemsGroup ItemsGroup
        {
            get
            {
                // The name must match an item in the menu assigned to this node.
                // FltLicSrvsNodeHandler assigns its _licensingServer menu to each child node.
                return new ContextMenuItemsGroup(
                           Node.ContextMenuStrip,
                           this.ToItems(
                               new Dictionary<string, ICommand>
                                   {
                                       {
                                           "removeFloatingLicenseServerToolStripMenuItem",
                                           _removeCommand
                                           }
                                   }));
            }
        }
    }
}
