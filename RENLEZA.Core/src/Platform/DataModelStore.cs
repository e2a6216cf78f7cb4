using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Data model store is a data base of information related to sets of data points.
    /// It is typically used to store file names of documentation and similar meta data.
    /// This class is thread safe.
    /// </summary>
    public class DataModelStore : IDataPointMetaDataProvider
    {
        /// <summary>
        /// Groups which have no parent group. Provider and application do not need to know the root, just the group.
        /// All data points are registered to root groups if they have no parent group and to parent group if such exists.
        /// </summary>
        private readonly DataPointGroupCollection _rootGroups = new DataPointGroupCollection();

        /// <summary>
        /// This is group collection of all groups.
        /// </summary>
        private readonly DataPointGroupCollection _groups = new DataPointGroupCollection();

        /// <summary>
        /// All descriptors.
        /// </summary>
        private readonly DataPointDescriptorCollection _descriptors = new DataPointDescriptorCollection();

        /// <summary>
        /// This function is used to return tooltip information for a specified data point descriptor.
        /// </summary>
        private readonly Func<IDataPointDescriptor, string> _getDataPointDescription;

        /// <summary>
        /// Function to get the related items for the specified data point.
        /// </summary>
        private readonly Func<IDataPointDescriptor, IEnumerable<IRelatedItem>> _getRelatedItems = d => new List<IRelatedItem>();

        #region Constructors
        
        public DataModelStore()
        {
            _getDataPointDescription = d => string.Empty;
        }

        public DataModelStore(Func<IDataPointDescriptor, string> getDataPointDescription)
        {
            if (getDataPointDescription == null)
            {
                throw new ArgumentNullException("getDataPointDescription");
            }

            _getDataPointDescription = getDataPointDescription;
        }

        #endregion Constructors

        #region IDataModelStore implementation

        private List<string> _tags;
        /// <summary>
        /// Returns a collection of tag values used by data points in the data store.
        /// Note that this property performs a time consuming query in the middle layer.
        /// Do not call this method uselessly.
        /// </summary>
        public List<string> Tags
        {
            get
            {
                lock (this)
                {
                    if (_tags == null)
                    {
                        _tags = QueryTags();
                    }
                }
                return _tags;
            }
        }

        /// <summary>
        /// Returns a collection of data points contained by the group with the specified
        /// group ID.
        /// </summary>
        public DataPointDescriptorCollection GetDataPoints(int groupId)
        {
            return GetGroup(groupId).DataPointDescriptors;
        }

        public IDataPointDescriptor GetDataPoint(int dataPointId)
        {
            try
            {
                return _descriptors[dataPointId];
            }
            catch (KeyNotFoundException e)
            {
                throw new InvalidDataPointException(dataPointId, e.Message);
            }
        }

        public IDataPointDescriptor GetDataPoint(string qualifiedName)
        {
            return _descriptors.SingleOrDefault(p => p.QualifiedName == qualifiedName);
        }

        public IEnumerable<IDataPointDescriptor> GetDataPoints(IEnumerable<int> dataPointIds, bool @throw = true)
        {
            var dataPoints = new List<IDataPointDescriptor>();
            foreach (var dataPointId in dataPointIds)
            {
                if (_descriptors.Contains(dataPointId))
                {
                    dataPoints.Add(_descriptors[dataPointId]);
                }
                else if (@throw)
                {
                    throw new InvalidDataPointException(dataPointId);
                }
            }
            return dataPoints;
        }

        public IDataPointGroup GetGroup(int groupId)
        {
            try
            {
                return _groups[groupId];
            }
            catch (KeyNotFoundException e)
            {
                throw new InvalidDataPointGroupException(e.Message);
            }
        }

        /// <summary>
        /// Returns child groups of the specified group.
        /// </summary>
        public NumericallyKeyedCollection<IDataPointGroup> GetChildGroups(int parentGroupId)
        {
            return GetGroup(parentGroupId).ChildGroups;
        }

        public DataPointGroupCollection GetRootGroups()
        {
            return new DataPointGroupCollection(_rootGroups);
        }

        public DataPointGroupCollection GetGroups()
        {
            return new DataPointGroupCollection(_groups);
        }

        public string GetDataPointDescription(IDataPointDescriptor dataPointDescriptor)
        {
            return _getDataPointDescription(dataPointDescriptor);
        }

        public IEnumerable<IRelatedItem> GetRelatedItems(IDataPointDescriptor dataPointDescriptor,
                                                                IUserDefinedColumnsDeserializer deserializer)
        {
            return _getRelatedItems(dataPointDescriptor);
        }

        public string GetUserColumns(IDataPointDescriptor dataPointDescriptor)
        {
            return string.Empty;
        }

        /// <summary>
        /// Counts the number of data point ids that can be found from the meta data.
        /// </summary>
        /// <param name="dataPointIds">Data point IDs to count.</param>
        public int CountDataPoints(IEnumerable<int> dataPointIds)
        {
            var ids = dataPointIds.ToArray();
            if (!ids.Any())
            {
                return 0;
            }
            return _descriptors.Count(desc => ids.Contains(desc.DataPointId));
        }

        #endregion

        #region Registering

        /// <summary>
        /// Registers a root group to the data model store. This means that all groups and their
        /// child groups of the given group along with their data points and data point
        /// descriptions are registered to the model store.
        /// </summary>
        /// <exception cref="DataPointRegistrationException">Thrown when a group or one of
        /// its sub groups contain data points that are already used by another group.</exception>
        /// <exception cref="DataPointGroupRegistrationException">Thrown when an ID of a group or one
        /// of its sub groups is already used by another group.</exception>
        public void RegisterRootGroup(IDataPointGroup group)
        {
            new GroupConsistencyValidator().Validate(group);

            ProcessCandidates(group);

            _rootGroups.Add(group);

            lock (this)
            {
                _tags = null;
            }
        }

        /// <summary>
        /// Validates given group candidates and registers the group forms the candidates.
        /// </summary>
        /// <param name="group">Group collection to use as registration candidate. This group is
        /// added to internal lists as a whole, it does not copy any child groups nor any descriptors to anywhere.</param>
        private void ProcessCandidates(IDataPointGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            var isMainGroup = true;
            var addedGroups = new List<IDataPointGroup>(group.RecursiveList);
            var groupsToAdd = new DataPointGroupCollection();
            var descriptorsToAdd = new DataPointDescriptorCollection();
            foreach (var processedGroup in addedGroups)
            {
                if (_groups.Contains(processedGroup.GroupId))
                {
                    var existingGroup = _groups[processedGroup.GroupId];
                    var kindOfGroup = "";
                    if (!isMainGroup)
                    {
                        kindOfGroup = CoreExceptions.NestedGroupAlreadyRegistered;
                        kindOfGroup = string.Format(kindOfGroup, group.GroupName, group.GroupId, processedGroup.GroupId);
                    }
                    var errorMessageFormat = CoreExceptions.GroupAlreadyRegistered;
                    var errorMessage = string.Format(errorMessageFormat, processedGroup.GroupName, processedGroup.GroupId, existingGroup.GroupName);
                    throw new DataPointGroupRegistrationException(kindOfGroup + errorMessage);
                }

                ProcessDataPoints(processedGroup, descriptorsToAdd, group);
                groupsToAdd.Add(processedGroup);
                isMainGroup = false;
            }

            foreach (var groupToAdd in groupsToAdd)
            {
                _groups.Add(groupToAdd);
            }
            foreach (var descriptor in descriptorsToAdd)
            {
                _descriptors.Add(descriptor);
            }
        }

        /// <summary>
        /// Processes the candidate list of data points and validates whether the list can be registered as such.
        /// Collects all the descriptors in candidate group into a collection.
        /// </summary>
        /// <param name="processedGroup">The group which descriptors to check.</param>
        /// <param name="dataPoints">Collection where to register all other descriptors.</param>
        /// <param name="mainGroup">The main group that holds all analyzed groups.</param>
        /// <exception cref="DataPointRegistrationException">Thrown when one of the data point ids is already in
        /// use by another data point(descriptor).</exception>
        protected virtual void ProcessDataPoints(IDataPointGroup processedGroup, DataPointDescriptorCollection dataPoints, IDataPointGroup mainGroup)
        {
            foreach (var descriptor in processedGroup.DataPointDescriptors)
            {
                if (_descriptors.Contains(descriptor.DataPointId))
                {
                    var existing = _descriptors[descriptor.DataPointId];
                    var errorMessageFormat = CoreExceptions.GroupContainsAlreadyRegisteredDescriptor;
                    var errorMessage = string.Format(errorMessageFormat,
                                                     mainGroup.GroupName, mainGroup.GroupId,
                                                     descriptor.DataPointId, existing.Name, existing.GroupId,
                                                     descriptor.Name, processedGroup.GroupName);
                    throw new DataPointRegistrationException(errorMessage);
                }
                dataPoints.Add(descriptor);
            }
        }

        #endregion

        #region Tag operations

        private List<string> QueryTags()
        {
            var tagList = new List<string>();
            var groups = GetGroups();
            foreach (var group in groups)
            {
                UpdateTagList(group, tagList);
                foreach (var descr in group.DataPointDescriptors)
                {
                    UpdateTagList(descr, tagList);
                }
            }

            return tagList;
        }

        private static void UpdateTagList(ITaggable item, List<string> tagList)
        {
            foreach (var tagValue in item.Tags.Where(tagValue => !tagList.Contains(tagValue)))
            {
                tagList.Add(tagValue);
            }
        }

        #endregion
    }
}
