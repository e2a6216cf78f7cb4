/*
 * Loads the contents of one sync-data database file into the base provider's in-memory caches and
 * writes edits made to the cached entities back to that file. The constructor checks the file,
 * builds a connection string and reads everything through one adapter: locales, sources, tags,
 * roles, enums, user-defined column definitions, events, groups with their data points, and units.
 * Column descriptors and units are linked to the entities before and after registration. Update
 * walks every cached collection and sorts entities by their new, dirty or deleted flags into one
 * unit of work and an update package. It drops changed entities from the cache, commits, and
 * re-caches them. If the commit fails, deleted entities are restored and the exception is
 * rethrown; if it succeeds, deleted entities are pruned from memory. Static helpers add default
 * localizations in a newly registered culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using RENLEZA.Core.Common;
using RENLEZA.Core.DataAccess.Properties;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.Core.Util;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.DatabaseSpecific;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Holds entities read from a single database file; the instance owns the connection string and
    /// the raw user-defined column rows that Update compares against.
    /// </summary>
    public class CachedSyncDataEntityProvider : CachedEntityProviderBase
    {
        /// <summary>
        /// Derived once from the file path in the constructor; every adapter returned by
        /// CreateAdapter connects with it.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// Raw column-definition rows; Update(uow, type) picks one row per column type by matching
        /// its Id to the enum value and compares its stored serialized text with the container's
        /// current serialization.
        /// </summary>
        private IEnumerable<UserDefinedColumnsEntity> _columns;

        /// <summary>
        /// Reads all data eagerly, so a constructed instance is either fully populated or the
        /// constructor has thrown.
        /// </summary>
        public CachedSyncDataEntityProvider(string databaseFile)
        {
            if(databaseFile == null)
                throw new System.ArgumentNullException("databaseFile");

            // The existence check runs before the connection string is built, so a missing file
            // surfaces as FileNotFoundException whose message has the path formatted into the
            // resource text.
            if(!File.Exists(databaseFile))
            {
                string err = Resources.Error_DatabaseFileNotFound;
                err = string.Format(err, databaseFile);
                throw new FileNotFoundException(err, databaseFile);
            }

            FileName = databaseFile;
            _connectionString = DatabaseConnectionStringUtil.GetConnectionString(databaseFile);

            ReadData();
        }

        /// <summary>
        /// Order matters here: column descriptors are deserialized into the container before any
        /// column value is linked, and data points are registered before units are linked to them
        /// through RegisteredDataPoints.
        /// </summary>
        private void ReadData()
        {
            using(var adapter = CreateAdapter())
            {
                // One Context is shared by every fetch below, so a row reached through different
                // reads resolves to a single entity instance.
                Context context = new Context();

                LocalesInternal = ReadOnlyEntityUtil.ReadLocales(adapter);
                SourcesInternal = ReadOnlyEntityUtil.ReadSources(adapter);
                TagsInternal = ReadOnlyEntityUtil.ReadTags(adapter, context);
                
                RolesInternal = ReadRoles(adapter, context);

                EnumsInternal = ReadEnums(adapter, context);

                _columns = ReadUserDefinedColumns(adapter, context);
                // Must run before LinkUserColumnDescriptors, which looks descriptors up by name in
                // this container.
                UserColumnDescriptorsContainer.DeserializeColumns(_columns);

                EntityCollection<SyncEvent> eventEntities = ReadEvents(adapter, context);
                foreach(SyncEvent evt in eventEntities)
                    RegisterEvent(evt);

                // the structure of the adapter requires us to read manually in parent-child order and link those ourselves,
                // which works in this use case because we don't fetch any potentially reccuring relation contents besides localizations,
                // which don't exist in syncdata
                List<SyncGroup> groupEntities = EntityUtil.ReadGroupsAndDataPoints(adapter, false, null, context);
                // Linking happens before registration, so entities enter the cache with their
                // descriptors already set.
                LinkUserColumnDescriptors(groupEntities);
                LinkUserColumnDescriptors(eventEntities);
                var unitEntities = EntityUtil.ReadUnits(adapter, null, context);

                foreach(var group in groupEntities)
                    RegisterGroup(group);

                foreach(SyncUnit unit in unitEntities)
                    RegisterUnit(unit);

                // Runs after the registration loops, because it reads the data points through the
                // provider's registered set rather than the local list.
                EntityUtil.LinkDataPointUnits(RegisteredDataPoints, unitEntities);
            }
        }

        /// <summary>
        /// Fetches every role with no filter; the collection is added to the context only when one
        /// is given.
        /// </summary>
        private static EntityCollection<RoleEntity> ReadRoles(DataAccessAdapter adapter, Context context)
        {
            var collection = new EntityCollection<RoleEntity>(new RoleEntityFactory());

            if(context != null)
                context.Add(collection);

            adapter.FetchEntityCollection(collection, null);

            return collection;
        }


        /// <summary>
        /// The prefetch path loads each enum's DPEnumeration rows together with the enums;
        /// CreateDataLocalizations later scans those rows for their indexes.
        /// </summary>
        private static EntityCollection<EnumEntity> ReadEnums(DataAccessAdapter adapter, Context context)
        {
            var path = new PrefetchPath2((int) EntityType.EnumEntity);
            path.Add(EnumEntity.PrefetchPathDPEnumeration, new DPEnumerationEntityFactory());

            var collection = new EntityCollection<EnumEntity>(new EnumEntityFactory());
            if(context != null)
                context.Add(collection);

            adapter.FetchEntityCollection(collection, null, path);

            return collection;
        }


        /// <summary>
        /// Fetches every row; Update later expects exactly one row per UserDefinedColumnType,
        /// because Single throws when a type's row is missing or duplicated.
        /// </summary>
        private static IEnumerable<UserDefinedColumnsEntity> ReadUserDefinedColumns(DataAccessAdapter adapter, Context context)
        {
            var collection = new EntityCollection<UserDefinedColumnsEntity>(new UserDefinedColumnsEntityFactory());
            if(context != null)
                context.Add(collection);

            adapter.FetchEntityCollection(collection, null);

            return collection;
        }

        /// <summary>
        /// Events come back sorted by qualified name, each with its tags (and their app tag) and
        /// its localizations sorted by locale; passing 0 as the item limit fetches all rows.
        /// </summary>
        private static EntityCollection<SyncEvent> ReadEvents(DataAccessAdapter adapter, Context context)
        {
            IPrefetchPath2 prefetchPath = new PrefetchPath2((int)EntityType.EventEntity);
            prefetchPath.Add(EventEntity.PrefetchPathTags).SubPath.Add(EventTagEntity.PrefetchPathAppTag);
            IPrefetchPathElement2 localizations = EventEntity.PrefetchPathLocalizations;
            localizations.Sorter.Add(EventLocalizationFields.Locale | SortOperator.Ascending);
            prefetchPath.Add(localizations);

            // The SyncEventFactory makes the fetched rows materialize as SyncEvent instances,
            // which the rest of this class casts to.
            var evts = new EntityCollection<SyncEvent>(SyncEventFactory.Instance);

            if(context != null)
                context.Add(evts);

            ISortExpression sorter = new SortExpression(EventFields.QualifiedName | SortOperator.Ascending);
            adapter.FetchEntityCollection(evts, null, 0, sorter, prefetchPath);
            return evts;
        }

        /// <summary>
        /// Sets each event column value's Descriptor to the one Event descriptor with the same
        /// name; Single throws when no descriptor or more than one descriptor carries that name.
        /// </summary>
        private void LinkUserColumnDescriptors(IEnumerable<SyncEvent> eventEntities)
        {
            foreach(SyncEvent evt in eventEntities)
            {
                List<UserDefinedColumnValue> columnValues = evt.ColumnsList.ToList();
                columnValues.ForEach(column =>
                {
                    column.Descriptor = UserColumnDescriptorsContainer.GetUserDefinedColumns(UserDefinedColumnType.Event)
                        .Single(desc => desc.Name == column.Name);
                });
            }
        }

        /// <summary>
        /// Same name-based linking for groups and their data points, using the Group and DataPoint
        /// descriptor lists; Cast throws if a data point is not a SyncDataPoint.
        /// </summary>
        private void LinkUserColumnDescriptors(IEnumerable<SyncGroup> groups)
        {
            foreach(SyncGroup group in groups)
            {
                var groupUserColumnsDescriptors =
                    UserColumnDescriptorsContainer.GetUserDefinedColumns(UserDefinedColumnType.Group);
                group.ColumnsList.ToList().ForEach(column =>
                {
                    column.Descriptor = groupUserColumnsDescriptors.Single(desc => desc.Name == column.Name);
                });

                foreach(SyncDataPoint point in group.DataPoints.Cast<SyncDataPoint>())
                {
                    var dpUserColumnsDescriptors =
                        UserColumnDescriptorsContainer.GetUserDefinedColumns(UserDefinedColumnType.DataPoint);
                    point.ColumnsList.ToList().ForEach(column =>
                    {
                        column.Descriptor =
                            dpUserColumnsDescriptors.Single(desc => desc.Name == column.Name);
                    });
                }
            }
        }

        /// <summary>
        /// Returns a new adapter on each call; ReadData and Update dispose theirs with using.
        /// </summary>
        public DataAccessAdapter CreateAdapter()
        {
            return new DataAccessAdapter(_connectionString);
        }

        /// <summary>
        /// After base registration, adds default localizations in the new culture to the cached
        /// groups, data points, units, enums and events. requiresRefresh is then forced to false,
        /// whatever the base set.
        /// </summary>
        public override void RegisterCulture(AppLocaleEntity locale, out bool requiresRefresh)
        {
            base.RegisterCulture(locale, out requiresRefresh);

            CreateDataLocalizations(locale.Culture, this);
            CreateEventLocalizations(locale.Culture, this);

            requiresRefresh = false;
        }

        /// <summary>
        /// Gives each group and data point a localization in the culture, named by
        /// GetDefaultLocalizedName. Each new localization copies its owner's IsNew flag.
        /// </summary>
        public static void CreateDataLocalizations(CultureInfo culture, IDataEntityProvider dataProvider)
        {
            foreach(SyncGroup group in dataProvider.GetGroups())
            {
                GroupLocalizationEntity loc = group.Localizations.AddNew();
                loc.Locale = culture.Name;
                loc.LocalizedName = EntityUtil.GetDefaultLocalizedName(group, group.QualifiedName);
                loc.IsNew = group.IsNew;

                foreach(DataPointEntity point in group.DataPoints)
                {
                    DataPointLocalizationEntity pLoc = point.Localizations.AddNew();
                    pLoc.Locale = culture.Name;
                    pLoc.LocalizedName = EntityUtil.GetDefaultLocalizedName(point, point.QualifiedName);
                    pLoc.IsNew = point.IsNew;
                }
            }

            // create localizations for already registered units
            var units = dataProvider.GetUnits();
            foreach(SyncUnit unit in units)
            {
                // Unit localizations are built from the unit id and culture name and take the
                // unit's DefaultName as their text.
                var loc = new UnitLocalizationEntity(unit.UnitId, culture.Name);
                loc.LocalizedName = unit.DefaultName;
                unit.Localizations.Add(loc);
                loc.IsNew = unit.IsNew;
            }

            // create enumerations for already registered enums
            var enums = dataProvider.GetEnums();
            // For each distinct EnumIndex of an enum, a value already present in this locale is
            // kept by clearing its deleted flag; otherwise a new value is added. Example: indexes
            // 0 and 1 exist in "en", and index 1 in "de" is marked deleted. Registering "de"
            // un-deletes index 1 and adds a "de" value for index 0. SingleOrDefault throws if two
            // values share an index and locale.
            foreach(EnumEntity evt in enums)
            {
                short[] indicies = evt.DPEnumeration.Select(en => en.EnumIndex).Distinct().ToArray();
                foreach(short index in indicies)
                {
                    DPEnumerationEntity locEnumValue = evt.DPEnumeration
                        .SingleOrDefault(dpe => dpe.EnumIndex == index && dpe.Locale == culture.Name);
                    if(locEnumValue != null)
                    {
                        locEnumValue.IsDeleted = false;
                        continue;
                    }
                    locEnumValue = evt.DPEnumeration.AddNew();
                    locEnumValue.Locale = culture.Name;
                    locEnumValue.EnumIndex = index;
                }
            }
        }

        /// <summary>
        /// Adds one default-named localization per event in the culture, copying the event's IsNew
        /// flag.
        /// </summary>
        public static void CreateEventLocalizations(CultureInfo culture, IEventEntityProvider eventProvider)
        {
            foreach(SyncEvent evt in eventProvider.GetEvents())
            {
                EventLocalizationEntity loc = evt.Localizations.AddNew();
                loc.Locale = culture.Name;
                loc.LocalizedName = EntityUtil.GetDefaultLocalizedName(evt, evt.QualifiedName);
                loc.IsNew = evt.IsNew;
            }
        }

        /// <summary>
        /// Runs the full update with no dispatcher, so deleted locales leave the cache before this
        /// call returns.
        /// </summary>
        public override void Update()
        {
            Update(null);
        }

        private void UpdateColumns(UnitOfWork2 uow)
        {
            Update(uow, UserDefinedColumnType.Group);
            Update(uow, UserDefinedColumnType.Event);
            Update(uow, UserDefinedColumnType.DataPoint);
        }

        /// <summary>
        /// Queues a column row for save only when its stored serialized text differs from the
        /// container's current serialization, so unchanged column definitions cause no write.
        /// </summary>
        private void Update(UnitOfWork2 uow, UserDefinedColumnType type)
        {
            UserDefinedColumnsEntity specificTypeColumns = _columns.Single(col => col.Id == (int)type);
            string existingSerializedColumns = specificTypeColumns.UserDefinedColumns;
            string newSerializedColumns = UserColumnDescriptorsContainer.SerializeColumns(type);
            if(existingSerializedColumns != newSerializedColumns)
            {
                specificTypeColumns.UserDefinedColumns = newSerializedColumns;
                uow.AddForSave(specificTypeColumns, true);
            }
        }

        /// <summary>
        /// For each tag, strips deleted data point, group and event links from its link
        /// collections, then drops the tag from TagsInternal if the tag itself is deleted. The
        /// ToList snapshots let links be removed without changing the collection being enumerated.
        /// </summary>
        private void RefreshAppTags()
        {
            EntityCollection<AppTagEntity> tags = GetTags();

            foreach(AppTagEntity t in tags)
            {
                List<DataPointTagEntity> deletedDpTags = t.DataPointTag.Where(t2 => t2.IsDeleted).ToList();
                foreach(DataPointTagEntity deletedTag in deletedDpTags)
                    t.DataPointTag.Remove(deletedTag);

                List<GroupTagEntity> deletedGroupTags = t.GroupTag.Where(t2 => t2.IsDeleted).ToList();
                foreach(GroupTagEntity deletedGroupTag in deletedGroupTags)
                    t.GroupTag.Remove(deletedGroupTag);

                List<EventTagEntity> deletedEventTags = t.EventTag.Where(t2 => t2.IsDeleted).ToList();
                foreach(EventTagEntity deletedTag in deletedEventTags)
                    t.EventTag.Remove(deletedTag);

                if(t.IsDeleted)
                    TagsInternal.Remove(t);
            }
        }

        /// <summary>
        /// Everything is queued into one unit of work and committed in a single call. Cache entries
        /// for changed entities are rebuilt after the commit. In-memory removal of deleted entities
        /// happens only once the commit has succeeded.
        /// </summary>
        public override void Update(Dispatcher dispatcher)
        {
            // The update package records what changed, so cache maintenance and failure recovery
            // can run after the commit.
            UnitOfWork2 uow = new UnitOfWork2();
            EntityUpdatePackage updates = new EntityUpdatePackage();

            // These four only queue work; the matching in-memory removals run after a successful
            // commit.
            ProcessSourceUpdates(uow);
            ProcessCultureUpdates(uow);
            ProcessTagUpdates(uow);
            ProcessRolesUpdates(uow);

            // Events and units are unregistered from the cache right here, before the commit. An
            // in-use unit marked deleted throws before anything is committed.
            ProcessEventUpdates(updates, uow);
            ProcessUnitUpdates(updates, uow);
            UpdateColumns(uow); //doesn't participate in updatepackage workflow

            // Every root group is saved recursively. Deleted roots are recorded for deletion; the
            // others are walked by ProcessUpdatedGroups, which gathers changes from the whole
            // subtree.
            foreach(SyncGroup group in GetRootGroups())
            {
                if(group.IsDeleted)
                    updates.DeletedGroups.Add(group);
                else
                    ProcessUpdatedGroups(group, updates);

                uow.AddForSave(group, true);
            }

            // we process this manually because it's not in the default UoW scope
            foreach(SyncGroup group in updates.ChangedGroups)
                RemoveGroupFromCache(group);

            // Changed data points and inserted events, like changed groups above, are taken out of
            // the cache before the commit. They are cached again after it, whether or not the
            // commit succeeded.
            foreach(SyncDataPoint dp in updates.ChangedDataPoints)
                RemovePointFromCache(dp);

            foreach(SyncEvent evt in updates.InsertedEvents)
                RemoveEventFromCache(evt);

            // Deleted groups and data points are queued for delete and unregistered now; the
            // failure path below registers them again.
            foreach(SyncGroup group in updates.DeletedGroups)
            {
                uow.AddForDelete(group);
                UnregisterGroup(group);
            }
            foreach(SyncDataPoint point in updates.DeletedDataPoints)
            {
                uow.AddForDelete(point);
                UnregisterDataPoint(point);
            }
            // Collected from events, groups and data points during processing.
            foreach(IEntityTag tag in updates.DeletedTags)
                uow.AddForDelete(tag);

            foreach(Pair<SyncDataPoint, DPEnumerationEntity> eEnum in updates.DeletedEnums)
                uow.AddForDelete(eEnum.Second);

            foreach(var es in updates.DeletedBitFields)//also cleanup... (respective localizations)
            {
                uow.AddForDelete(es.Second);
                // The ToList call forces the Select to run, so each localized row of a deleted bit
                // field is also queued for delete.
                es.Second.DpBitFieldsLocalized.Select(bfl => uow.AddForDelete(bfl)).ToList();
            }

            // Localized bit-field rows deleted on their own, gathered by ProcessUpdateBitFields.
            foreach(var bfm in updates.DeletedBitFieldLocalized)
            {
                uow.AddForDelete(bfm);
            }


            // Runs after group processing and also fills DeletedDpEnumerations, which the failure
            // path uses to put enum values back.
            ProcessEnumUpdates(uow, updates);

            // The commit's exception is captured rather than allowed to propagate, so re-caching
            // below still runs before it is rethrown; passing true lets the unit of work commit
            // its own transaction.
            Exception updateException = null;
            using(var adapter = CreateAdapter())
            {
                try
                {
                    uow.Commit(adapter, true);
                }
                catch(Exception ex)
                {
                    updateException = ex;
                }
            }

            // re-cache entities for the next cycle     
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach(SyncGroup group in updates.ChangedGroups)
                CacheGroup(group);

            foreach(SyncDataPoint dp in updates.ChangedDataPoints)
                CacheDataPoint(dp);

            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach(SyncEvent evt in updates.InsertedEvents)
                CacheEvent(evt);

            // the problem is that we can't silently ignore a conflict and restore backups as it could mean all hell
            // breaks loose because you never know which fields were saved before the conflict stopped the rest;
            // instead we log it for debug purposes and rethrow it, hoping that the app has a way most users can get
            // their app to recover from (e.g., retry update, restart, reload, ...)
            if(updateException != null) // if saving failed...
            {
                //...re-register entities manually and rethrow exception for user-specific decision what they want to do
                foreach(SyncGroup group in updates.DeletedGroups)
                {
                    // The Contains checks avoid registering an entity twice; groups go back under
                    // their ParentGroupId, and data points are looked up by Hash.
                    if(!ContainsGroup(group.GroupId))
                        RegisterGroup(group, group.ParentGroupId);
                }

                foreach(SyncDataPoint dataPoint in updates.DeletedDataPoints)
                {
                    if(!ContainsDataPoint(dataPoint.Hash))
                        RegisterDataPoint(dataPoint);
                }

                // Units and events were unregistered while they were processed, so they are
                // registered again without a check.
                foreach(SyncUnit unit in updates.DeletedUnits)
                    RegisterUnit(unit);

                foreach(SyncEvent evt in updates.DeletedEvents)
                    RegisterEvent(evt);

                // Enum values removed from their enum in ProcessEnumUpdates are added back.
                foreach(Pair<EnumEntity, DPEnumerationEntity> deletedEnumeration in updates.DeletedDpEnumerations)
                {
                    EnumEntity enumeration = deletedEnumeration.First;
                    DPEnumerationEntity locValue = deletedEnumeration.Second;
                    enumeration.DPEnumeration.Add(locValue);
                }

                throw updateException;
            }

            // iterate over enums, remove deleted ones and their deleted children
            foreach(EnumEntity gEnum in EnumsInternal.ToArray())
            {
                // Success path: iterating a ToArray snapshot allows removal. Deleted enums leave
                // EnumsInternal, and deleted values are removed from every enum, including deleted
                // ones.
                if(gEnum.IsDeleted)
                    EnumsInternal.Remove(gEnum);

                foreach(DPEnumerationEntity dpEnumeration in gEnum.DPEnumeration.ToArray())
                {
                    if(dpEnumeration.IsDeleted)
                        gEnum.DPEnumeration.Remove(dpEnumeration);
                }
            }

            // remove only DPEnumerationITEMS belonging to normal enums, but not enums themselves (to keep indexing)
            foreach(Pair<SyncDataPoint, DPEnumerationEntity> dpEnum in updates.DeletedEnums)
                dpEnum.First.Enumerations.Remove(dpEnum.Second);

            // remove deleted sources (this is done after, so that the server transaction succeeds before)
            var sources = GetSources();
            // Deleted sources leave the cache only now, after the commit has gone through.
            foreach(AppSourceEntity source in sources)
            {
                if(source.IsDeleted)
                    SourcesInternal.Remove(source);
            }

            // Prunes deleted tag links and deleted tags from memory.
            RefreshAppTags();

            IEnumerable<RoleEntity> roles = GetRoles();
            // Deleted roles are dropped from RolesInternal after a successful commit.
            foreach(RoleEntity role in roles)
            {
                if(role.IsDeleted)
                    RolesInternal.Remove(role);
            }

            // Each deleted tag link is removed from the Tags collection of the entity it tags,
            // through the non-generic collection interface.
            foreach(IEntityTag tag in updates.DeletedTags)
            {
                IEntityCollection2 collection = (IEntityCollection2) tag.TaggedEntity.Tags;
                collection.Remove((IEntity2) tag);
            }

            // Locale removal may be deferred to the dispatcher.
            DeleteLocales(dispatcher);

            // Deleted bit fields are removed from their data point's collection only after a
            // successful commit.
            foreach(Pair<SyncDataPoint, DpBitFieldEntity> es in updates.DeletedBitFields)//also cleanup... (respective localizations)
            {
              es.First.DpBitFields.Remove(es.Second);
            }

            // Reached only on success, since the failure path throws above; a failed update leaves
            // the column container marked dirty.
            UserColumnDescriptorsContainer.IsDirty = false;
        }

        /// <summary>
        /// With a dispatcher, removal is queued through BeginInvoke at Normal priority and runs
        /// later on the dispatcher's thread, so Update can return before locales leave the cache.
        /// Without one, removal runs immediately.
        /// </summary>
        private void DeleteLocales(Dispatcher dispatcher)
        {
            if(dispatcher == null)
                DeleteLocales();
            else
                dispatcher.BeginInvoke(DispatcherPriority.Normal, (SendOrPostCallback) delegate
                {
                    DeleteLocales();
                }, null);
        }

        private void DeleteLocales()
        {
            EntityCollection<AppLocaleEntity> locales = GetLocales();
            foreach(AppLocaleEntity locale in locales)
            {
                // remove deleted locales from the cache
                if(locale.IsDeleted)
                {
                    // Only locales flagged deleted are removed from LocalesInternal.
                    LocalesInternal.Remove(locale);
                    locale.Fields.State = locale.Fields.State;
                }
            }
        }

        /// <summary>
        /// For each role, deleted relation rows are snapshotted into arrays, queued for delete, and
        /// unlinked from both the bit field or data point side and the role side. A deleted role
        /// then queues its remaining relations and itself for delete; otherwise a new or dirty role
        /// is saved recursively.
        /// </summary>
        private void ProcessRolesUpdates(UnitOfWork2 uow)
        {
            foreach(RoleEntity entity in RolesInternal)
            {
                // delete children entities as well before saving
                RelationDpBfRoleEntity[] relationDpBfRoleEntities = entity.RelationDpBfRole
                    .Where(r => r.IsDeleted).ToArray();
                relationDpBfRoleEntities
                    .Do(d => uow.AddForDelete(d));
                relationDpBfRoleEntities
                    .Do(relation => relation.DpBitField.RelationDpBfRoles.Remove(relation));
                relationDpBfRoleEntities
                    .Do(d => entity.RelationDpBfRole.Remove(d));

                // delete children entities as well before saving
                RelationDpRoleEntity[] relationDpRoleEntities = entity.RelationDpRole
                    .Where(r => r.IsDeleted).ToArray();
                relationDpRoleEntities
                    .Do(d => uow.AddForDelete(d));
                relationDpRoleEntities
                    .Do(relation => relation.DataPoint.RelationDpRole.Remove(relation));
                relationDpRoleEntities
                    .Do(d => entity.RelationDpRole.Remove(d));

                if(entity.IsDeleted)
                {
                    entity.RelationDpBfRole
                        .Do(dpBf => uow.AddForDelete(dpBf));
                    entity.RelationDpRole
                        .Do(dp => uow.AddForDelete(dp));
                    uow.AddForDelete(entity);
                }
                else if(entity.IsNew || entity.IsDirty)
                {
                    uow.AddForSave(entity, true);
                }
            }
        }

        /// <summary>
        /// A deleted source is only deleted; a new or dirty one is saved without its related
        /// entities.
        /// </summary>
        private void ProcessSourceUpdates(UnitOfWork2 uow)
        {
            foreach(AppSourceEntity source in SourcesInternal)
            {
                if(source.IsDeleted)
                    uow.AddForDelete(source);
                else if(source.IsNew || source.IsDirty)
                    uow.AddForSave(source);
            }
        }

        /// <summary>
        /// Unlike the other Process methods, the two checks are not exclusive, so a deleted locale
        /// that is also new or dirty is queued for both delete and save.
        /// </summary>
        private void ProcessCultureUpdates(UnitOfWork2 uow)
        {
            foreach(AppLocaleEntity loc in LocalesInternal)
            {
                if(loc.IsDeleted)
                    uow.AddForDelete(loc);

                if(loc.IsNew || loc.IsDirty)
                    uow.AddForSave(loc);
            }
        }

        /// <summary>
        /// Tags are saved recursively, so their link entities are written with them.
        /// </summary>
        private void ProcessTagUpdates(UnitOfWork2 uow)
        {
            foreach(AppTagEntity tag in TagsInternal)
            {
                if(tag.IsDeleted)
                    uow.AddForDelete(tag);
                else if(tag.IsNew || tag.IsDirty)
                    uow.AddForSave(tag, true);
            }
        }

        /// <summary>
        /// Deleted enums are queued for delete. For each remaining enum, deleted values are queued
        /// and recorded, every recorded pair is removed from its enum, new or dirty values are
        /// saved, and the enum is saved if it or any value changed. Example: value A is deleted and
        /// value B is dirty. A is queued for delete and removed, B is saved, and the enum is saved
        /// because isModified became true.
        /// </summary>
        private void ProcessEnumUpdates(UnitOfWork2 uow, EntityUpdatePackage updates)
        {
            // delete not only deleted enums, but also their (deleted) children first
            foreach(EnumEntity gEnum in EnumsInternal.ToArray().Where(x => x.IsDeleted))
                uow.AddForDelete(gEnum);

            foreach(EnumEntity gEnum in EnumsInternal.Where(x => !x.IsDeleted))
            {
                bool isModified = false;

                foreach(DPEnumerationEntity dpEnumeration in gEnum.DPEnumeration.Where(x => x.IsDeleted))
                {
                    uow.AddForDelete(dpEnumeration);
                    updates.DeletedDpEnumerations.Add(new Pair<EnumEntity, DPEnumerationEntity>(gEnum, dpEnumeration));
                    isModified = true;
                }

                // Removal runs after the loop above, because removing inside it would change the
                // collection being enumerated.
                foreach(Pair<EnumEntity, DPEnumerationEntity> ed in updates.DeletedDpEnumerations)
                    ed.First.DPEnumeration.Remove(ed.Second);

                foreach(DPEnumerationEntity dpEnumeration in gEnum.DPEnumeration.Where(x => !x.IsDeleted && (x.IsDirty || x.IsNew)))
                {
                    uow.AddForSave(dpEnumeration, true);
                    isModified = true;
                }

                if(gEnum.IsDirty || gEnum.IsNew || isModified)
                    uow.AddForSave(gEnum, true);
            }
        }

        /// <summary>
        /// A deleted event is recorded, queued for delete and unregistered at once. A new event
        /// goes to InsertedEvents for re-caching. An existing event counts as changed when it, its
        /// localizations or its tags hold dirty contents. Deleted tags of surviving events are
        /// recorded for deletion.
        /// </summary>
        private void ProcessEventUpdates(EntityUpdatePackage updates, UnitOfWork2 uow)
        {
            EntityCollection<SyncEvent> events = GetEvents();

            foreach(SyncEvent evt in events)
            {
                if(evt.IsDeleted)
                {
                    updates.DeletedEvents.Add(evt);
                    uow.AddForDelete(evt);
                    UnregisterEvent(evt);
                }
                else
                {
                    if(evt.IsNew)
                    {
                        updates.InsertedEvents.Add(evt);
                        uow.AddForSave(evt, true);
                    }
                    else if(evt.IsDirty || evt.Localizations.ContainsDirtyContents || evt.Tags.ContainsDirtyContents)
                    {
                        updates.ChangedEvents.Add(evt);
                        uow.AddForSave(evt, true);
                    }

                    foreach(EventTagEntity t in evt.Tags)
                    {
                        if(t.IsDeleted)
                            updates.DeletedTags.Add(t);
                    }
                }
            }
        }

        /// <summary>
        /// A deleted unit still used by data points throws, e.g. unit "kW" with 3 points gives
        /// "Unit 'kW' is marked for deletion although it is still used by '3' data point(s).".
        /// Otherwise units are sorted into deleted, inserted or changed, and each category is
        /// exclusive because of the continue statements.
        /// </summary>
        private void ProcessUnitUpdates(EntityUpdatePackage updates, UnitOfWork2 uow)
        {
            EntityCollection<SyncUnit> units = GetUnits();

            foreach(SyncUnit unit in units)
            {
                if(unit.IsDeleted)
                {
                    if(unit.DataPoints.Count > 0)
                    {
                        string err = "Unit '{0}' is marked for deletion although it is still used by " +
                            "'{1}' data point(s).";
                        err = string.Format(err, unit.DefaultName, unit.DataPoints.Count);
                        throw new System.InvalidOperationException(err);
                    }
                    updates.DeletedUnits.Add(unit);
                    uow.AddForDelete(unit);
                    UnregisterUnit(unit);
                    continue;
                }
                if(unit.IsNew)
                {
                    updates.InsertedUnits.Add(unit);
                    uow.AddForSave(unit, true);
                    continue;
                }
                if(unit.IsDirty || unit.Localizations.ContainsDirtyContents)
                {
                    updates.ChangedUnits.Add(unit);
                    uow.AddForSave(unit, true);
                }
            }
        }

        /// <summary>
        /// Field indexes are resolved once, so per-field IsChanged flags can be read directly on
        /// each update.
        /// </summary>
        private static readonly int GrpSrcField = GroupFields.SourceId.FieldIndex;
        private static readonly int GrpQNameField = GroupFields.QualifiedName.FieldIndex;
        private static readonly int DpQNameField = DataPointFields.QualifiedName.FieldIndex;

        /// <summary>
        /// Recurses through ChildGroups; a deleted group is recorded and its subtree is skipped. A
        /// group counts as changed when it is new or its qualified name or source changed. Its data
        /// points count as changed when they are new, when the group's source changed, or when
        /// their own qualified name changed.
        /// </summary>
        private static void ProcessUpdatedGroups(SyncGroup group, EntityUpdatePackage updates)
        {
            if(group.IsDeleted)
            {
                updates.DeletedGroups.Add(group);
                return;
            }

            // this member alone forces a parent->child reference rebuild on the next read operation, so we mark it as changed
            bool sourceChanged = group.Fields[GrpSrcField].IsChanged;
            bool qnameChanged = group.Fields[GrpQNameField].IsChanged;

            if(group.IsNew || qnameChanged || sourceChanged)
                updates.ChangedGroups.Add(group);

            foreach(GroupTagEntity tag in group.Tags)
            {
                if(tag.IsDeleted)
                    updates.DeletedTags.Add(tag);
            }
            foreach(SyncDataPoint point in group.DataPoints.Cast<SyncDataPoint>())
            {
                if(point.IsDeleted)
                    updates.DeletedDataPoints.Add(point);
                else
                {
                    if(point.IsNew || sourceChanged || point.Fields[DpQNameField].IsChanged)
                        updates.ChangedDataPoints.Add(point);

                    foreach(DataPointTagEntity tag in point.Tags)
                    {
                        if(tag.IsDeleted)
                            updates.DeletedTags.Add(tag);
                    }

                    // Both the enumeration collection and its items are checked for null before
                    // deleted values are recorded with their data point.
                    if(point.Enumerations != null)
                    {
                        foreach(DPEnumerationEntity gEnum in point.Enumerations)
                        {
                            if(gEnum == null)
                                continue;

                            if(gEnum.IsDeleted)
                            {
                                var pair = new Pair<SyncDataPoint, DPEnumerationEntity>(point, gEnum);
                                updates.DeletedEnums.Add(pair);
                            }
                        }
                    }
                    ProcessUpdateBitFields(point, updates);
                }
            }

            foreach(SyncGroup childGroup in group.ChildGroups)
                ProcessUpdatedGroups(childGroup, updates);
        }

        /// <summary>
        /// Deleted bit fields are recorded with their data point, and deleted localized rows are
        /// recorded on their own. Every localized row recorded so far is then removed from its bit
        /// field's collection, outside the enumeration, so no collection is changed while it is
        /// being iterated.
        /// </summary>
        private static void ProcessUpdateBitFields(SyncDataPoint dataPoint, EntityUpdatePackage updates)
        {
            foreach(var bitField in dataPoint.DpBitFields)
            {
                if(bitField.IsDeleted)
                {
                    updates.DeletedBitFields.Add(new Pair<SyncDataPoint, DpBitFieldEntity>(dataPoint, bitField));
                }

                foreach(var bfl in bitField.DpBitFieldsLocalized.Where(p => p.IsDeleted))
                {
                    updates.DeletedBitFieldLocalized.Add(bfl);
                }
            }

            foreach(var dl in updates.DeletedBitFieldLocalized)
            {
                dl.DpBitField.DpBitFieldsLocalized.Remove(dl);
            }
        }
    }
}
