/*
 * Serves data point and group metadata from a DataPointEntityHandler and keeps what it has mapped
 * in caches. The constructor reads the supported locales, checks the requested one, fills the unit
 * names and builds the full group tree once. Groups in that tree are LazyLoadingDataPointGroup
 * instances that hold a reference to this handler and call GetDataPoints(groupId) when their
 * descriptors are first read. Single data points and lists of data points are looked up in a
 * separate cache and fetched from the database only when missing.
 */
using RENLEZA.Core.DataAccess.Components;
using RENLEZA.Core.DataAccess.Properties;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.DataAccess.Entities.EntityClasses;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace RENLEZA.Core.DataAccess
{
    public class CTDataHandler : DataHandlerBase<DataPointEntityHandler>, IDataPointMetaDataProvider, ISerializableDataPointMetaDataProvider
    {
        #region Fields
        /// <summary>
        /// Holds the descriptor lists per group, filled by GetDataPoints(groupId), which is the
        /// method lazy groups call back into.
        /// </summary>
        private readonly GroupItemCache _groupItemCache = new GroupItemCache();
        #region _dataPointCache
        private readonly DataPointCache _dataPointCache = new DataPointCache();
        #endregion
        #region _units
        private readonly Dictionary<int, string> _units = new Dictionary<int, string>();
        #endregion
        #region _groupCache
        private GroupModelCache _groupCache;
        #endregion
        #region _supportedCultures
        private readonly List<CultureInfo> _supportedCultures;
        #endregion
        #region _targetCulture
        private readonly CultureInfo _targetCulture;
        #endregion
        #region _dpBuilder
        /// <summary>
        /// The factory for new descriptors; the constructor replaces it only when a non-null
        /// builder is passed.
        /// </summary>
        private readonly Func<DataPointDescriptor> _dpBuilder = DataPointEntityMapper.CreateDefaultDataPointDescriptor;
        #endregion
        #endregion
        #region Properties
        internal CultureInfo TargetCulture
        {
            get { return _targetCulture; }
        }
        internal List<CultureInfo> SupportedCultures
        {
            get { return new List<CultureInfo>(_supportedCultures); }
        }
        #endregion

        #region Constructors
        public CTDataHandler(DataPointEntityHandler entityHandler, CultureInfo locale,
            Func<DataPointDescriptor> dataPointBuilder = null)
            : base(entityHandler, locale)
        {
            _dpBuilder = dataPointBuilder ?? _dpBuilder;
            // The supported locales must be loaded before ValidateLocale, which checks against
            // them; the cultures are then validated before the units and groups are loaded.
            _supportedCultures = entityHandler.GetSupportedLocales();
            ValidateLocale(locale);
            _targetCulture = locale;
            InitUnits();
            InitGroupCache();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Throws ArgumentOutOfRangeException when the locale is not supported. The message lists
        /// the English names of all supported cultures, joined with ", ".
        /// </summary>
        private void ValidateLocale(CultureInfo locale)
        {
            //try to match by locale
            if (_supportedCultures.Contains(locale)) { return; }
            //for zh-CHS try to validate again whether it matches the support culture or not
            var found = false;
            // A locale named zh-CHS is also accepted when any supported culture has that same
            // name, even if Contains did not match the CultureInfo objects.
            if (locale.Name == "zh-CHS")
            {
                found = _supportedCultures.Any(culture => culture.Name == "zh-CHS");
            }
            if (found) { return; }
            var fmt = Resources.Error_UnsupportedCulture;
            var supportedCultures = string.Join(", ", _supportedCultures.Select(culture => culture.EnglishName));
            fmt = string.Format(fmt, locale.EnglishName, supportedCultures);
            throw new ArgumentOutOfRangeException("locale", locale, fmt);
        }
        /// <summary>
        /// Builds the group tree, sets each group's data point count, and registers every group
        /// that has no parent as a root.
        /// </summary>
        private void InitGroupCache()
        {
            // The uncached overload must be used here because _groupCache is still null at this
            // point.
            var groups = GetGroups(false);
            foreach (var tuple in EntityHandler.GetGroupCounts())
            {
                var groupId = tuple.Item1;
                var childGroupCount = tuple.Item2;
                // The count's second item is stored as ChildDataPointCount, which lets the lazy
                // group answer IsEmpty and decide whether to load. Groups that are missing from
                // the count query keep a null count.
                var group = (LazyLoadingDataPointGroup) groups[groupId];
                group.ChildDataPointCount = childGroupCount;
            }
            _groupCache = new GroupModelCache();
            foreach (var root in groups.Where(group => group.ParentGroup == null))
            {
                _groupCache.RegisterRootGroup(root);
            }
        }
        private void InitUnits()
        {
            // Dictionary.Add throws if two localizations share a LocalizedParentId, so a duplicate
            // unit stops construction.
            using(var unitLocalizations = EntityHandler.GetUnitLocalizations())
            {
                foreach(UnitLocalizationEntity unitLocalization in unitLocalizations)
                {
                    _units.Add((int) unitLocalization.LocalizedParentId, unitLocalization.LocalizedName);
                }
            }
        }
        #endregion

        #region IDataPointMetaDataProvider
        #region IDataPointMetaDataProvider Members
        public DataPointDescriptorCollection GetDataPoints(int groupId)
        {
            // On a cache miss, the group's entities are mapped and stored, so later calls for the
            // same group return the same collection instance.
            var descriptors = _groupItemCache.TryGetItems(groupId);
            if (descriptors == null)
            {
                using (var entities = EntityHandler.GetDataPointEntities(groupId))
                {
                    descriptors = DataPointEntityMapper.MapDataPointEntities(entities, _dpBuilder);
                    _groupItemCache.AddItems(groupId, descriptors, true);
                }
            }
            return descriptors;
        }

        public IDataPointDescriptor GetDataPoint(int dataPointId)
        {
            // Looks up the cache by id. On a miss, it loads the entity, maps it and caches it, so
            // later lookups by id or by name can hit.
            var descriptor = _dataPointCache.TryGetDataPoint(dataPointId);
            if (descriptor == null)
            {
                var entity = EntityHandler.GetDataPointEntity(dataPointId);
                descriptor = DataPointEntityMapper.MapDataPointEntity(entity, _dpBuilder);
                _dataPointCache.AddItem(descriptor);
            }
            return descriptor;
        }

        public IDataPointDescriptor GetDataPoint(string qualifiedName)
        {
            var descriptor = _dataPointCache.TryGetDataPoint(qualifiedName);
            if (descriptor == null)
            {
                var dataPointEntity = EntityHandler.GetDataPointEntity(qualifiedName);
                descriptor = DataPointEntityMapper.MapDataPointEntity(dataPointEntity, _dpBuilder);
                _dataPointCache.AddItem(descriptor);
            }
            return descriptor;
        }

        /// <summary>
        /// Returns cached descriptors first and then the fetched ones, so the result is not in
        /// input order. A null input throws, and an empty input returns an empty sequence without a
        /// query.
        /// </summary>
        public IEnumerable<IDataPointDescriptor> GetDataPoints(IEnumerable<int> dataPointIds, bool @throw = true)
        {
            if(dataPointIds == null)
            {
                throw new ArgumentNullException("dataPointIds");
            }
            // The input is materialized once, so a lazy sequence is not enumerated again by Any,
            // ToList and the loop.
            dataPointIds = dataPointIds.ToArray();
            if(!dataPointIds.Any())
            {
                return Enumerable.Empty<IDataPointDescriptor>();
            }
            var answer = new List<IDataPointDescriptor>();

            var targets = dataPointIds.ToList();
            foreach (var dataPointId in dataPointIds)
            {
                var item = _dataPointCache.TryGetDataPoint(dataPointId);
                if (item != null)
                {
                    answer.Add(item);
                    // Remove deletes only one occurrence. With the input {3, 3, 7} and 3 cached, 3
                    // is added twice and removed twice, so only 7 is queried.
                    targets.Remove(dataPointId);
                }
            }
            if (targets.Count == 0)
            {
                return answer;
            }
            // Only the ids that are not cached are sent to the entity handler; the throw flag is
            // passed on unchanged.
            var entities = EntityHandler.GetDataPointsEntity(targets, @throw);
            foreach(DataPointEntity entity in entities)
            {
                var descriptor = DataPointEntityMapper.MapDataPointEntity(entity, _dpBuilder);
                answer.Add(descriptor);
                _dataPointCache.AddItem(descriptor);
            }
            return answer;
        }
        #endregion
        #endregion

        #region IDataPointMetaDataProvider
        #region IDataPointMetaDataProvider Members
        /// <summary>
        /// The group queries are answered only from the tree built at construction, with no further
        /// database access.
        /// </summary>
        public IDataPointGroup GetGroup(int groupId)
        {
            return _groupCache.GetGroup(groupId);
        }

        public NumericallyKeyedCollection<IDataPointGroup> GetChildGroups(int parentGroupId)
        {
            return _groupCache.GetChildGroups(parentGroupId);
        }

        public DataPointGroupCollection GetRootGroups()
        {
            return _groupCache.GetRootGroups();
        }

        public DataPointGroupCollection GetGroups()
        {
            return GetGroups(true);
        }
        #endregion
        #endregion

        #region IDataPointMetaDataProvider
        public string GetDataPointDescription(IDataPointDescriptor dataPointDescriptor)
        {
            if (dataPointDescriptor == null)
            {
                throw new ArgumentNullException("dataPointDescriptor");
            }
            // The description is read from the entity handler on every call; it is never cached.
            return EntityHandler.GetDataPointDescription(dataPointDescriptor.DataPointId);
        }
        #endregion

        #region IDataPointMetaDataProvider
        public IEnumerable<IRelatedItem> GetRelatedItems(IDataPointDescriptor dataPointDescriptor,
            IUserDefinedColumnsDeserializer deserializer)
        {
            if (dataPointDescriptor == null)
            {
                throw new ArgumentNullException("dataPointDescriptor");
            }
            // The deserializer argument is not used; related items are looked up by the data point
            // id alone.
            return EntityHandler.GetRelatedItems(dataPointDescriptor.DataPointId);
        }
        public string GetUserColumns(IDataPointDescriptor dataPointDescriptor)
        {
            if (dataPointDescriptor == null)
            {
                throw new ArgumentNullException("dataPointDescriptor");
            }
            var columnsXml = EntityHandler.GetUserColumns(dataPointDescriptor.DataPointId);
            // The XML declaration is removed, so the returned text is only the user-columns XML
            // content.
            return XmlUtil.RemoveXmlDeclaration(columnsXml);
        }
        #endregion
        #region IDataPointMetaDataProvider
        #region IDataPointMetaDataProvider Members
        public int CountDataPoints(IEnumerable<int> dataPointIds)
        {
            return EntityHandler.CountDataPoints(dataPointIds);
        }
        #endregion
        #endregion

        #region Private
        /// <summary>
        /// With useCache set to false, it reads all group entities and links each child to its
        /// parent, so the returned collection holds every group with its ChildGroups filled.
        /// </summary>
        private DataPointGroupCollection GetGroups(bool useCache)
        {
            if(useCache)
            {
                return _groupCache.GetGroups();
            }
            var rawGroups = EntityHandler.GetGroupEntities();
            var answer = CreateGroups(rawGroups);
            // CreateGroups maps the entities in the same order, so the index lines up each raw
            // entity with its mapped group.
            for(var index = 0; index < rawGroups.Count; index++)
            {
                var rawGroup = rawGroups[index];
                var group = answer.GetByIndex(index);
                if (rawGroup.ParentGroupId != null)
                {
                    // The parent is looked up by its id in this same collection, so every parent
                    // id must match a group that was loaded in the same query.
                    var parentGroup = answer[rawGroup.ParentGroupId.Value];
                    parentGroup.AddChildGroup(group);
                }
            }
            return answer;
        }
        private DataPointGroupCollection CreateGroups(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<GroupEntity> entities)
        {
            // The mapper builds each group through this factory, so every group in the tree is a
            // LazyLoadingDataPointGroup bound to this handler.
            Func<DataPointGroup> groupBuilder = CreateOnDemandGroup;
            var answer = new DataPointGroupCollection();
            for (var index = 0; index < entities.Count; index++)
            {
                answer.Add(DataPointEntityMapper.MapGroupEntity(entities[index], groupBuilder, _dpBuilder, false, false));
            }
            return answer;
        }

        private DataPointGroup CreateOnDemandGroup()
        {
            return new LazyLoadingDataPointGroup(this);
        }
    #endregion

    }
}
