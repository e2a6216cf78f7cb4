namespace RENLEZA.Core.DataAccess.Synchronization.Contex
{
    using System.Collections.Generic;
    using System.Globalization;
    using RENLEZA.DataAccess.Entities.HelperClasses;
    using SD.LLBLGen.Pro.ORMSupportClasses;

    /// <summary>
    /// Describes a synchronization context for a common entities.
    /// </summary>
    public class SyncContext : ISynchronizerContext, IComparerContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncContext"/> class.
        /// </summary>
        public SyncContext()
        {
            SynchronizeChangedProperties = true;
            ImportNewData = true;
            MoveRelocatedData = true;
            AddNewColumns = true;
        }

        /// <summary>
        /// The list of ignored data properties converted back to original entity field name.
        /// </summary>
        protected readonly List<string> IgnoredPropertiesList = new List<string>();
        
        /// <summary>
        /// The list of registered synchronization cultures.
        /// </summary>
        protected readonly List<CultureInfo> SynchronizationCulturesList = new List<CultureInfo>();

        private readonly List<string> _ignoredLocalizedPropertiesList = new List<string>();

        /// <summary>
        /// Gets the list of properties names that should be ignored during the synchronization.
        /// </summary>
        public IList<string> IgnoredProperties
        {
            get { return IgnoredPropertiesList; }
        }
        
        /// <summary>
        /// Gets the list of localized properties names that should be ignored during the synchronization.
        /// </summary>
        public IList<string> IgnoredLocalizedProperties
        {
            get { return _ignoredLocalizedPropertiesList; }
        }

        /// <summary>
        /// Gets the list of cultures that should be synchronized.
        /// </summary>
        public IList<CultureInfo> SynchronizationCultures
        {
            get { return SynchronizationCulturesList; }
        }

        /// <summary>
        /// Should the common entity properties be synchronized.
        /// </summary>
        public bool SynchronizeChangedProperties { get; set; }

        /// <summary>
        /// Should the new entities be imported during the synchronization.
        /// </summary>
        public bool ImportNewData { get; set; }

        /// <summary>
        /// Should the import process erase local entities which do not exist any more.
        /// </summary>
        public bool DeleteLocalOnly { get; set; }

        /// <summary>
        /// Should relocated entities been moved during the synchronization. 
        /// </summary>
        public bool MoveRelocatedData { get; set; }

        /// <summary>
        /// Should the tags be synchronized.
        /// </summary>
        public bool SynchronizeTags { get; set; }

        /// <summary>
        /// Should the new columns be added during the synchronization.
        /// </summary>
        public bool AddNewColumns { get; set; }

        /// <summary>
        /// Adds all field names of a specified nested entity into <paramref name="ignoredProperties"/> collection 
        /// which is done for the localization diff.
        /// </summary>
        /// <param name="ignoredProperties">The collection of ignored properties.</param>
        /// <param name="entity">The entity to be used for the name extraction.</param>
        protected void CreateLocalizationContextFilter(IList<string> ignoredProperties, IEntity2 entity)
        {
            ignoredProperties.Clear();  
            foreach (EntityField2 field in entity.Fields)
            {
                ignoredProperties.Add(field.Name);
            }
        }
    }
    
    /// <summary>
    /// Provides the specialized implementation of the synchronization context for events. The default filtering for the events' 
    /// meta data is done, as well as default context filtering for source checking.
    /// </summary>
    public class EventSyncContext : SyncContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventSyncContext"/> class.
        /// </summary>
        public EventSyncContext()
        {
            IgnoredProperties.Add(EventFields.Id.Name);
            IgnoredProperties.Add(EventFields.QualifiedName.Name);
            IgnoredProperties.Add(EventFields.SourceId.Name);
            IgnoredProperties.Add(EventFields.UserDefinedColumns.Name);
            
            IgnoredLocalizedProperties.Add(EventLocalizationFields.LocalizedParentId.Name);
            IgnoredLocalizedProperties.Add(EventLocalizationFields.Locale.Name);
            
            ImportNewData = false;
            DeleteLocalOnly = false;
            MoveRelocatedData = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSyncContext"/> class.
        /// </summary>
        /// <param name="cultures">The cultures which should be synchronized.</param>
        /// <param name="ignoreLocalizationContext">if set to <c>true</c> the default filtering of the source checking is invoked. </param>
        public EventSyncContext(IEnumerable<CultureInfo> cultures, bool ignoreLocalizationContext) : this()
        {
            if (ignoreLocalizationContext)
            {
                CreateLocalizationContextFilter(IgnoredPropertiesList, new SyncEvent());  
            }

            if (cultures != null)
            {
                SynchronizationCulturesList.AddRange(cultures);
            }
        }
    }
}
