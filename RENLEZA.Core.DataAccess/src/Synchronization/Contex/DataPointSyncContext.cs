/*
 * Holds the settings for comparing and synchronizing data points. These are the entity and
 * localized fields to ignore, the cultures whose localized content is compared, and flags that
 * turn the unit, enum, bit-field and role checks on.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Contex
{
    using System.Collections.Generic;
    using System.Globalization;

    using RENLEZA.DataAccess.Entities.HelperClasses;

    using SD.LLBLGen.Pro.ORMSupportClasses;

    public class DataPointSyncContext : SyncContext, IDataPointSynchronizerContext, IDataPointComparerContext
    {
        #region Ctor

        /// <summary>
        /// Excludes the key and foreign-key columns. It also excludes EnumId and IsBitField, which
        /// the comparer checks in its own enum and bit-field steps; the unit is compared by its
        /// DefaultName instead of UnitId.
        /// </summary>
        public DataPointSyncContext()
        {
            #region Ignored properties

            IgnoredPropertiesList.Add(DataPointFields.Id.Name);
            IgnoredPropertiesList.Add(DataPointFields.ParentGroupId.Name);
            IgnoredPropertiesList.Add(DataPointFields.UnitId.Name);

            IgnoredPropertiesList.Add(DataPointFields.QualifiedName.Name);
            IgnoredPropertiesList.Add(DataPointFields.UserDefinedColumns.Name);
            IgnoredPropertiesList.Add(DataPointFields.EnumId.Name);
            IgnoredPropertiesList.Add(DataPointFields.IsBitField.Name);

            // Localized rows are already looked up per culture, so their owner id and Locale are
            // left out of the field comparison.
            IgnoredLocalizedProperties.Add(DataPointLocalizationFields.LocalizedParentId.Name);
            IgnoredLocalizedProperties.Add(DataPointLocalizationFields.Locale.Name);

            #endregion
        }

        public DataPointSyncContext(IEnumerable<CultureInfo> cultures)
            : this()
        {
            // A null culture list leaves SynchronizationCulturesList empty, and the comparer's
            // localized-content step then compares nothing.
            if (cultures != null)
            {
                this.SynchronizationCulturesList.AddRange(cultures);
            }
        }

        #endregion

        /// <summary>
        /// These flags default to false, so each optional check stays off until the caller enables
        /// it.
        /// </summary>
        public bool SynchronizeUnits { get; set; }

        public bool SynchronizeEnums { get; set; }

        public bool SynchronizeBitFields { get; set; }

        public bool SynchronizeRoles { get; set; }
    }
}
