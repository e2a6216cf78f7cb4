/*
 * Fills a TreeView node collection with a hierarchy of data point groups, depth first.
 * PopulateTree locks the parent group and gets its children from the overridable GetGroups, which
 * by default sorts them by GroupName with an alphanumeric comparer. It creates each node through
 * NodeCreator, adds it, styles it, and then recurses with the child group and that node's Nodes
 * collection. Groups whose name is blank or whitespace become separators, while named groups get
 * the collapsed image and their description as a tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common.Util;

namespace RENLEZA.Win.UI.Common.Controls
{
    internal class GroupTreePopulator : IGroupTreePopulator
    {
        private readonly int _separatorImageIndex;
        private readonly int _collapsedNodeImageIndex;

        public GroupTreePopulator(int separatorImageIndex, int collapsedNodeImageIndex)
        {
            _separatorImageIndex = separatorImageIndex;
            _collapsedNodeImageIndex = collapsedNodeImageIndex;
        }

        public void PopulateTree(IDataPointGroup parent, TreeNodeCollection nodes)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            // Each recursive call also locks its child, so every ancestor stays locked until the
            // deepest branch below it finishes.
            lock (parent)
            {
                var childGroups = GetGroups(parent);
                foreach (IDataPointGroup childGroup in childGroups)
                {
                    DecoratedTreeNode<IDataPointGroup> childNode = NodeCreator.CreateNode(childGroup);
                    nodes.Add(childNode);

                    if (string.IsNullOrEmpty(childNode.Item.GroupName.Trim()))
                    {
                        // Groups without a name are shown as separators
                        childNode.IsSeparator = true;
                        // A negative separator index leaves the separator's image unset.
                        if (_separatorImageIndex >= 0)
                        {
                            childNode.SetImageIndex(_separatorImageIndex);
                        }
                    }
                    else
                    {
                        childNode.SetImageIndex(_collapsedNodeImageIndex);
                        childNode.ToolTipText = childNode.Item.Description;
                    }

                    // Recurse through any child groups
                    PopulateTree(childGroup, childNode.Nodes);
                }
            }
        }

        protected virtual IEnumerable<IDataPointGroup> GetGroups(IDataPointGroup group)
        {
            return group.ChildGroups.OrderBy(g => g.GroupName, new AlphaNumericStringComparer());
        }
    }
}
