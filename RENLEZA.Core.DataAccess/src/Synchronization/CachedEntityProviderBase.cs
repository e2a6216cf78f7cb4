using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Synchronization.Providers;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.Core.Platform;
using RENLEZA.Core.DataAccess.Properties;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Base class for entity providers with in-memory caching. 
    /// </summary>
    public abstract class CachedEntityProviderBase : IWriteableDataEntityProvider, IWriteableEventEntityProvider
    {
        #region Fields
        private readonly List<SyncGroup> _rootGroups = new List<SyncGroup>();

        private readonly Dictionary<int, SyncGroup> _groupsById = new Dictionary<int, SyncGroup>();
        private readonly Dictionary<string, SyncGroup> _groupsByQName = new Dictionary<string, SyncGroup>();

        private readonly Dictionary<int, SyncDataPoint> _pointsById = new Dictionary<int, SyncDataPoint>();
        private readonly Dictionary<string, SyncDataPoint> _pointsByQName = new Dictionary<string, SyncDataPoint>();

        private readonly Dictionary<string, SyncEvent> _eventsByQName = new Dictionary<string, SyncEvent>();
        
        private readonly EntityCollection<SyncUnit> _units = new EntityCollection<SyncUnit>(SyncUnitFactory.Instance);



        private EntityCollection<AppLocaleEntity> _locales = new EntityCollection<AppLocaleEntity>(new AppLocaleEntityFactory());
        private EntityCollection<AppTagEntity> _tags = new EntityCollection<AppTagEntity>(new AppTagEntityFactory());
        private EntityCollection<AppSourceEntity> _sources = new EntityCollection<AppSourceEntity>(new AppSourceEntityFactory());

        protected readonly UserColumnDescriptorsContainer UserColumnDescriptorsContainer = new UserColumnDescriptorsContainer();

        private int _instanceIdCounter = -1;

        private readonly GroupValidator _groupValidator;
        private readonly GroupAuditor _groupAuditor;
        private readonly EventValidator _eventValidator;
        private readonly EventAuditor _eventAuditor;
        private readonly DataPointValidator _dataPointValidator;
        private readonly DataPointAuditor _dataPointAuditor;
        #endregion

        #region Query
        /// <summary>
        /// Determines whether or not the instance contains a group with the specified group ID.
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>
        /// <b>TRUE</b> if the group has been cached, otherwise <b>FALSE</b>.
        /// </returns>
        public bool ContainsGroup(int groupId)
        {
            return _groupsById.ContainsKey(groupId);
        }

        protected bool ContainsDataPoint(int dataPointId)
        {
            return _pointsById.ContainsKey(dataPointId);
        }

        /// <summary>
        /// Determines whether or not the instance contains a data point wit hthe specified source ID and qualified name.
        /// </summary>
        /// <param name="sourceId">Source ID.</param>
        /// <param name="qualifiedName">Qualified name.</param>
        /// <returns>
        /// <b>TRUE</b> if the data point has been cached, otherwise <b>FALSE</b>.
        /// </returns>
        public bool ContainsDataPoint(string sourceId, string qualifiedName)
        {
            return _pointsByQName.ContainsKey(GetQNameId(sourceId, qualifiedName));
        }

        /// <summary>
        /// Gets all cached data points for the specified group.
        /// </summary>
        /// <param name="groupId">Group ID.</param>
        /// <returns>A read-only collection of data point entities.</returns>
        public virtual EntityCollection<SyncDataPoint> GetDataPoints(int groupId)
        {
            var entities = new EntityCollection<SyncDataPoint>(SyncDataPointFactory.Instance);
            SyncGroup parent = TryGetGroup(groupId);

            if (parent != null)
            {
                SyncDataPoint point;
                foreach (var dp in parent.DataPoints)
                {
                    point = (SyncDataPoint)dp;
                    entities.Add(point);
                }
            }

            return entities;
        }

        /// <summary>
        /// Attempts to find the data point with the specified numeric ID.
        /// </summary>
        /// <param name="dataPointId">Data point ID.</param>
        /// <returns>
        /// The data point, or NULL if the data point has not been cached.
        /// </returns>
        public virtual SyncDataPoint TryGetDataPoint(int dataPointId)
        {
            SyncDataPoint dataPoint;
            var result = _pointsById.TryGetValue(dataPointId, out dataPoint);

            if (!result)
            {
                return null;
            }

            return dataPoint;
        }

        /// <summary>
        /// Attempts to find the data point with the specified source ID and qualified name. 
        /// </summary>
        /// <param name="sourceId">Source ID.</param>
        /// <param name="qualifiedName">Qualified name.</param>
        /// <returns>
        /// The data point, or NULL if the data point has not been cached.
        /// </returns>
        public virtual SyncDataPoint TryGetDataPoint(string sourceId, string qualifiedName)
        {
            var id = GetQNameId(sourceId, qualifiedName);

            SyncDataPoint dataPoint;
            var result = _pointsByQName.TryGetValue(id, out dataPoint);

            if (!result)
            {
                return null;
            }

            return dataPoint;
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the culture information used during cached mode.
        /// </summary>
        /// <value>The culture information.</value>
        public CultureInfo TargetLocale { get; set; }

        /// <summary>
        /// Gets the file name of the data store.
        /// </summary>
        /// <value>The file name property.</value>
        public string FileName { get; protected set; }

        /// <summary>
        /// Gets all cached data points.
        /// </summary>
        /// <value>The cached data points.</value>
        protected IEnumerable<SyncDataPoint> RegisteredDataPoints
        {
            get { return _pointsById.Values; }
        }

        /// <summary>
        /// Gets all cached events.
        /// </summary>
        /// <value>The cached events.</value>
        private IEnumerable<SyncEvent> RegisteredEvents
        {
            get
            {
                return _eventsByQName.Values;
            }
        }

        /// <summary>
        /// Getter and Setter for sources internal collection.
        /// </summary>
        protected EntityCollection<AppSourceEntity> SourcesInternal
        {
            get { return _sources; }
            set { _sources = value; }
        }

        /// <summary>
        /// Getter and Setter for locales internal collection.
        /// </summary>
        protected EntityCollection<AppLocaleEntity> LocalesInternal
        {
            get { return _locales; }
            set { _locales = value; }
        }

        /// <summary>
        /// Getter and Setter for tags internal collection.
        /// </summary>
        protected EntityCollection<AppTagEntity> TagsInternal
        {
            get { return _tags; }
            set { _tags = value; }
        }

        /// <summary>
        /// Getter and Setter for roles internal collection.
        /// </summary>
        protected EntityCollection<RoleEntity> RolesInternal { get; set; }

        /// <summary>
        /// Getter and Setter for enums internal collection.
        /// </summary>
        protected EntityCollection<EnumEntity> EnumsInternal { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CachedEntityProviderBase">CachedEntityProviderBase</see> class.
        /// </summary>
        protected CachedEntityProviderBase()
            : this(CultureInfo.InvariantCulture)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CachedEntityProviderBase">CachedEntityProviderBase</see> class.
        /// </summary>
        /// <param name="targetLocale">The target culture.</param>
        protected CachedEntityProviderBase(CultureInfo targetLocale)
        {
            TargetLocale = targetLocale;

            // Set up locale based on parameter if it doesn't already exist in the cache.
            if (!GetSupportedCultures().Contains(targetLocale))
            {
                RegisterCultureInternal(new AppLocaleEntity(targetLocale.Name));
            }

            _groupValidator = new GroupValidator(this);
            _groupAuditor = new GroupAuditor(this);

            _dataPointValidator = new DataPointValidator(this);
            _dataPointAuditor = new DataPointAuditor(this);

            _eventValidator = new EventValidator(this);
            _eventAuditor = new EventAuditor(this);
        }
        #endregion
        #region Registration
        /// <summary>
        /// Attempts to find the unit with the specified default name.
        /// </summary>
        /// <param name="defaultName">Default name.</param>
        /// <returns>
        /// The unit, or NULL if the unit has not been cached.
        /// </returns>
        public SyncUnit TryGetUnit(string defaultName)
        {
            if (defaultName == null)
            {
                throw new ArgumentNullException("defaultName");
            }

            return _units
                .FirstOrDefault(unit => unit.DefaultName == defaultName);
        }

        /// <summary>
        ///   Gets all units in a read-only collection.
        /// </summary>
        /// <returns>
        ///   A read-only collection containing all units.
        /// </returns>
        public EntityCollection<SyncUnit> GetUnits()
        {
            var entities = new EntityCollection<SyncUnit>(SyncUnitFactory.Instance);
            entities.AddRange(_units);
            return entities;
        }
        /// <summary>
        ///   Attempts to find the group with the specified group ID.
        /// </summary>
        /// <param name="groupId">
        ///   Group ID.
        /// </param>
        /// <returns>
        ///   The group, or NULL if the group has not been cached.
        /// </returns>
        public virtual SyncGroup TryGetGroup(int groupId)
        {
            SyncGroup result;
            var f = _groupsById.TryGetValue(groupId, out result);

            if (!f)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        ///   Attempts to find the group with the specified source ID and qualified name.
        /// </summary>
        /// <param name="sourceId">
        ///   Source ID.
        /// </param>
        /// <param name="qualifiedName">
        ///   Qualified name.
        /// </param>
        /// <returns>
        ///   The group, or NULL if the group has not been cached.
        /// </returns>
        public virtual SyncGroup TryGetGroup(string sourceId, string qualifiedName)
        {
            var qName = GetQNameId(sourceId, qualifiedName);

            SyncGroup result;
            var f = _groupsByQName.TryGetValue(qName, out result);

            if (!f)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        ///   Gets all child groups for the specified parent.
        /// </summary>
        /// <param name="parentGroupId">
        ///   Parent group ID.
        /// </param>
        /// <returns>
        ///   A read-only collection to child groups.
        /// </returns>
        public virtual EntityCollection<SyncGroup> GetChildGroups(int parentGroupId)
        {
            var entities = new EntityCollection<SyncGroup>(SyncGroupFactory.Instance);
            SyncGroup parent = TryGetGroup(parentGroupId);

            if (parent != null)
            {
                foreach (var group in parent.ChildGroups)
                {
                    var child = (SyncGroup)group;
                    entities.Add(child);
                }
            }

            return entities;
        }

        /// <summary>
        ///   Gets all cached root groups in a read-only collection.
        ///   Root groups have no parent group.
        /// </summary>
        /// <returns>
        ///   A read-only collection containing the root groups.
        /// </returns>
        public virtual EntityCollection<SyncGroup> GetRootGroups()
        {
            var entities = new EntityCollection<SyncGroup>(SyncGroupFactory.Instance);

            // Sort by qualified name for predictable order.
            foreach (var item in _rootGroups.OrderBy(s => s.QualifiedName))
            {
                entities.Add(item);
            }

            return entities;
        }

        internal IList<SyncGroup> TryGetRootGroups(string sourceId)
        {
            if (sourceId == null)
            {
                throw new ArgumentNullException("sourceId");
            }

            return _rootGroups.Where(rootGroup => rootGroup.SourceId == sourceId).ToList();
        }

        /// <summary>
        ///   Gets all cached groups in a read-only collection.
        /// </summary>
        /// <returns>
        ///   A read-only collection containing all groups.
        /// </returns>
        public virtual EntityCollection<SyncGroup> GetGroups()
        {
            var entities = new EntityCollection<SyncGroup>(SyncGroupFactory.Instance);
            foreach (var kvp in _groupsByQName)
            {
                entities.Add(kvp.Value);
            }
            return entities;
        }

        /// <summary>
        ///   Gets all cached groups in a specific source as a read-only collection.
        /// </summary>
        /// <param name="sourceId">
        ///   Source ID.
        /// </param>
        /// <returns>
        ///   A read-only collection containing the groups.
        /// </returns>
        public virtual EntityCollection<SyncGroup> GetGroups(string sourceId)
        {
            if (sourceId == null)
            {
                throw new ArgumentNullException("sourceId");
            }

            var entities = new EntityCollection<SyncGroup>(SyncGroupFactory.Instance);
            foreach (var root in TryGetRootGroups(sourceId))
            {
                foreach (var group in root.RecursiveList)
                {
                    if (group.SourceId != sourceId)
                    {
                        continue;
                    }

                    entities.Add(group);
                }
            }
            
            return entities;
        }

        /// <summary>
        ///   Gets all cached events in a read-only collection.
        /// </summary>
        /// <returns>
        ///   A read-only collection containing all events.
        /// </returns>
        public EntityCollection<SyncEvent> GetEvents()
        {
            var entities = new EntityCollection<SyncEvent>(SyncEventFactory.Instance);

            foreach (var syncEvent in RegisteredEvents)
            {
                entities.Add(syncEvent);
            }

            return entities;
        }

        /// <summary>
        ///   Gets all cached events for a specific source in a read-only collection.
        /// </summary>
        /// <param name="sourceId"> Source ID.
        /// </param>
        /// <returns>
        ///   A read-only collection containing the events.
        /// </returns>
        public EntityCollection<SyncEvent> GetEvents(string sourceId)
        {
            var entities = new EntityCollection<SyncEvent>(SyncEventFactory.Instance);

            foreach (var syncEvent in RegisteredEvents)
            {
                if (syncEvent.SourceId != sourceId)
                {
                    continue;
                }

                entities.Add(syncEvent);
            }

            return entities;
        }

        /// <summary>
        ///   Attempts to find the event with the specified source ID and qualified name.
        /// </summary>
        /// <param name="sourceId">
        ///   Source ID.
        /// </param>
        /// <param name="qualifiedName">
        ///   Qualified name.
        /// </param>
        /// <returns>
        ///   The event, or NULL if the event has not been cached.
        /// </returns>
        public SyncEvent TryGetEvent(string sourceId, string qualifiedName)
        {
            var qName = GetQNameId(sourceId, qualifiedName);

            SyncEvent result;
            var f = _eventsByQName.TryGetValue(qName, out result);

            if (!f)
            {
                return null;
            }

            return result;
        }
        
        /// <summary>
        ///   Gets the locales entity readonly collection.
        /// </summary>
        public EntityCollection<AppLocaleEntity> GetLocales()
        {
            return new EntityCollection<AppLocaleEntity>(_locales);
        }

        public List<CultureInfo> GetSupportedCultures()
        {
            return _locales
                .Select((locale) => locale.Culture)
                .ToList();
        }

        public EntityCollection<AppSourceEntity> GetSources()
        {
            var entities = new EntityCollection<AppSourceEntity>(new AppSourceEntityFactory());
            entities.AddRange(_sources);
            return entities;
        }

        public EntityCollection<AppTagEntity> GetTags()
        {
            var entities = new EntityCollection<AppTagEntity>(new AppTagEntityFactory());
            entities.AddRange(_tags);
            return entities;
        }

        public IEnumerable<RoleEntity> GetRoles()
        {
            var entities = new EntityCollection<RoleEntity>();
            entities.AddRange(RolesInternal);

            return entities;
        }

        public EntityCollection<EnumEntity> GetEnums()
        {
            var entities = new EntityCollection<EnumEntity>();

            if (EnumsInternal != null)
            {
                entities.AddRange(EnumsInternal);
            }

            return entities;
        }

        /// <summary>
        /// Gets the user define columns defined for the requested column type.
        /// </summary>
        /// <param name="columnType"></param>
        /// <returns></returns>
        public List<ColumnDescriptor> GetUserDefinedColumns(UserDefinedColumnType columnType)
        {
            return UserColumnDescriptorsContainer.GetUserDefinedColumns(columnType);
        }

        public IEnumerable<ColumnDescriptor> GetSyncColumns(UserDefinedColumnType columnType)
        {
            return UserColumnDescriptorsContainer.GetSyncColumns(columnType);
        }

        public void SetSynchColumns(UserDefinedColumnType columnType, List<ColumnDescriptor> synchColumns)
        {
            UserColumnDescriptorsContainer.SetSynchColumns(columnType, synchColumns);
        }
        #endregion
        #region Removal
        /// <summary>
        /// Attempts to find the tag with the specified name.
        /// </summary>
        /// <param name="tagName">Tag name.</param>
        /// <returns>
        /// The tag, or NULL if the tag has not been cached.
        /// </returns>
        public AppTagEntity TryGetTag(string tagName)
        {
            if (tagName == null)
            {
                throw new ArgumentNullException("tagName");
            }

            return _tags
                .FirstOrDefault(entity => string.Equals(entity.TagName, tagName));
        }

        private static string GetQNameId(string sourceId, string qualifiedName)
        {
            return string.Format("{0}-{1}", sourceId, qualifiedName);
        }
        #endregion

        #region IWriteableEntityProvider

        public bool IsDirty
        {
            get
            {
                if (UserColumnDescriptorsContainer.IsDirty)
                {
                    return true;
                }

                    if (RolesInternal != null
                            && RolesInternal.Any(entity => entity.IsDeleted || entity.CheckIfDirty()))
                    {
                        return true;
                    }

                if (_tags.Any(tag => tag.IsDeleted || tag.CheckIfDirty()))
                {
                    return true;
                }

                if (_locales.Any(locale => locale.IsDeleted || locale.CheckIfDirty()))
                {
                    return true;
                }

                if (_sources.Any(source => source.IsDeleted || source.CheckIfDirty()))
                {
                    return true;
                }

                if (_rootGroups.Any(EntityUtil.CheckIfDirty))
                {
                    return true;
                }

                if (GetEvents()
                    .Any(syncEvent => syncEvent.IsDeleted || syncEvent.CheckIfDirty()))
                {
                    return true;
                }

                if (GetEnums()
                    .Any(enumEntity => enumEntity.IsDeleted || enumEntity.CheckIfDirty()))
                {
                    return true;
                }

                foreach (var group in GetGroups())
                {
                    if (group.IsDeleted)
                    {
                        return true;
                    }

                    if (group.DataPoints.Cast<SyncDataPoint>().Any(point => point.IsDeleted))
                    {
                        return true;
                    }
                }

                return GetUnits()
                    .Any(syncUnit => syncUnit.IsDeleted || syncUnit.CheckIfDirty());
            }
        }

        #region Cache Methods

        /// <summary>
        /// Caches the specified event entity.
        /// </summary>
        /// <param name="syncEvent">The event entity.</param>
        public void CacheEvent(SyncEvent syncEvent)
        {
            var qName = GetQNameId(syncEvent.SourceId, syncEvent.QualifiedName);

            _eventsByQName.Add(qName, syncEvent);
        }

        /// <summary>
        /// Adds the group to the cache.
        /// </summary>
        /// <param name="group">The group to add to the cache.</param>
        public void CacheGroup(SyncGroup group)
        {
            var qName = GetQNameId(group.SourceId, group.QualifiedName);

            _groupsById.Add(group.GroupId, group);
            _groupsByQName.Add(qName, group);

            if (group.ParentGroupId == null)
            {
                _rootGroups.Add(group);
            }
        }

        /// <summary>
        /// Caches the specified data point.
        /// </summary>
        /// <param name="dataPoint">The data point to cache.</param>
        public void CacheDataPoint(SyncDataPoint dataPoint)
        {
            var qName = GetQNameId(dataPoint.ParentGroup.SourceId, dataPoint.QualifiedName);

            _pointsById.Add(dataPoint.Hash, dataPoint);
            _pointsByQName.Add(qName, dataPoint);
        }
        #endregion
        #region Remove/Unregister Methods

        /// <summary>
        /// Removes the event from the cache.
        /// </summary>
        /// <param name="syncEvent">The event to remove.</param>
        public void RemoveEventFromCache(SyncEvent syncEvent)
        {
            RemoveEventFromCache(syncEvent.SourceId, syncEvent.QualifiedName);
        }

        /// <summary>
        /// Removes an event from the cache.
        /// </summary>
        /// <param name="sourceId">The source id of the event to remove.</param>
        /// <param name="qualifiedName">The qualified name of the event to remove.</param>
        public void RemoveEventFromCache(string sourceId, string qualifiedName)
        {
            var qName = GetQNameId(sourceId, qualifiedName);

            _eventsByQName.Remove(qName);

        }

        /// <summary>
        /// Removes the group from the cache.
        /// </summary>
        /// <param name="group">The group to remove.</param>
        public void RemoveGroupFromCache(SyncGroup group)
        {
            RemoveGroupFromCache(group.GroupId, group.SourceId, group.QualifiedName);
        }

        /// <summary>
        /// Removes a group from the cache.
        /// </summary>
        /// <param name="groupId">The id of the group to remove.</param>
        /// <param name="sourceId">The source id of the group to remove.</param>
        /// <param name="qualifiedName">The qualified name of the group to remove.</param>
        public void RemoveGroupFromCache(int groupId, string sourceId, string qualifiedName)
        {
            var group = TryGetGroup(groupId);
            var qName = GetQNameId(sourceId, qualifiedName);

            _groupsById.Remove(groupId);
            _groupsByQName.Remove(qName);

            if (group != null && group.ParentGroupId == null)
            {
                _rootGroups.Remove(group);
            }
        }

        /// <summary>
        /// Removes the specified data point from the cache.
        /// </summary>
        /// <param name="dataPoint">The data point to remove.</param>
        public void RemovePointFromCache(SyncDataPoint dataPoint)
        {
            RemovePointFromCache(dataPoint.Hash, dataPoint.ParentGroup.SourceId, dataPoint.QualifiedName);
        }

        /// <summary>
        /// Removes the specified data point from the cache.
        /// </summary>
        /// <param name="dataPointId">The id of the data point to remove.</param>
        /// <param name="sourceId">The source id of the data point to remove.</param>
        /// <param name="qualifiedName">The qualified name of the data point to remove.</param>
        public void RemovePointFromCache(int dataPointId, string sourceId, string qualifiedName)
        {
            var qName = GetQNameId(sourceId, qualifiedName);

            _pointsById.Remove(dataPointId);
            _pointsByQName.Remove(qName);
        }
        #endregion
        #region Public Methods

        #region Registration Methods

        /// <summary>
        ///   Registers a data point source.
        /// </summary>
        /// <param name="source"> The source to register.
        /// </param>
        /// <param name="requiresRefresh">
        ///     Set to <c>TRUE</c> if the change to the <see cref="IEntityProvider"/> requires
        ///     the application to refresh its related views, otherwise <c>FALSE</c>.
        /// </param>
        /// <exception cref="System.ArgumentException">
        ///   If a source with the same ID has already been registered.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        ///   <paramref name="source"></paramref> is null.
        /// </exception>
        public virtual void RegisterSource(AppSourceEntity source, out bool requiresRefresh)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            foreach (var cached in _sources)
            {
                if (cached.SourceName != source.SourceName)
                {
                    continue;
                }

                var message = "A source with the ID '{0}' has already been registered";
                message = string.Format(message, source.SourceName);

                throw new ArgumentException(message, "source");
            }
            SourcesInternal.Add(source);
            requiresRefresh = false;
        }

        /// <summary>
        ///   Registers a data point tag.
        /// </summary>
        /// <param name="tag"> The tag to register.
        /// </param>
        /// <exception cref="System.ArgumentException">
        ///   If a tag with the same name has already been registered.
        ///   If a tag contains a comma.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        ///   <paramref name="tag"></paramref> is null.
        /// </exception>
        public virtual void RegisterTag(AppTagEntity tag)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }

            if (tag.TagName.Contains(","))
            {
                throw new ArgumentException("A tag is not allowed to contain a comma, because this character is used to separate tags.", "tag");
            }

            foreach (var registeredTag in _tags)
            {
                if (registeredTag.TagName != tag.TagName)
                {
                    continue;
                }

                var message = "A tag '{0}' has already been registered";
                message = string.Format(message, tag.TagName);

                throw new ArgumentException(message, "tag");
            }

            TagsInternal.Add(tag);
        }

        public void RegisterRole(RoleEntity roleEntity)
        {
            if (roleEntity == null)
            {
                throw new ArgumentNullException("roleEntity");
            }

            if (string.IsNullOrEmpty(roleEntity.Name))
            {
                throw new ArgumentException("RoleEntity:Name is null or empty");
            }

            if (RolesInternal.Any(r => string.Compare(r.Name, roleEntity.Name, true) == 0))
            {
                var message = "Role'{0}' has already been registered";
                message = string.Format(message, roleEntity.Name);

                throw new ArgumentException(message, "roleEntity");
            }
            RolesInternal.Add(roleEntity);
        }

        public void RegisterEnum(EnumEntity @enum)
        {
            if (@enum == null)
            {
                throw new ArgumentNullException("enum");
            }

            if (string.IsNullOrEmpty(@enum.Name))
            {
                throw new ArgumentException("EnumEntity:Name is null or empty");
            }

            if (EnumsInternal.Any(r => string.Compare(r.Name, @enum.Name, StringComparison.OrdinalIgnoreCase) == 0
                && !r.IsDeleted))
            {
                var message = "Enum'{0}' has already been registered";
                message = string.Format(message, @enum.Name);

                throw new ArgumentException(message, "enum");
            }
            EnumsInternal.Add(@enum);
        }

        #region UDC deletion/creation/update methods
        public void DeleteColumn(UserDefinedColumnType columnType, ColumnDescriptor columnToDelete)
        {
            UserColumnDescriptorsContainer.DeleteColumn(columnType, columnToDelete);

            switch (columnType)
            {
                case UserDefinedColumnType.Group:
                    foreach (var group in _groupsById.Values)
                    {
                        group.DeleteColumnValue(columnToDelete.Name);
                    }
                    break;
                case UserDefinedColumnType.DataPoint:
                    foreach (var kvp in _pointsById)
                    {
                        kvp.Value.DeleteColumnValue(columnToDelete.Name);
                    }
                    break;
                case UserDefinedColumnType.Event:
                    foreach (var kvp in _eventsByQName)
                    {
                        kvp.Value.DeleteColumnValue(columnToDelete.Name);
                    }
                    break;
                default:
                    throw new InvalidOperationException("Unknown type");
            }
        }

        public void MoveUserDefinedColumns(UserDefinedColumnType columnType, string name, int newIndex)
        {
            UserColumnDescriptorsContainer.MoveUserDefinedColumns(columnType, name, newIndex);
        }

        public void ChangeName(UserDefinedColumnType columnType, string name, string newName)
        {
            UserColumnDescriptorsContainer.ChangeName(columnType, name, newName);

            switch (columnType)
            {
                case UserDefinedColumnType.Group:
                    foreach (var group in _groupsById.Values)
                    {
                        group.ChangeColumnName();
                    }
                    break;
                case UserDefinedColumnType.DataPoint:
                    foreach (var kvp in _pointsById)
                    {
                        kvp.Value.ChangeColumnName();
                    }
                    break;
                case UserDefinedColumnType.Event:
                    foreach (var kvp in _eventsByQName)
                    {
                        kvp.Value.ChangeColumnName();
                    }
                    break;
            }
        }

        public void RegisterColumn(UserDefinedColumnType columnType, ColumnDescriptor newColumnDescriptor)
        {
            UserColumnDescriptorsContainer.RegisterColumn(columnType, newColumnDescriptor);

            switch (columnType)
            {
                case UserDefinedColumnType.Group:
                    foreach (var group in _groupsById.Values)
                    {
                        group.RegisterNewValue(newColumnDescriptor.CreateValueInstance());
                    }
                    break;
                case UserDefinedColumnType.DataPoint:
                    foreach (var kvp in _pointsById)
                    {
                        kvp.Value.RegisterNewValue(newColumnDescriptor.CreateValueInstance());
                    }
                    break;
                case UserDefinedColumnType.Event:
                    foreach (var kvp in _eventsByQName)
                    {
                        kvp.Value.RegisterNewValue(newColumnDescriptor.CreateValueInstance());
                    }
                    break;
            }
        }

        public IEnumerable<IColumnDescriptor> GetUserDefinedColumns()
        {
            List<IColumnDescriptor> columns = new List<IColumnDescriptor>();
            columns.AddRange(GetUserDefinedColumns(UserDefinedColumnType.Group));
            columns.AddRange(GetUserDefinedColumns(UserDefinedColumnType.Event));
            columns.AddRange(GetUserDefinedColumns(UserDefinedColumnType.DataPoint));

            return columns;
        }
        #endregion

        protected void RegisterCultureInternal(AppLocaleEntity locale)
        {
            if (locale == null)
            {
                throw new ArgumentNullException("locale");
            }

            if (GetSupportedCultures().Contains(locale.Culture))
            {
                var message = "The culture '{0}' is already supported";
                message = string.Format(message, locale.Culture.EnglishName);

                throw new ArgumentException(message, "locale");
            }

            // Add the culture to the internal cache if it's not already registered.
            _locales.Add(locale);
        }

        /// <summary>
        ///     Registeres a culture to work with the current data store.
        /// </summary>
        /// <param name="locale">The culture entity.</param>
        /// <param name="requiresRefresh">
        ///     Set to <c>TRUE</c> if the change to the <see cref="T:RENLEZA.Core.DataAccess.IEntityProvider">IEntityProvider</see> requires
        ///     the application to refresh its related views, otherwise <c>FALSE</c>.
        /// </param>
        public virtual void RegisterCulture(AppLocaleEntity locale, out bool requiresRefresh)
        {
            RegisterCultureInternal(locale);
            requiresRefresh = true;
        }

        /// <summary>
        /// Registers a group and adds it, its descendants and their data points to the cache.
        /// </summary>
        /// <param name="group">
        /// The group to register.
        /// </param>
        /// <param name="parentGroupId">
        /// The parent group ID.
        /// </param>
        /// <exception cref="ArgumentException">
        /// If the parent group ID is invalid.
        /// </exception>
        public void RegisterGroup(SyncGroup group, int? parentGroupId = null)
        {
            SyncGroup parentGroup = null;

            /*
                * NOTE: We don't automatically change the given parentGroupId, because this would
                * may a user thinking they registered a group into a different branch than the one
                * specified... Instead, we throw an exception.
                */
            try
            {
                if (parentGroupId != null)
                {
                    parentGroup = _groupsById[(int)parentGroupId];
                    group.ParentGroupId = parentGroupId;
                }
            }
            catch (KeyNotFoundException)
            {
                var message = Resources.Error_InvalidParentGroupId;
                message = string.Format(message, group.QualifiedName, group.GroupId, parentGroupId);

                throw new ArgumentException(message, "parentGroupId");
            }

            ProcessCandidates(group);

            // If we've made it here, all data points have been validated as
            // unique and we can safely register them.
            if (parentGroup != null)
            {
                parentGroup.ChildGroups.Add(group);
                group.ParentGroup = parentGroup;
            }
        }

        protected void ProcessCandidates(SyncGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            var groupList = new List<SyncGroup>(group.RecursiveList);
            var mappedGroups = new Dictionary<int, SyncGroup>();
            var mappedDataPoints = new Dictionary<int, SyncDataPoint>();
            bool isRoot = true;

            // First, we check for duplicate IDs and qualified names among child groups.
            // We do this only among groups, because data points can have non-unique Hash numeric ID's.
            foreach (var tempGroup in groupList)
            {
                if (mappedGroups.ContainsKey(tempGroup.GroupId))
                {
                    var duplicate = mappedGroups[tempGroup.GroupId];

                    var message = Resources.Error_DuplicatedChildGroups;
                    message = string.Format(message, group.QualifiedName, group.GroupId, tempGroup.GroupId, duplicate.QualifiedName, tempGroup.QualifiedName);

                    throw new DataPointGroupRegistrationException(message);
                }

                ValidateGroupForDuplicates(group, tempGroup, isRoot);
                ProcessDataPoints(tempGroup, mappedDataPoints, group);

                mappedGroups.Add(tempGroup.GroupId, tempGroup);

                isRoot = false;
            }

            ValidatePointCandidateDuplicates(group, mappedDataPoints);

            foreach (var kvp in mappedGroups)
            {
                var candidateGroup = kvp.Value;
                CacheGroup(candidateGroup);
                candidateGroup.Validator = _groupValidator;
                candidateGroup.AuditorToUse = _groupAuditor;
            }

            foreach (var kvp in mappedDataPoints)
            {
                var candidatePoint = kvp.Value;
                CacheDataPoint(candidatePoint);
                candidatePoint.Validator = _dataPointValidator;
                candidatePoint.AuditorToUse = _dataPointAuditor;
            }
         }
        private static void ValidatePointCandidateDuplicates(GroupEntity mainGroup, Dictionary<int, SyncDataPoint> dataPoints)
        {
            Dictionary<string, SyncDataPoint> mappedItems = new Dictionary<string, SyncDataPoint>();
            foreach (var kvp in dataPoints)
            {
                var candidatePoint = kvp.Value;
                var qName = GetQNameId(candidatePoint.ParentGroup.SourceId, candidatePoint.QualifiedName);

                if (!mappedItems.ContainsKey(qName))
                {
                    mappedItems.Add(qName, candidatePoint);
                    continue;
                }

                var message = "Group '{0}' cannot be registered: Immediate or nested data points contain the same qualified name '{1}'.";
                message = string.Format(message, mainGroup.GroupId, qName);

                throw new DataPointRegistrationException(message);
            }
        }

        private void ValidateGroupForDuplicates(GroupEntity mainGroup, GroupEntity candidate, bool isRoot)
        {
            // Check candidate group for duplicates with groups registered in the cache.
            string candidateQName = GetQNameId(candidate.SourceId, candidate.QualifiedName);

            // Group ID
            if (_groupsById.ContainsKey(candidate.GroupId))
            {
                if (isRoot)
                {
                    var message = "Cannot register root group '{0}' with qualified name '{1}': A group with the same numeric ID has already been registered with the cache.";
                    message = string.Format(message, candidate.GroupId, candidateQName);
                    throw new DataPointGroupRegistrationException(message);
                }

                var message2 = "Cannot register group '{0}' because direct or indirect child group has numeric ID '{1}' which has already been registered with the cache.";
                message2 = string.Format(message2, mainGroup.GroupId, candidate.GroupId);
                throw new DataPointGroupRegistrationException(message2);
            }

            // Qualified Name
            if (_groupsByQName.ContainsKey(candidateQName))
            {
                if (isRoot)
                {
                    var message = "Cannot register root group '{0}' with qualified name '{1}': A group with the same qualified name has already been registered with the cache.";
                    message = string.Format(message, candidate.GroupId, candidateQName);
                    throw new DataPointGroupRegistrationException(message);
                }

                var message2 = "Cannot register group '{0}' because direct or indirect child group '{1}' has qualified name '{2}' which has already been registered with the cache.";
                message2 = string.Format(message2, mainGroup.GroupId, candidate.GroupId, candidateQName);
                throw new DataPointGroupRegistrationException(message2);
            }
        }

        private void ProcessDataPoints(SyncGroup processedGroup, Dictionary<int, SyncDataPoint> dataPoints, SyncGroup mainGroup)
        {
            foreach (var dp in processedGroup.DataPoints)
            {
                var candidate = (SyncDataPoint)dp;

                // Reference the duplicate candidate (a data point with the same ID inside the processed group)
                if (dataPoints.ContainsKey(candidate.Hash))
                {
                    var duplicateCandidate = dataPoints[candidate.Hash];

                    var message = Resources.Error_DuplicateChildGroupDataPoints;
                    message = string.Format(message, mainGroup.QualifiedName, mainGroup.GroupId, candidate.Hash, duplicateCandidate.QualifiedName, duplicateCandidate.ParentGroupId, candidate.QualifiedName, processedGroup.QualifiedName);

                    throw new DataPointRegistrationException(message);
                }

                var qualifiedName = GetQNameId(candidate.ParentGroup.SourceId, candidate.QualifiedName);
                // Reference the registered datapoint with the same numeric id that we've encountered
                if (_pointsById.ContainsKey(candidate.Hash))
                {
                    var duplicateRegistered = _pointsById[candidate.Hash];

                    var message = Resources.Error_GroupWithDuplicateId;
                    message = string.Format(message, mainGroup.QualifiedName, mainGroup.GroupId, candidate.Hash, duplicateRegistered.QualifiedName, duplicateRegistered.ParentGroupId, candidate.QualifiedName, processedGroup.QualifiedName);

                    throw new DataPointRegistrationException(message);
                }

                // Reference the registered datapoint with the same qualified name inside a different group we've encountered
                if (_pointsByQName.ContainsKey(qualifiedName))
                {
                    var duplicateRegistered = _pointsByQName[qualifiedName];

                    var message = Resources.Error_GroupWithDuplicateQName;
                    message = string.Format(message, mainGroup.QualifiedName, mainGroup.GroupId, qualifiedName, duplicateRegistered.Hash, duplicateRegistered.ParentGroupId, candidate.Hash, processedGroup.QualifiedName);

                    throw new DataPointRegistrationException(message);
                }

                dataPoints.Add(candidate.Hash, candidate);
            }
        }

        /// <summary>
        /// Registers a data point and adds it to the cache.
        /// </summary>
        /// <param name="dataPoint">
        /// The data point to register.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The data point is null
        /// </exception>        
        /// <exception cref="ArgumentException">
        /// The parent group of the data point has not been registered.
        /// </exception>
        /// <exception cref="DataPointRegistrationException">
        /// The data point already exists.
        /// </exception>
        public virtual void RegisterDataPoint(SyncDataPoint dataPoint)
        {
            if (dataPoint == null)
            {
                throw new ArgumentNullException("dataPoint");
            }

            // Check for already registered data point

            if (_pointsById.ContainsKey(dataPoint.Hash))
            {
                var message = "Cannot register data point '{0}': A data point with the same numeric ID has already been registered.";
                message = string.Format(message, dataPoint.Hash);

                throw new DataPointRegistrationException(message);
            }

            var parentGroup = TryGetGroup(dataPoint.ParentGroupId);

            if (parentGroup == null)
            {
                var message = "Cannot register data point '{0}' with qualified name '{1}': Parent group ID '{2}' not found.";
                message = string.Format(message, dataPoint.Hash, dataPoint.QualifiedName, dataPoint.ParentGroupId);

                throw new ArgumentException(message, "dataPoint");
            }

            if (dataPoint.ParentGroup == null)
            {
                dataPoint.ParentGroup = parentGroup;
            }

            // Key datapoint inside cache with source id
            var sourceId = parentGroup.SourceId;
            var qName = GetQNameId(sourceId, dataPoint.QualifiedName);

            if (_pointsByQName.ContainsKey(qName))
            {
                var message = "Cannot register data point '{0}' with qualified name '{1}': A data point with the same qualified name has already been registered.";
                message = string.Format(message, dataPoint.Hash, qName);

                throw new DataPointRegistrationException(message);
            }

            // Registration success, register and add to cache
            CacheDataPoint(dataPoint);

            // Set auditor & validator used with by augmented ORM
            dataPoint.Validator = _dataPointValidator;
            dataPoint.AuditorToUse = _dataPointAuditor;
        }

        /// <summary>
        /// Registers a unit and adds it to the cache.
        /// </summary>
        /// <param name="unit">The unit to register.</param>
        public void RegisterUnit(SyncUnit unit)
        {
            _units.Add(unit);
        }

        /// <summary>
        /// Registers an event and adds it to the cache.
        /// </summary>
        /// <param name="eventEntity">The event entity to register.</param>
        /// <exception cref="ArgumentNullException">
        /// The event entity to register is null.
        /// </exception>
        /// <exception cref="DataPointRegistrationException">
        ///  The event already exist.
        /// </exception>
        public void RegisterEvent(SyncEvent eventEntity)
        {
            if (eventEntity == null)
            {
                throw new ArgumentNullException("eventEntity");
            }

            var qName = GetQNameId(eventEntity.SourceId, eventEntity.QualifiedName);

            // Check if event already exists.
            if (_eventsByQName.ContainsKey(qName))
            {
                var message = "Cannot register event '{0}' with qualified name '{1}': An event with the same qualified name has already been registered.";
                message = string.Format(message, eventEntity.Id, qName);

                throw new DataPointRegistrationException(message);
            }

            // Register and add to cache if it doesn't already exist.
            CacheEvent(eventEntity);

            // Set auditor & validator used with by augmented ORM
            eventEntity.Validator = _eventValidator;
            eventEntity.AuditorToUse = _eventAuditor;
        }

        #endregion

        #region Unregister Methods
        /// <summary>
        /// Unregisters a group.
        /// </summary>
        /// <param name="group">Group to remove from the provider.</param>
        /// <returns>
        /// TRUE if the group was successfully removed from the cache.
        /// FALSE if the group does not exist.
        /// </returns>
        public bool UnregisterGroup(SyncGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            if (!_groupsById.ContainsKey(group.GroupId))
            {
                return false;
            }

            foreach (var child in group.RecursiveList)
            {
                RemoveGroupFromCache(child);
                if (child.SyncItem != null)
                {
                    child.ResetSynchronizationLinks(SyncStatus.Undefined);
                }
                child.Validator = null;
                child.AuditorToUse = null;

                foreach (var dp in child.DataPoints)
                {
                    var point = (SyncDataPoint)dp;
                    UnregisterDataPoint(point);
                }
            }

            if (group.ParentGroupId != null)
            {
                var parentGroup = TryGetGroup((int)group.ParentGroupId);

                if (parentGroup != null)
                {
                    parentGroup.ChildGroups.Remove(group);
                }
                else
                {
                    group.ParentGroup = null;
                }
            }

            return true;
        }

        /// <summary>
        /// Unreigsters a data point.
        /// </summary>
        /// <param name="dataPoint">
        /// The data point to remove from the provider.
        /// </param>
        /// <returns>
        /// TRUE if the data point was successfully removed from the provider, otherwise FALSE.
        /// </returns>
        public bool UnregisterDataPoint(SyncDataPoint dataPoint)
        {
            var removedById = _pointsById.Remove(dataPoint.Hash);

            if (removedById)
            {
                var qualifiedName = GetQNameId(
                    dataPoint.ParentGroup.SourceId,
                    dataPoint.QualifiedName
                    );

                _pointsByQName.Remove(qualifiedName);
            }

            // Resetting the parent group happens only after we've removed the data point from inside the cache's own
            // data structures. This prevents an error that may occur if the data point can't be removed based on the
            // qualified name lookup path.
            if (dataPoint.ParentGroup != null && ContainsGroup(dataPoint.ParentGroupId))
            {
                dataPoint.ParentGroup = null;
            }

            // Remove from ORM-specific processing
            dataPoint.Validator = null;
            dataPoint.AuditorToUse = null;

            return removedById;
        }

        /// <summary>
        /// Unregisters a unit.
        /// </summary>
        /// <param name="unit">Unit to unregister.</param>
        /// <returns>
        /// TRUE if the unit was successfully removed from the provider, otherwise FALSE.
        /// </returns>
        public bool UnregisterUnit(SyncUnit unit)
        {
            return _units.Remove(unit);
        }

        /// <summary>
        /// Unregisters an event from the cache.
        /// </summary>
        /// <param name="syncEvent">The event to remove.</param>
        /// <returns>
        /// TRUE if the event was successfully removed from the provider, otherwise FALSE.
        /// </returns>
        public bool UnregisterEvent(SyncEvent syncEvent)
        {
            var result = _eventsByQName.Remove(GetQNameId(syncEvent.SourceId, syncEvent.QualifiedName));

            syncEvent.AuditorToUse = null;
            syncEvent.Validator = null;

            return result;
        }
        #endregion

        #region Entity Movement Related Methods

        /// <summary>
        /// Moves a group entity into the target parent entity.
        /// </summary>
        /// <param name="movedGroup">The child entity to move.</param>
        /// <param name="parentGroup">The parent entity to move to.</param>
        /// <exception cref="ArgumentNullException">Moved group is NULL</exception>
        /// <exception cref="InvalidOperationException">
        /// The moved group is a descendant of the target parent, would become an infinite loop.
        /// </exception>
        public void MoveGroup(SyncGroup movedGroup, SyncGroup parentGroup)
        {
            if (movedGroup == null)
            {
                throw new ArgumentNullException("movedGroup");
            }

            // Move to [x]
            if (parentGroup != null)
            {
                if (parentGroup.IsChildOf(movedGroup) || (ReferenceEquals(movedGroup, parentGroup)))
                {
                    var message = "Cannot move group '{0}' into group '{1}': '{1}' is descendant of '{0}'.";
                    message = string.Format(message, movedGroup.QualifiedName, parentGroup.QualifiedName);

                    throw new InvalidOperationException(message);
                }

                // Remove from root groups
                _rootGroups.Remove(movedGroup);
                parentGroup.ChildGroups.Add(movedGroup);
                return;
            }

            // Move to root, to do this, we need to manually re-cache to register
            // it inside the private root list.
            RemoveGroupFromCache(movedGroup);
            movedGroup.ParentGroup = null;
            CacheGroup(movedGroup);
        }

        /// <summary>
        /// Moves a data point entity into the target parent.
        /// </summary>
        /// <param name="dataPoint">The data point entity.</param>
        /// <param name="parentGroup">The parent entity to move to.</param>
        /// <exception cref="ArgumentNullException">Moved data point is NULL</exception>
        public void MoveDataPoint(SyncDataPoint dataPoint, SyncGroup parentGroup)
        {
            if (dataPoint == null)
            {
                throw new ArgumentNullException("dataPoint");
            }
            
            if (parentGroup == null)
            {
                dataPoint.ParentGroup = null;
                return;
            }

            parentGroup.DataPoints.Add(dataPoint);
        }
        #endregion

        #region Instance Creation
        private int GetInstanceId()
        {
            return Interlocked.Decrement(ref _instanceIdCounter);
        }

        /// <summary>
        /// Creates a new group with an unused numeric ID.
        /// </summary>
        /// <returns>A group.</returns>
        public SyncGroup CreateGroupInstance()
        {
            int unusedId;
            do
            {
                unusedId = GetInstanceId();
            } while (ContainsGroup(unusedId));

            var columns = UserColumnDescriptorsContainer.GetUserDefinedColumns(UserDefinedColumnType.Group);
            var group = new SyncGroup(unusedId);
            foreach (var columnDescriptor in columns)
            {
                group.RegisterNewValue(columnDescriptor.CreateValueInstance());
            }

            return group;
        }

        /// <summary>
        /// Creates a new data point with an unused numeric ID.
        /// </summary>
        /// <returns>A data point.</returns>
        public SyncDataPoint CreateDataPointInstance()
        {
            int unusedId;
            do
            {
                unusedId = GetInstanceId();
            } while (ContainsDataPoint(unusedId));


            var dataPoint = new SyncDataPoint() { Hash = unusedId };
            var columns = UserColumnDescriptorsContainer.GetUserDefinedColumns(UserDefinedColumnType.DataPoint);
            foreach (var columnDescriptor in columns)
            {
                dataPoint.RegisterNewValue(columnDescriptor.CreateValueInstance());
            }

            return dataPoint;
        }
        #endregion
        #region Writing

        /// <summary>
        /// Updates the underlying data store with using a Dispatcher instance.
        /// </summary>
        public virtual void Update(System.Windows.Threading.Dispatcher dispatcher)
        {
            throw new InvalidOperationException("Thread safe version of update was not implemented");
        }

        public abstract void Update();
        #endregion
        #endregion
        #endregion
    }
}
