using System;
using System.Collections.Generic;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Data point descriptors keyed by <see cref="IDataPointDescriptor.DataPointId"/>.
    /// </summary>
    [Serializable]
    public class DataPointDescriptorCollection : NumericallyKeyedCollection<IDataPointDescriptor>
    {
        public DataPointDescriptorCollection()
        {
        }

        public DataPointDescriptorCollection(IEnumerable<IDataPointDescriptor> descriptors) : base(descriptors)
        {
        }

        protected override string GetKeyNotFoundMessage(int key)
        {
            return string.Format(CoreExceptions.InvalidDataPointId, key);
        }

        protected override int GetKeyForItem(IDataPointDescriptor item)
        {
            return item.DataPointId;
        }
    }

    /// <summary>
    /// Data point groups keyed by <see cref="IDataPointGroup.GroupId"/>.
    /// </summary>
    [Serializable]
    public class DataPointGroupCollection : NumericallyKeyedCollection<IDataPointGroup>
    {
        public DataPointGroupCollection()
        {
        }

        public DataPointGroupCollection(IEnumerable<IDataPointGroup> groups) : base(groups)
        {
        }

        protected override string GetKeyNotFoundMessage(int key)
        {
            return string.Format(CoreExceptions.InvalidChildGroupId, key);
        }

        protected override int GetKeyForItem(IDataPointGroup item)
        {
            return item.GroupId;
        }
    }

    /// <summary>
    /// Names the group a <see cref="IDataPointGroup"/> event is about.
    /// </summary>
    public class GroupEventArgs : EventArgs
    {
        public GroupEventArgs(IDataPointGroup group)
        {
            Group = group;
        }

        public IDataPointGroup Group { get; private set; }
    }

    [Serializable]
    public class InvalidDataPointGroupException : ControlTerminalException
    {
        public InvalidDataPointGroupException(string message) : base(message)
        {
        }
    }

    [Serializable]
    public class DataPointRegistrationException : ControlTerminalException
    {
        public DataPointRegistrationException(string message) : base(message)
        {
        }
    }

    [Serializable]
    public class DataPointGroupRegistrationException : ControlTerminalException
    {
        public DataPointGroupRegistrationException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Checks a group tree before registration: no group twice in the tree, no data point id twice.
    /// </summary>
    public class GroupConsistencyValidator
    {
        /// <exception cref="DataPointGroupRegistrationException">A group occurs twice in the tree.</exception>
        /// <exception cref="DataPointRegistrationException">A data point id occurs twice in the tree.</exception>
        public void Validate(IDataPointGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            var groupIds = new HashSet<int>();
            var dataPointIds = new HashSet<int>();
            foreach (var child in group.RecursiveList)
            {
                if (!groupIds.Add(child.GroupId))
                {
                    throw new DataPointGroupRegistrationException(CoreExceptions.DuplicatedChildGroups);
                }
                foreach (var descriptor in child.DataPointDescriptors)
                {
                    if (!dataPointIds.Add(descriptor.DataPointId))
                    {
                        throw new DataPointRegistrationException(CoreExceptions.DuplicateChildGroupDescriptors);
                    }
                }
            }
        }
    }
}
