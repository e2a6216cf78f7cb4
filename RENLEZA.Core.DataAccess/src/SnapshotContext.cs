/*
 * Keeps one entity instance per name for app tags, roles and units, so that repeated names resolve
 * to the same object and can be enumerated afterwards. Each GetOrCreate method looks in its own
 * dictionary and creates and stores a new entity only on a miss. Keys compare ordinally and ignore
 * case, so "Alarm" and "alarm" share one entity. The public unit overload also makes sure the unit
 * has a localization for the requested culture. Entities are shared only among callers that use
 * the same context instance.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess
{
    public class SnapshotContext
    {
        /// <summary>
        /// The stored entity keeps the casing of the first name requested, and later requests that
        /// differ only in case return that entity unchanged.
        /// </summary>
        private readonly Dictionary<string, AppTagEntity> _appTagEntityCache = new Dictionary<string, AppTagEntity>(System.StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, RoleEntity> _roleEntityCache = new Dictionary<string, RoleEntity>(System.StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, SyncUnit> _unitEntityCache = new Dictionary<string, SyncUnit>(System.StringComparer.OrdinalIgnoreCase);

        public IEnumerable<AppTagEntity> AppTags
        {
            get { return _appTagEntityCache.Values; }
        }

        public IEnumerable<RoleEntity> Roles
        {
            get { return _roleEntityCache.Values; }
        }

        public IEnumerable<SyncUnit> SyncUnitEntits
        {
            get { return _unitEntityCache.Values; }
        }

        /// <summary>
        /// Each cached SyncUnit is cast to UnitEntity lazily, as the sequence is enumerated.
        /// </summary>
        public IEnumerable<UnitEntity> UnitEntits
        {
            get { return _unitEntityCache.Values.Cast<UnitEntity>(); }
        }

        public AppTagEntity GetOrCreateAppTag(string tagName)
        {
            AppTagEntity tag;
            if (!_appTagEntityCache.TryGetValue(tagName, out tag))
            {
                tag = new AppTagEntity { TagName = tagName };
                // Add cannot hit a duplicate key here because TryGetValue has just missed; a null
                // name throws ArgumentNullException from the dictionary.
                _appTagEntityCache.Add(tagName, tag);
            }

            return tag;
        }

        public SyncUnit GetOrCreateUnit(string unitName, CultureInfo cultureInfo)
        {
            var unit = GetOrCreateUnit(unitName);
            // Locale is matched exactly against the culture name. A missing localization gets the
            // unit name itself as its localized name; for example, "kg" under "de-DE" gets
            // LocalizedName "kg". An existing localization is left untouched.
            if (!unit.Localizations.Any(u => u.Locale == cultureInfo.Name))
            {
                var localization = new UnitLocalizationEntity { Locale = cultureInfo.Name, LocalizedName = unitName };
                unit.Localizations.Add(localization);
            }

            return unit;
        }

        private SyncUnit GetOrCreateUnit(string unitName)
        {
            SyncUnit tag;
            if (!_unitEntityCache.TryGetValue(unitName, out tag))
            {
                tag = new SyncUnit { DefaultName = unitName };
                _unitEntityCache.Add(unitName, tag);
            }

            return tag;
        }

        public RoleEntity GetOrCreateRole(string roleName)
        {
            RoleEntity tag;
            if (!_roleEntityCache.TryGetValue(roleName, out tag))
            {
                tag = new RoleEntity { Name = roleName };
                _roleEntityCache.Add(roleName, tag);
            }

            return tag;
        }
    }
}
