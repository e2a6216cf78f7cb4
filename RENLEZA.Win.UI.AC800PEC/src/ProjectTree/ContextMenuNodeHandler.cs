/*
 * Base class for tree-node handlers whose context-menu items are active only while their node is
 * selected. Setting Node hooks the tree's BeforeSelect event and captures the subclass's items
 * group. From then on, selection changes bind or unbind that group, and Dispose detaches
 * everything. ToItems turns a name-to-command map into command items over the menu's items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal abstract class ContextMenuNodeHandler : NodeHandler
    {
        private IItemsGroup _itemsGroup;

        protected abstract IItemsGroup ItemsGroup { get; }

        public override TreeNode Node
        {
            protected get
            {
                return base.Node;
            }
            set
            {
                base.Node = value;
                // Node must be assigned before these two lines run. The handler needs
                // Node.TreeView, and the ItemsGroup getters read Node.ContextMenuStrip.
                Node.TreeView.BeforeSelect += TreeViewBeforeSelect;
                _itemsGroup = ItemsGroup;
            }
        }

        private void TreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Selection is leaving this node, so its menu handlers are detached. When selection
            // arrives at this node, they are attached. Reselecting the node that is already
            // selected changes nothing.
            if (e.Node != Node && Node.TreeView.SelectedNode == Node)
            {
                _itemsGroup.Unbind();
            }
            else if (e.Node == Node && Node.TreeView.SelectedNode != Node)
            {
                _itemsGroup.Bind();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Uses Node, so Dispose requires Node to have been set.
            Node.TreeView.BeforeSelect -= TreeViewBeforeSelect;
            _itemsGroup.Unbind();
            base.Dispose(disposing);
        }

        protected IEnumerable<ICommandItem> ToItems(
            IDictionary<string, ICommand> commands)
        {
            return ToItems(commands, Node.ContextMenuStrip.Items);
        }

        protected static IEnumerable<ICommandItem> ToItems(
            IDictionary<string, ICommand> commands,
            ToolStripItemCollection items)
        {
            if (items == null)
                throw new ArgumentNullException("items");
            // The sequence is lazy, so the items are looked up when it is enumerated. A name that
            // is not in the collection yields null, which CommandItem rejects with
            // ArgumentNullException. A non-menu item fails the cast.
            return commands.Select(kvp => new CommandItem((ToolStripMenuItem)items[kvp.Key], kvp.Value));
        }

        protected ContextMenuNodeHandler()
        {
        }
    }
}
