using System;
using System.Linq;

namespace RENLEZA.Core.Platform.Data_Points
{
    /// <summary>
    /// Copy of a group tree holding only the data point descriptors the filter accepts.
    /// </summary>
    public class FilteredDataPointGroup : DataPointGroup
    {
        public FilteredDataPointGroup(IDataPointGroup group, Func<IDataPointDescriptor, bool> filter)
            : base(group.GroupId, group.GroupName)
        {
            Description = group.Description;
            QualifiedName = group.QualifiedName;
            SourceId = group.SourceId;
            foreach (var tag in group.Tags)
            {
                AddTag(tag);
            }
            Descriptors.AddRange(group.DataPointDescriptors.Where(filter));
            foreach (var child in group.ChildGroups.ToList())
            {
                AddChildGroup(new FilteredDataPointGroup(child, filter));
            }
        }
    }
}
