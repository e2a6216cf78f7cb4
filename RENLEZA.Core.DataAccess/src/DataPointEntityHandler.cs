/*
 * Loads data points, groups, units and their localized texts from the database file through the
 * LLBLGen adapter, opening and disposing an adapter for each query. Single data point lookups set
 * either the hash (the numeric id) or the qualified name on an empty entity, build a
 * unique-constraint filter from it and fetch through TryGetDataPointEntity; a miss becomes a typed
 * exception whose message is formatted with the database file. Prefetch paths decide which related
 * rows load with each entity, and most localized sub-paths are filtered to TargetLocale.Name so
 * entities carry only the current locale's texts. Group-based queries first fetch the group, which
 * throws when the id is unknown, and then fill that group's related collection.
 */
namespace RENLEZA.Core.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using RENLEZA.Core.DataAccess.Properties;
    using RENLEZA.Core.Exceptions;
    using RENLEZA.Core.Platform;
    using RENLEZA.Core.Platform.DeviceEvents;
    using RENLEZA.DataAccess.Entities;
    using RENLEZA.DataAccess.Entities.EntityClasses;
    using RENLEZA.DataAccess.Entities.HelperClasses;
    using RENLEZA.DataAccess.Entities.TypedViewClasses;
    using SD.LLBLGen.Pro.ORMSupportClasses;

    public class DataPointEntityHandler : EntityHandlerBase
    {
        public DataPointEntityHandler(string databaseFile)
            : base(databaseFile)
        {
        }

        /// <exception cref="InvalidDataPointException"></exception>
        public DataPointEntity GetDataPointEntity(int dataPointId)
        {
            // Full prefetch including the parent group; the description is left out by the default
            // of excludeDatapointsDescription.
            return this.GetDataPointEntity(dataPointId, GetDataPointPrefetchPath(true));
        }

        /// <exception cref="InvalidDataPointQualifiedNameException"></exception>
        public DataPointEntity GetDataPointEntity(string qualifiedName)
        {
            return GetDataPointEntity(qualifiedName, GetDataPointPrefetchPath(true));
        }

        /// <exception cref="InvalidDataPointQualifiedNameException"></exception>
        private DataPointEntity GetDataPointEntity(string qualifiedName, IPrefetchPath2 prefetchPath)
        {
            // The new entity only carries the key: setting QualifiedName lets
            // ConstructFilterForUCQualifiedName build the unique-constraint predicate, and the
            // same instance is then filled by the fetch.
            DataPointEntity dataPoint = new DataPointEntity { QualifiedName = qualifiedName };
            var filter = dataPoint.ConstructFilterForUCQualifiedName();

            var found = TryGetDataPointEntity(ref dataPoint, filter, prefetchPath);

            if (!found)
            {
                string msg = Resources.Error_UnknownDataPointQualifiedName;
                msg = string.Format(msg, DatabaseFile, dataPoint.QualifiedName);
                throw new InvalidDataPointQualifiedNameException(dataPoint.QualifiedName, msg);
            }

            return dataPoint;
        }

        /// <exception cref="InvalidDataPointException"></exception>
        private DataPointEntity GetDataPointEntity(int dataPointId, IPrefetchPath2 prefetchPath)
        {
            // Hash holds the numeric data point id, and ConstructFilterForUCHash turns it into the
            // unique-constraint filter used for the fetch.
            DataPointEntity dataPoint = new DataPointEntity { Hash = dataPointId };
            var filter = dataPoint.ConstructFilterForUCHash();

            var found = TryGetDataPointEntity(ref dataPoint, filter, prefetchPath);

            if (!found)
            {
                string msg = Resources.Error_UnknownDataPointId;
                msg = string.Format(msg, DatabaseFile, dataPoint.Hash);
                throw new InvalidDataPointException(dataPoint.Hash, msg);
            }

            return dataPoint;
        }

        /// <summary>
        /// Fetches one entity through a unique constraint and fills the passed instance; related
        /// rows are only those named by prefetchPath, since the adapter is disposed before
        /// returning.
        /// </summary>
        private bool TryGetDataPointEntity(
            ref DataPointEntity entity,
            IPredicateExpression filter,
            IPrefetchPath2 prefetchPath)
        {
            using (var adapter = this.CreateAdapter())
            {
                return adapter.FetchEntityUsingUniqueConstraint(entity, filter, prefetchPath);
            }
        }

        /// <summary>
        /// Builds the path for full data point loads: localizations, enumeration values, unit,
        /// tags, roles, role relations and bit fields with their roles and localized rows, plus the
        /// parent group when includeGroups is true. Each localized sub-path is filtered on Locale,
        /// so with a target locale named "de-DE" only de-DE rows are loaded.
        /// </summary>
        private IPrefetchPath2 GetDataPointPrefetchPath(bool includeGroups, bool excludeDatapointsDescription = true)
        {
            var prefetchPath = new PrefetchPath2((int)EntityType.DataPointEntity);

            // Always include DataPointLocalizations.
            var locPrefetch = DataPointEntity.PrefetchPathLocalizations;
            var locFilter = new PredicateExpression(DataPointLocalizationFields.Locale == this.TargetLocale.Name);
            // The 0 sets no row limit on this prefetch; locFilter keeps only localizations for the
            // target locale.
            prefetchPath.Add(locPrefetch, 0, locFilter);

            if (excludeDatapointsDescription)
            {
                // This is optional, since we don't always need the description.
                locPrefetch.ExcludedIncludedFields = new ExcludeIncludeFieldsList(true)
                                                         {
                                                             // Set description as the only field to exclude.
                                                             DataPointLocalizationFields.LocalizedDescription
                                                         };
            }

            var enumPrefetch = DataPointEntity.PrefetchPathEnum;
            var enumFilter = new PredicateExpression(DPEnumerationFields.Locale == this.TargetLocale.Name);
            // The enumeration itself loads unfiltered; only its DPEnumeration children are limited
            // to the target locale.
            prefetchPath.Add(enumPrefetch).SubPath.Add(
                EnumEntity.PrefetchPathDPEnumeration, 0, enumFilter);

            // GetDataPointEntities passes false because it starts from the group; the single and
            // batch lookups pass true.
            if (includeGroups)
            {
                var groupPrefetch = DataPointEntity.PrefetchPathParentGroup;
                // Assigning locFilter builds a new predicate, so the data point localization
                // filter already added above is not changed.
                locFilter = new PredicateExpression(GroupLocalizationFields.Locale == this.TargetLocale.Name);
                groupPrefetch.SubPath.Add(GroupEntity.PrefetchPathLocalizations, 0, locFilter);
                prefetchPath.Add(groupPrefetch);
            }

            var unitPrefetch = DataPointEntity.PrefetchPathUnit;
            locFilter = new PredicateExpression(UnitLocalizationFields.Locale == this.TargetLocale.Name);
            unitPrefetch.SubPath.Add(UnitEntity.PrefetchPathLocalizations, 0, locFilter);
            prefetchPath.Add(unitPrefetch);

            // Tags, with their app tags, and roles load without any locale filter.
            prefetchPath.Add(DataPointEntity.PrefetchPathTags).SubPath.Add(
                DataPointTagEntity.PrefetchPathAppTag);

            prefetchPath.Add(DataPointEntity.PrefetchPathRoles);

            prefetchPath.Add(DataPointEntity.PrefetchPathRelationDpRole).SubPath.Add(RelationDpRoleEntity.PrefetchPathRole);

            //bitfields, roles and localized fields
            var dpBFprefetch = DataPointEntity.PrefetchPathDpBitFields;
            var dpBFRoleprefetch = DpBitFieldEntity.PrefetchPathRelationDpBfRoles;
            dpBFRoleprefetch.SubPath.Add(RelationDpBfRoleEntity.PrefetchPathRole);
            dpBFprefetch.SubPath.Add(dpBFRoleprefetch);
            var dpBFlocPrefetchFilter = new PredicateExpression(DpBitFieldLocalizedFields.Locale == this.TargetLocale.Name);
            dpBFprefetch.SubPath.Add(DpBitFieldEntity.PrefetchPathDpBitFieldsLocalized, 0, dpBFlocPrefetchFilter);
            prefetchPath.Add(dpBFprefetch);

            return prefetchPath;
        }

        /// <exception cref="InvalidDataPointGroupException"></exception>
        public EntityCollection<DataPointEntity> GetDataPointEntities(int groupId)
        {
            // Throws InvalidDataPointGroupException before any data point query when groupId is
            // unknown.
            GroupEntity group = this.GetGroupEntity(groupId);

            using (var adapter = CreateAdapter())
            {
                // Fetching into group.DataPoints with the group's relation info restricts results
                // to that group and fills the group's own collection, which is what is returned.
                var dataPoints = group.DataPoints;
                adapter.FetchEntityCollection(dataPoints, group.GetRelationInfoDataPoints(), GetDataPointPrefetchPath(false));
            }

            return group.DataPoints;
        }

        /// <exception cref="InvalidDataPointGroupException"></exception>
        public GroupEntity GetGroupEntity(int groupId)
        {
            // Constructing with the id sets the primary key that FetchEntity looks up; FetchEntity
            // returns false when no row has it.
            var group = new GroupEntity(groupId);
            using (var adapter = this.CreateAdapter())
            {
                var fetched = adapter.FetchEntity(group, this.GroupPrefetchPath);
                if (!fetched)
                {
                    string msg = Resources.Error_UnknownGroupId;
                    msg = string.Format(msg, DatabaseFile, groupId);
                    throw new InvalidDataPointGroupException(msg);
                }
            }

            return group;
        }

        /// <summary>
        /// A new path is built on each get, loading group localizations for the target locale and
        /// tags with their app tags.
        /// </summary>
        private IPrefetchPath2 GroupPrefetchPath
        {
            get
            {
                var groupPrefetchPath = new PrefetchPath2((int)EntityType.GroupEntity);
                var locPrefetch = GroupEntity.PrefetchPathLocalizations;
                var locFilter = new PredicateExpression(GroupLocalizationFields.Locale == this.TargetLocale.Name);
                groupPrefetchPath.Add(locPrefetch, 0, locFilter);
                groupPrefetchPath.Add(GroupEntity.PrefetchPathTags).SubPath.Add(GroupTagEntity.PrefetchPathAppTag);

                return groupPrefetchPath;
            }
        }

        public EntityCollection<GroupEntity> GetGroupEntities()
        {
            var groups = new EntityCollection<GroupEntity>();
            using (var adapter = CreateAdapter())
            {
                // A null bucket applies no filter, so every group in the database is returned.
                adapter.FetchEntityCollection(groups, null, this.GroupPrefetchPath);
            }

            return groups;
        }

        /// <exception cref="InvalidDataPointGroupException"></exception>
        public EntityCollection<GroupEntity> GetChildGroupEntities(int parentGroupId)
        {
            var group = this.GetGroupEntity(parentGroupId);
            using (var adapter = CreateAdapter())
            {
                var childGroups = group.ChildGroups;
                // The relation info limits the fetch to groups whose parent is this group, and
                // fills group.ChildGroups in place.
                adapter.FetchEntityCollection(childGroups, group.GetRelationInfoChildGroups(), this.GroupPrefetchPath);
            }

            return group.ChildGroups;
        }

        /// <summary>
        /// With filterByTargetCulture false each unit carries its localizations for every locale;
        /// with true only the target locale's rows load.
        /// </summary>
        public EntityCollection<UnitEntity> GetUnits(bool filterByTargetCulture)
        {
            var res = new EntityCollection<UnitEntity>();

            var prefetchPath = new PrefetchPath2((int)EntityType.UnitEntity);
            var locPrefetch = UnitEntity.PrefetchPathLocalizations;
            prefetchPath.Add(locPrefetch);
            if (filterByTargetCulture)
            {
                locPrefetch.Filter.Add(UnitLocalizationFields.Locale == this.TargetLocale.Name);
            }

            using (var adapter = CreateAdapter())
            {
                adapter.FetchEntityCollection(res, null, prefetchPath);
            }

            return res;
        }

        public EntityCollection<UnitLocalizationEntity> GetUnitLocalizations()
        {
            var res = new EntityCollection<UnitLocalizationEntity>();

            // Returns localization rows directly, filtered to the target locale, without their
            // unit entities.
            var bucket = new RelationPredicateBucket(UnitLocalizationFields.Locale == this.TargetLocale.Name);
            using (var adapter = CreateAdapter())
            {
                adapter.FetchEntityCollection(res, bucket);
            }

            return res;
        }

        /// <exception cref="InvalidDataPointException"></exception>
        public string GetDataPointDescription(int dataPointId)
        {
            // A minimal path with only the locale-filtered localizations and no field exclusion,
            // because the description is the value read.
            IPrefetchPath2 prefetchPath = new PrefetchPath2((int)EntityType.DataPointEntity);
            var locPrefetch = DataPointEntity.PrefetchPathLocalizations;
            var locFilter = new PredicateExpression(DataPointLocalizationFields.Locale == this.TargetLocale.Name);
            prefetchPath.Add(locPrefetch, 0, locFilter);

            DataPointEntity dataPointEntity = GetDataPointEntity(dataPointId, prefetchPath);
            // Single throws when the data point has no localization in the target locale or has
            // more than one.
            DataPointLocalizationEntity localization = dataPointEntity.Localizations.Single();
            return localization.LocalizedDescription;
        }

        /// <exception cref="InvalidDataPointException"></exception>
        public IEnumerable<IRelatedItem> GetRelatedItems(int dataPointId)
        {
            // An empty path loads just the data point row, which is enough because related items
            // are read from its UserDefinedColumns text.
            IPrefetchPath2 prefetchPath = new PrefetchPath2((int)EntityType.DataPointEntity);
            DataPointEntity dataPointEntity = GetDataPointEntity(dataPointId, prefetchPath);
            return dataPointEntity.GetRelatedItems();
        }

        /// <exception cref="InvalidDataPointException"></exception>
        public string GetUserColumns(int dataPointId)
        {
            IPrefetchPath2 prefetchPath = new PrefetchPath2((int)EntityType.DataPointEntity);
            DataPointEntity dataPointEntity = GetDataPointEntity(dataPointId, prefetchPath);
            return dataPointEntity.UserDefinedColumns;
        }

        internal EntityCollection<DataPointEntity> GetDataPointsEntity(IEnumerable<int> dataPointIds, bool @throw = true)
        {
            using (var adapter = this.CreateAdapter())
            {
                var result = new EntityCollection<DataPointEntity>();

                var relationPredicateBucket = new RelationPredicateBucket();
                // Restricts Hash to the given ids as an IN list.
                FieldCompareRangePredicate lookupFilter = new FieldCompareRangePredicate(DataPointFields.Hash, null, dataPointIds);
                relationPredicateBucket.PredicateExpression.Add(lookupFilter);

                var prefetchPath = GetDataPointPrefetchPath(true);
                adapter.FetchEntityCollection(result, relationPredicateBucket, prefetchPath);

                // Materialized once so Count and the loop below don't enumerate the caller's
                // sequence again.
                dataPointIds = dataPointIds.ToArray();
                if (@throw && result.Count != dataPointIds.Count())
                {
                    foreach (var id in dataPointIds)
                    {
                        var id1 = id;
                        if (result.SingleOrDefault(it => it.Hash == id1) == null) 
                        {
                            throw new InvalidDataPointException(id);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Counts stored data points whose Hash is in the list, so ids not in the database and
        /// repeated ids add nothing; an empty list returns 0 without a query.
        /// </summary>
        public int CountDataPoints(IEnumerable<int> dataPointIds)
        {
            if (dataPointIds == null)
            {
                throw new ArgumentNullException("dataPointIds");
            }
            if (!dataPointIds.Any())
            {
                return 0;
            }
            using (var adapter = this.CreateAdapter())
            {
                var filter = new FieldCompareRangePredicate(DataPointFields.Hash, null, dataPointIds);
                return (int)adapter.GetScalar(
                    DataPointFields.Hash,
                    null,
                    AggregateFunction.Count,
                    filter);
            }
        }

        /// <summary>
        /// Reads a typed view with one row per group and returns (GroupId, DataPointCount) pairs.
        /// </summary>
        public IEnumerable<Tuple<int, int>> GetGroupCounts()
        {
            using (var adapter = this.CreateAdapter())
            {
                var view = new CountChildDataPointsTypedView();
                adapter.FetchTypedView(view);

                var result = new List<Tuple<int, int>>();
                // Rows are copied into a list while the adapter is still open.
                foreach (CountChildDataPointsRow row in view.Rows)
                {
                    Tuple<int, int> tuple = Tuple.Create(row.GroupId, row.DataPointCount);
                    result.Add(tuple);
                }

                return result;
            }
        }
    }
}
