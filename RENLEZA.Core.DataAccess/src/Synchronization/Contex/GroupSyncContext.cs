/*
 * Holds the settings for comparing and synchronizing groups, and owns one data point context that
 * is exposed through three properties for the data point comparer and synchronizer. The
 * parameterless constructor leaves every flag false and builds a data point context without
 * cultures. The other constructor turns on recursion, moving and local-only deletion, and fills
 * the ignore lists.
 */
using System.Collections.Generic;
using System.Globalization;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Contex
{
    public class GroupSyncContext : SyncContext, IGroupComparerContext, IGroupSynchronizerContext
    {
        /// <summary>
        /// Shared by all three data point properties, so assigning DataPointSyncContext also
        /// changes what the two interface properties return.
        /// </summary>
        private DataPointSyncContext _dataPointSynchronizerContext;
        
        public GroupSyncContext()
        {
            _dataPointSynchronizerContext = new DataPointSyncContext();
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so the data point context
        /// stays null unless includeDataPoints is true.
        /// </summary>
        public GroupSyncContext(bool includeDataPoints, IEnumerable<CultureInfo> cultures)
        {
            RecurseChildGroups = true;
            MoveRelocatedData = true;
            DeleteLocalOnly = true;

            // Identity, parent, name, source and user-defined column fields are excluded from the
            // generic property comparison.
            this.IgnoredPropertiesList.Add(GroupFields.GroupId.Name);
            this.IgnoredPropertiesList.Add(GroupFields.ParentGroupId.Name);
            this.IgnoredPropertiesList.Add(GroupFields.QualifiedName.Name);
            this.IgnoredPropertiesList.Add(GroupFields.SourceId.Name);
            this.IgnoredPropertiesList.Add(GroupFields.UserDefinedColumns.Name);

            this.IgnoredLocalizedProperties.Add(GroupLocalizationFields.LocalizedParentId.Name);
            this.IgnoredLocalizedProperties.Add(GroupLocalizationFields.Locale.Name);

            // With null cultures the list stays empty, and no localizations are compared or
            // synchronized.
            if (cultures != null)
            {
                this.SynchronizationCulturesList.AddRange(cultures);
            }

            if (includeDataPoints)
            {
                this.IncludeDataPoints = true;
                _dataPointSynchronizerContext = new DataPointSyncContext(cultures);
            }
        }

        public bool IncludeDataPoints { get; set; }

        public bool RecurseChildGroups { get; set; }
        
        public bool IgnoreGroupData { get; set; }

        public IDataPointComparerContext DataPointComparercContext
        {
            get
            {
                return _dataPointSynchronizerContext;
            }
        }

        public IDataPointSynchronizerContext DataPointSynchronizerContext
        {
            get
            {
                return _dataPointSynchronizerContext;
            }
        }

        public DataPointSyncContext DataPointSyncContext
        {
            get
            {
                return _dataPointSynchronizerContext;
            }

            set
            {
                _dataPointSynchronizerContext = value;
            }
        }
    }
}
