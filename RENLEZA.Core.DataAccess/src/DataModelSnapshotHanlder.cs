/*
 * Loads a hierarchy of data point groups from an XML snapshot file once, at construction, and
 * answers metadata lookups from in-memory indexes built over it. The constructor fills one group
 * per root node through the supplied factory and GroupSerializer, then flattens every group's
 * RecursiveList into dictionaries keyed by group id, data point id and qualified name. The lookup
 * methods only read these indexes afterwards. Descriptions and related items are not held in
 * memory; they are fetched from the snapshot reader on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Core.Platform.Util;

namespace RENLEZA.Core.DataAccess
{
    public class DataModelSnapshotHanlder : IDataPointMetaDataProvider, IMetaDataProvider, ISerializableDataPointMetaDataProvider
    {
        /// <summary>
        /// Only the root groups, in snapshot order; nested groups are reached through
        /// RecursiveList.
        /// </summary>
        private readonly List<IDataPointGroup> _groupsListHierarchical;
        private readonly Dictionary<int, IDataPointDescriptor> _dataPointDescriptorsById;
        private readonly Dictionary<string, IDataPointDescriptor> _dataPointDescriptorsByQualifiedName;
        private readonly XmlSnapshotReader _snapshotReader;
        private readonly Dictionary<int, IDataPointGroup> _groupsDisctionaryById;

        public DataModelSnapshotHanlder(string snapshotFileName, Func<IDataPointGroup> dataPointGroupFactory)
        {
            if (snapshotFileName == null)
                throw new ArgumentNullException("snapshotFileName");
            
            if (dataPointGroupFactory == null)
                throw new ArgumentNullException("dataPointGroupFactory");
            
            // The reader is kept after construction because description and related-item lookups
            // query the snapshot again later.
            _snapshotReader = new XmlSnapshotReader(snapshotFileName);
            XmlNodeList rootGroupNodes = _snapshotReader.GetRootGroupNodes();

            _groupsListHierarchical = new List<IDataPointGroup>();
            // With no root nodes, every index below is empty rather than null.
            if (rootGroupNodes != null)
            {
                foreach (XmlNode groupNode in rootGroupNodes)
                {
                    IDataPointGroup dataPointGroup = dataPointGroupFactory();
                    GroupSerializer.ReadGroup(dataPointGroup, groupNode);
                    this._groupsListHierarchical.Add(dataPointGroup);
                }
            }

            // ToDictionary throws ArgumentException on a duplicate key, so a snapshot with a
            // repeated group id, data point id or qualified name fails here.
            _groupsDisctionaryById = _groupsListHierarchical
                .SelectMany(g => g.RecursiveList)
                .ToDictionary(g => g.GroupId);

            _dataPointDescriptorsById = _groupsListHierarchical
                .SelectMany(g => g.RecursiveList)
                .SelectMany(g => g.DataPointDescriptors)
                .ToDictionary(d => d.DataPointId);

            _dataPointDescriptorsByQualifiedName = _groupsListHierarchical
                .SelectMany(g => g.RecursiveList)
                .SelectMany(g => g.DataPointDescriptors)
                .ToDictionary(d => d.QualifiedName);

            // Distinct gives one entry per tag even when several descriptors share it.
            Tags = _dataPointDescriptorsById.Values.SelectMany(d => d.Tags).Distinct().ToList();
        }

        public List<string> Tags { get; private set; }

        public DataPointDescriptorCollection GetDataPoints(int groupId)
        {
            var dataPointDescriptors = new DataPointDescriptorCollection();
            // The indexer throws KeyNotFoundException for an unknown group id, unlike GetGroup,
            // which throws InvalidDataPointGroupException.
            dataPointDescriptors.AddRange(_groupsDisctionaryById[groupId].DataPointDescriptors);
            return dataPointDescriptors;
        }

        /// <summary>
        /// An unknown id throws InvalidDataPointException instead of returning null.
        /// </summary>
        public IDataPointDescriptor GetDataPoint(int dataPointId)
        {
            IDataPointDescriptor dataPointDescriptor;
            if (_dataPointDescriptorsById.ContainsKey(dataPointId)
                && _dataPointDescriptorsById.TryGetValue(dataPointId, out dataPointDescriptor))
            {
                return dataPointDescriptor;
            }

            throw new InvalidDataPointException(dataPointId);
        }

        /// <summary>
        /// An unknown name returns null, while a null name makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public IDataPointDescriptor GetDataPoint(string qualifiedName)
        {
            IDataPointDescriptor dataPointDescriptor;
            if (!_dataPointDescriptorsByQualifiedName.TryGetValue(qualifiedName, out dataPointDescriptor))
                return null;

            return dataPointDescriptor;
        }

        public IEnumerable<IDataPointDescriptor> GetDataPoints(IEnumerable<int> dataPointIds, bool @throw = true)
        {
            foreach (var dataPointId in dataPointIds)
            {
                IDataPointDescriptor dataPointDescriptor;
                if (_dataPointDescriptorsById.TryGetValue(dataPointId, out dataPointDescriptor))
                {
                    yield return dataPointDescriptor;
                }
                else if (@throw)
                {
                    throw new InvalidDataPointException(dataPointId);
                }
            }
        }

        public IDataPointGroup GetGroup(int groupId)
        {
            IDataPointGroup group;
            if (_groupsDisctionaryById.TryGetValue(groupId, out group))
                return group;

            throw new InvalidDataPointGroupException("Group id: " + groupId);
        }

        public NumericallyKeyedCollection<IDataPointGroup> GetChildGroups(int parentGroupId)
        {
            // Goes through GetGroup, so an unknown parent id throws
            // InvalidDataPointGroupException.
            return GetGroup(parentGroupId).ChildGroups;
        }

        public DataPointGroupCollection GetRootGroups()
        {
            // Builds a new collection on each call over the root list.
            return new DataPointGroupCollection(_groupsListHierarchical);
        }

        public DataPointGroupCollection GetGroups()
        {
            var groupsList = new DataPointGroupCollection();
            // Includes nested groups, because the id dictionary was built from every
            // RecursiveList.
            groupsList.AddRange(_groupsDisctionaryById.Values);
            return groupsList;
        }
        
        public string GetDataPointDescription(IDataPointDescriptor dataPointDescriptor)
        {
            return _snapshotReader.GetDataPointDescription(dataPointDescriptor);
        }

        public IEnumerable<IRelatedItem> GetRelatedItems(IDataPointDescriptor dataPointDescriptor, 
            IUserDefinedColumnsDeserializer deserializer)
        {
            return _snapshotReader.GetRelatedItems(dataPointDescriptor, deserializer);
        }

        public string GetUserColumns(IDataPointDescriptor dataPointDescriptor)
        {
            return string.Empty;
        }

        public int CountDataPoints(IEnumerable<int> dataPointIds)
        {
            if (dataPointIds == null)
                throw new ArgumentNullException("dataPointIds");

            // Materializing once lets Any and the count below share one pass over a list instead
            // of enumerating the source twice.
            IList<int> ids = dataPointIds as IList<int> ?? dataPointIds.ToList();
            // Unknown ids are skipped, and duplicates count each time: for {5, 5, 7} with only 5
            // known, both 5s are yielded and 7 is dropped, giving 2.
            return ids.Any() ? GetDataPoints(ids, false).Count() : 0;
        }
    }
    
}
