/*
 * Ordered collection of virtual groups, kept sorted by each group's Index and holding at most one
 * group per Index. It carries a default configuration that is not applied to the groups it holds.
 * Groups are reached three ways: by list position, by their own Index, or by the Index of a log
 * entry they contain. CreateDefaultConfigurationGroup returns a detached group that uses the
 * default configuration but is never added to the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Util.Logs.ScalingGroups
{
    public class VirtualLogGroupCollection : IEnumerable<VirtualLogGroup>
    {
        #region Fields

        private readonly VirtualGroupConfiguration _defaultConfiguration;
        private readonly List<VirtualLogGroup> _innerList = new List<VirtualLogGroup>();

        #endregion


        #region Properties

        /// <summary>
        /// Takes a list position, not a group Index. An out-of-range position throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public VirtualLogGroup this[int listIndex] { get { return _innerList[listIndex]; } }

        public bool ContainsEnabledGroups
        {
            get
            {
                // True only if some group with an enabled configuration holds at least one enabled
                // entry. An empty collection gives false.
                return _innerList.Any(group => group.Configuration.Enabled &&
                              group.LogEntries.Any(entry =>
                                                   entry.Enabled));
            }
        }

        public int Count { get { return _innerList.Count; } }

        public VirtualGroupConfiguration DefaultConfiguration { get { return _defaultConfiguration; } }

        #endregion


        #region Ctors

        public VirtualLogGroupCollection(DefaultConfiguration defaultConfiguration)
        {
            if (defaultConfiguration == null)
                throw new ArgumentNullException("defaultConfiguration");

            _defaultConfiguration = defaultConfiguration;
        }

        /// <summary>
        /// Creates groups with Index 0 to groupCount-1. A count of zero or less leaves the
        /// collection empty.
        /// </summary>
        public VirtualLogGroupCollection(int groupCount)
            : this(new DefaultConfiguration())
        {
            for (var i = 0; i < groupCount; i++)
            {
                // Each group gets its own configuration from the VirtualLogGroup constructor, not
                // the collection's DefaultConfiguration.
                Add(new VirtualLogGroup(i));
            }
        }

        #endregion


        #region Methods

        public void Add(VirtualLogGroup group)
        {
            // Duplicate group indexes are rejected with ArgumentException before the list changes.
            if (GetByGroupIndex(group.Index) != null)
                throw new ArgumentException(string.Format("A group with Index '{0}' already exists.", group.Index));

            _innerList.Add(group);
            // The list is re-sorted after every add so positions follow Index order. Example:
            // adding groups 2 then 0 gives positions [0] = group 0 and [1] = group 2.
            _innerList.Sort((gr1, gr2) => gr1.Index - gr2.Index);
        }

        /// <summary>
        /// An unknown group index is ignored. The removed group's entries are not touched.
        /// </summary>
        public void Remove(int groupIndex)
        {
            var group = GetByGroupIndex(groupIndex);

            if (group == null)
                return;

            _innerList.Remove(group);
        }

        public void Clear()
        {
            _innerList.Clear();
        }

        public VirtualLogGroup GetByGroupIndex(int groupIndex)
        {
            return _innerList.FirstOrDefault(
                group => group.Index == groupIndex);
        }

        /// <summary>
        /// Same as the indexer: a list position, unlike GetByGroupIndex, which matches a group's
        /// Index.
        /// </summary>
        public VirtualLogGroup GetByIndex(int listIndex)
        {
            return this[listIndex];
        }

        /// <summary>
        /// Matches LogEntry.Index inside each group and returns the first group in Index order that
        /// contains it, or null.
        /// </summary>
        public VirtualLogGroup GetByLogIndex(int logIndex)
        {
            return _innerList.FirstOrDefault(
                group => group.LogEntries.Any(log => log.Index == logIndex));
        }

        public IEnumerator<VirtualLogGroup> GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        } 

        #endregion

        #region Factory methods

        /// <summary>
        /// The returned group is not stored in the collection, and each call creates a new one with
        /// an empty entry collection.
        /// </summary>
        public IVirtualGroup CreateDefaultConfigurationGroup(int index = 0)
        {
            return new FakeGroup(index, _defaultConfiguration);
        } 

        #endregion


        #region FakeGroup

        /// <summary>
        /// Group used only to expose the default configuration through IVirtualGroup. Its entry
        /// collection starts empty, and it raises no events.
        /// </summary>
        private class FakeGroup : IVirtualGroup
        {
            #region Fields

            private readonly int _index;
            private readonly VirtualGroupConfiguration _defaultConfiguration;
            private readonly LogEntryCollection _logEntries = new LogEntryCollection();

            #endregion


            #region Properties

            public int Index { get { return _index; } }

            public LogEntryCollection LogEntries { get { return _logEntries; } }

            public IVirtualGroupConfiguration Configuration { get { return _defaultConfiguration; } }

            #endregion

            #region Ctors

            public FakeGroup(int index, VirtualGroupConfiguration defaultConfiguration)
            {
                if (defaultConfiguration == null)
                    throw new ArgumentNullException("defaultConfiguration");

                _index = index;
                _defaultConfiguration = defaultConfiguration;
            } 

            #endregion
        } 

        #endregion
    }
}
