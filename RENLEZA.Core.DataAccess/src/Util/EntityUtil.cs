/*
 * Loads groups, data points, bit fields, enumerations, units and their localizations through
 * LLBLGen prefetch paths, removes or fills in per-culture translations, and detects unsaved
 * changes across entity graphs. Each read method builds a prefetch path tree under a root entity
 * type, optionally registers the target collection in a Context, then fetches everything in one
 * adapter call; groups are then passed through LinkGroups. Localizations are looked up with the
 * empty-string key as the default translation and with a culture for specific ones. The removal
 * methods mark the owning entity dirty when they remove its localization, which CheckIfDirty later
 * reports.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RENLEZA.Core.Common;
using RENLEZA.Core.DataAccess.Synchronization;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using DataAccessAdapter = RENLEZA.DataAccess.Entities.DatabaseSpecific.DataAccessAdapter;

namespace RENLEZA.Core.DataAccess.Util
{
    /// <summary>
    /// Утилитное средство доступа к сущностям.
    /// </summary>
    public static partial class EntityUtil
    {
        /// <summary>
        /// Filter for deleted entities.
        /// </summary>
        /// <param name="entity">Instance.</param>
        /// <returns>False for deleted entities, true for all other instances.</returns>
        public static bool FilterNotDeletedEntity(object entity)
        {
            // Objects that are not IWriteableEntity, including null, make the cast yield null and
            // so pass the filter as not deleted.
            var el = entity as IWriteableEntity;
            return el == null || !el.IsDeleted;
        }

        /// <summary>
        /// Чтение групп и точек данных с сервера.
        /// </summary>
        /// <param name="adapter">Провайдер данных.</param>
        /// <param name="readUnits">Нужна ли единица измерения.</param>
        /// <param name="culture">Требования локализации.</param>
        /// <param name="context">Контекст сущностей.</param>
        /// <returns>Список групп.</returns>
        public static List<SyncGroup> ReadGroupsAndDataPoints(DataAccessAdapter adapter, bool readUnits, CultureInfo culture, Context context)
        {
            // The path is rooted at GroupEntity; each group's tags are fetched together with their
            // app tag.
            IPrefetchPath2 gpath = new PrefetchPath2((int)EntityType.GroupEntity);
            gpath.Add(GroupEntity.PrefetchPathTags).SubPath.Add(GroupTagEntity.PrefetchPathAppTag);
            // With a culture, only that locale's group localizations are loaded; without one, all
            // locales are loaded, ordered by locale ascending.
            IPrefetchPathElement2 group_loc = GroupEntity.PrefetchPathLocalizations;
            if (culture != null)
                group_loc.Filter.Add(GroupLocalizationFields.Locale == culture.Name);
            else
                group_loc.Sorter.Add(GroupLocalizationFields.Locale.Ascending());
            gpath.Add(group_loc);
            IPrefetchPathElement2 dataPoints = GroupEntity.PrefetchPathDataPoints;
            // Data points are materialized with SyncDataPointFactory so they come back as sync
            // types; the null argument adds no extra filter.
            gpath.Add(dataPoints, 0, null, SyncDataPointFactory.Instance);
            dataPoints.SubPath.Add(DataPointEntity.PrefetchPathRoles);
            dataPoints.SubPath.Add(DataPointEntity.PrefetchPathRelationDpRole).SubPath.Add(RelationDpRoleEntity.PrefetchPathRole);
            dataPoints.SubPath.Add(DataPointEntity.PrefetchPathTags).SubPath.Add(DataPointTagEntity.PrefetchPathAppTag);
            // The variable is reused for the data point localizations, which follow the same
            // culture rule as the group ones.
            group_loc = dataPoints.SubPath.Add(DataPointEntity.PrefetchPathLocalizations);
            if (culture != null)
                group_loc.Filter.Add(DataPointLocalizationFields.Locale == culture.Name);
            else
                group_loc.Sorter.Add(DataPointLocalizationFields.Locale.Ascending());

            // Each data point's enum is fetched along with its DPEnumeration entries.
            IPrefetchPathElement2 enums = DataPointEntity.PrefetchPathEnum;
            dataPoints.SubPath.Add(enums).SubPath.Add(EnumEntity.PrefetchPathDPEnumeration);

            // The bit field element gets its roles, role relations and localizations before it is
            // attached to data points with its own sync factory; bit field localizations are not
            // filtered by culture, so every locale is loaded.
            IPrefetchPathElement2 bits = DataPointEntity.PrefetchPathDpBitFields;
            bits.SubPath.Add(DpBitFieldEntity.PrefetchPathRoles);
            bits.SubPath.Add(DpBitFieldEntity.PrefetchPathRelationDpBfRoles).SubPath.Add(RelationDpBfRoleEntity.PrefetchPathRole);
            IPrefetchPathElement2 bit_loc = DpBitFieldEntity.PrefetchPathDpBitFieldsLocalized;
            bits.SubPath.Add(bit_loc);
            dataPoints.SubPath.Add(bits, SyncDpBitFieldFactory.Instance);
            
            // Units are fetched only on request; their localizations are filtered by culture, but
            // when culture is null they are loaded unsorted, unlike the other localizations.
            if (readUnits)
            {
                IPrefetchPathElement2 units = DataPointEntity.PrefetchPathUnit;
                dataPoints.SubPath.Add(units);
                var unit_loc = units.SubPath.Add(UnitEntity.PrefetchPathLocalizations);
                if (culture != null)
                    unit_loc.Filter.Add(UnitLocalizationFields.Locale == culture.Name);
            }

            // SyncGroupFactory makes fetched rows become SyncGroup instances; the collection is
            // added to the context before the fetch, and only when a context is given.
            EntityCollection<SyncGroup> grps = new EntityCollection<SyncGroup>(SyncGroupFactory.Instance);
            if (context != null)
                context.Add(grps);
            // The null filter fetches every group, and the prefetch path fills all the related
            // data in the same call.
            adapter.FetchEntityCollection(grps, null, gpath);

            // The flat fetched collection is handed to LinkGroups, whose list is the method's
            // result.
            var result = LinkGroups(grps);
            return result;
        }

        /// <summary>
        /// Чтение единиц измерения.
        /// </summary>
        /// <param name="adapter">Источник данных.</param>
        /// <param name="culture">Требования локализации.</param>
        /// <param name="context">Контекст сущностей.</param>
        /// <returns>Список единиц измерения.</returns>
        public static EntityCollection<SyncUnit> ReadUnits(DataAccessAdapter adapter, CultureInfo culture, Context context)
        {
            // Same pattern as the group read: culture filter or ascending locale sort, sync
            // factory, optional context, unfiltered fetch.
            IPrefetchPath2 gpath = new PrefetchPath2((int)EntityType.UnitEntity);
            IPrefetchPathElement2 loc = UnitEntity.PrefetchPathLocalizations;
            if (culture != null)
                loc.Filter.Add(UnitLocalizationFields.Locale == culture.Name);
            else
                loc.Sorter.Add(UnitLocalizationFields.Locale.Ascending());
            gpath.Add(loc);

            EntityCollection<SyncUnit> grps = new EntityCollection<SyncUnit>(SyncUnitFactory.Instance);
            if (context != null)
                context.Add(grps);
            adapter.FetchEntityCollection(grps, null, gpath);

            return grps;
        }

        /// <summary>
        /// Получает имя по умолчанию из сущности-"перевода".
        /// </summary>
        /// <param name="entity">Простая сущность.</param>
        /// <param name="fallbackName">Оригинальное имя.</param>
        /// <returns>Имя.</returns>
        public static string GetDefaultLocalizedName(ILocalizableEntity entity, string fallbackName)
        {
            // The empty-string entry is the default translation; when it is missing the entity's
            // own name is used, shortened.
            IEntityLocalization localization = entity[string.Empty];
            return localization != null ? localization.LocalizedName : ShortenFallbackName(fallbackName);
        }

        /// <summary>
        /// Names of 100 characters or fewer pass through; a 150-character name has its first 51
        /// characters removed, leaving the last 99, and "~" brings it back to 100. A null name
        /// throws.
        /// </summary>
        private static string ShortenFallbackName(string qName)
        {
            int len = qName.Length;
            return len <= 100 ? qName : "~" + qName.Remove(0, len - 99);
        }

        /// <summary>
        /// Removes localization.
        /// </summary>
        /// <param name="culture">Culture.</param>
        /// <param name="dataProvider">Data Provider.</param>
        public static void RemoveDataLocalizations(CultureInfo culture, IDataEntityProvider dataProvider)
        {
            // For each group, the localization matching the culture is removed and the group is
            // flagged dirty so the change is visible to later saves and dirty checks.
            foreach (var group in dataProvider.GetGroups())
            {
                var groupLoc = group.TryGetLocalizedContent(culture);
                if (groupLoc != null)
                {
                    group.IsDirty = true;
                    group.Localizations.Remove(groupLoc);
                }

                foreach (var dataPoint in group.DataPoints)
                {
                    // dp and dataPoint refer to the same data point.
                    var dp = dataPoint;
                    var dataPointLoc = dataPoint.TryGetLocalizedContent(culture);
                    if (dataPointLoc != null)
                    {
                        dataPoint.IsDirty = true;
                        dp.Localizations.Remove(dataPointLoc);
                    }

                    if (dp.DpBitFields != null)
                    {
                        foreach (var bitField in dp.DpBitFields)
                        {
                            if (bitField.DpBitFieldsLocalized != null && bitField.DpBitFieldsLocalized.Count > 0)
                            {
                                // Matches are copied to an array before removal, because removing
                                // while the lazy Where query is enumerating the same collection
                                // would modify it mid-enumeration.
                                var ccsByCulture = bitField.DpBitFieldsLocalized.Where(en => en.Locale == culture.Name);

                                var ccs = ccsByCulture.ToArray();
                                if (ccs != null)
                                    ccs.Do(ev => bitField.DpBitFieldsLocalized.Remove(ev));
                            }
                        }
                    }

                    // Enumeration entries for the culture are removed with the same
                    // copy-then-remove step; these and the bit field removals do not set IsDirty
                    // on the data point.
                    var cCsByCulture = dp.Enumerations.Where(en => en.Locale == culture.Name);
                    var cCs = cCsByCulture.ToArray();
                    cCs.Do(ev => dp.Enumerations.Remove(ev));
                }
            }

            // Units are processed after all groups, removing their localization for the culture in
            // the same way.
            var units = dataProvider.GetUnits();
            foreach (var unit in units)
            {
                var unitLoc = unit.TryGetLocalizedContent(culture);
                if (unitLoc != null)
                {
                    unit.IsDirty = true;
                    unit.Localizations.Remove(unitLoc);
                }
            }
        }

        /// <summary>
        /// Removes localization from event.
        /// </summary>
        /// <param name="culture">Выбранная культура.</param>
        /// <param name="eventProvider">Провайдер контекста данных.</param>
        public static void RemoveEventLocalizations(CultureInfo culture, IEventEntityProvider eventProvider)
        {
            // Each event loses its localization for the culture and is flagged dirty when one was
            // found.
            foreach (var @event in eventProvider.GetEvents())
            {
                var groupLoc = @event.TryGetLocalizedContent(culture);
                if (groupLoc != null)
                {
                    @event.IsDirty = true;
                    @event.Localizations.Remove(groupLoc);
                }
            }
        }

        /// <summary>
        /// Проверяет на изменения в коллекции.
        /// </summary>
        /// <param name="entities">Коллекция.</param>
        /// <returns>Наличие в коллекции изменений.</returns>
        public static bool CheckIfDirty(IEntityCollection2 entities)
        {
            // Any stops at the first entity found dirty; an empty collection yields false.
            return entities.Cast<IEntity2>().Any(CheckIfDirty);
        }

        /// <summary>
        /// Проверяет на изменения в сущности.
        /// </summary>
        /// <param name="parent">Сущность.</param>
        /// <returns>Наличие изменений в связанных и рекурсивных данных сущности.</returns>
        public static bool CheckIfDirty(this IEntity2 parent)
        {
            // An entity counts as changed if it is dirty itself, is a writeable entity marked
            // deleted, or any entity in its member collections is changed, checked recursively;
            // single related entities outside collections are not inspected.
            if (parent.IsDirty)
                return true;
            var wentity = parent as IWriteableEntity;
            if (wentity != null && wentity.IsDeleted)
                return true;
            foreach (var collection in parent.GetMemberEntityCollections())
                foreach (IEntity2 obj in collection)
                    if (CheckIfDirty(obj))
                        return true;
            return false;
        }

        /// <summary>
        /// Fills in all the "translations", which do not have one, from the default one. Treats group as top of the hierarchy.
        /// </summary>
        /// <param name="group">Group.</param>
        /// <param name="recursive">True to work recursively.</param>
        public static void FillEmptyTranslations(GroupEntity group, bool recursive)
        {
            // The group is filled first; without recursion nothing else is touched.
            FillEmptyTranslations((ILocalizableEntity) group);
            if (!recursive)
                return;
            // Data points are filled only at their own level, while child groups recurse with
            // their whole subtree.
            foreach (var dp in group.DataPoints)
                FillEmptyTranslations((ILocalizableEntity) dp);
            foreach (var sub in group.ChildGroups)
                FillEmptyTranslations(sub, true);
        }

        /// <summary>
        /// Fills in all the "translations", which do not have one, from the default one. Treats entity as top of the hierarchy.
        /// </summary>
        /// <param name="entity">Entity.</param>
        public static void FillEmptyTranslations(ILocalizableEntity entity)
        {
            // Without a default translation there is nothing to copy from, so the entity is left
            // unchanged.
            var def = entity[string.Empty];
            if (def == null)
                return;
            foreach (IEntityLocalization el in entity.Localizations)
            {
                // Only empty or null names and descriptions are overwritten; the default entry
                // itself is in the collection, so it is just reassigned its own values.
                if (string.IsNullOrEmpty(el.LocalizedName))
                    el.LocalizedName = def.LocalizedName;
                if (string.IsNullOrEmpty(el.LocalizedDescription))
                    try
                    {
                        el.LocalizedDescription = def.LocalizedDescription;
                    }
                    catch (NotSupportedException)
                    {
                    }
            }
        }

        #region Lambdas for extensions

        /// <summary>
        /// Returns the unit's id; T does not take part in the body.
        /// </summary>
        private static int GetUnitId<T, U>(U unit) where T : DataPointEntity where U : UnitEntity
        {
            return unit.UnitId;
        }

        /// <summary>
        /// Returns the unit unchanged, typed as the base UnitEntity.
        /// </summary>
        private static UnitEntity GetUnit<T, U>(U unit) where T : DataPointEntity where U : UnitEntity
        {
            return unit;
        }

        /// <summary>
        /// Returns the group's id.
        /// </summary>
        private static int GetGroupId<T>(T group) where T : GroupEntity
        {
            return group.GroupId;
        }

        /// <summary>
        /// True when the group has at least one child group loaded in ChildGroups.
        /// </summary>
        private static bool HasChildGroups<T>(T g) where T : GroupEntity
        {
            return g.ChildGroups.Count != 0;
        }

        #endregion
    }
}
