using System;
using System.Globalization;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.Util;

namespace RENLEZA.Win.UI.Common.Controls
{
    /// <summary>
    /// Static functions that create nodes
    /// </summary>
    internal static class NodeCreator
    {
        /// <summary>
        /// Creates a decorated node object to a system node from a system TreeView
        /// </summary>
        /// <param name="group">  The Data Point Group to be added to the uTree </param>
        public static DecoratedTreeNode<IDataPointGroup> CreateNode(IDataPointGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            string nodeKey = group.GroupId.ToString(CultureInfo.InvariantCulture);

            var node = new DecoratedTreeNode<IDataPointGroup>(@group, nodeKey, @group.GroupName);

            return node;
        }
    }
}
