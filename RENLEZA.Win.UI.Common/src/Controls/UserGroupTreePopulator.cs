/*
 * Supplies each group's direct child groups to the base tree populator, passing both image indexes
 * to it unchanged.
 */
using System.Collections.Generic;
using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Common.Controls
{
    class UserGroupTreePopulator : GroupTreePopulator
    {
        public UserGroupTreePopulator(int separatorImageIndex, int collapsedNodeImageIndex)
            : base(separatorImageIndex, collapsedNodeImageIndex)
        {
        }

        protected override IEnumerable<IDataPointGroup> GetGroups(IDataPointGroup group)
        {
            // Only immediate children are returned here, not deeper descendants.
            return group.ChildGroups;
        }
    }
}
