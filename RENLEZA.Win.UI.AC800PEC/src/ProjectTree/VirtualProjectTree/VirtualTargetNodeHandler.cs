/*
 * Tree node handler for a virtual target whose only action is removal. The single remove command
 * is offered both as a context-menu entry and through the Delete key.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.VirtualProjectTree
{
    internal class VirtualTargetNodeHandler : PecTargetNodeHandler<IVirtualCombinedPecTarget>
    {
        private readonly ICommand _removeCommand;

        /// <summary>
        /// The base constructor checks the target and dialogs service first; a null removeCommand
        /// then throws.
        /// </summary>
        public VirtualTargetNodeHandler(IVirtualCombinedPecTarget combinedPecTarget, ICommand removeCommand, IDialogsService dialogsService)
            : base(combinedPecTarget, dialogsService)
        {
            if (removeCommand == null)
                throw new System.ArgumentNullException("removeCommand");

            _removeCommand = removeCommand;
        }

        protected override IItemsGroup ItemsGroup
        {
            // A new items group is built on every access, pairing the menu item name with the
            // remove command on the node's current context menu strip.
            get { return new ContextMenuItemsGroup(Node.ContextMenuStrip, this.ToItems(new Dictionary<string, ICommand>
            {
                { "removeVirtualDeviceFromProjectToolStripMenuItem", _removeCommand }
            })); }
        }

        /// <summary>
        /// Only the Delete key acts, and only when the command reports that it can run; every other
        /// key is ignored.
        /// </summary>
        public override void OnTreeViewKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;

            if (_removeCommand.CanExecute)
                _removeCommand.Execute();
        }
    }
}
