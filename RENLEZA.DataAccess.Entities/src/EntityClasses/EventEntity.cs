using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using RENLEZA.Core.Platform.DeviceEvents;

using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>Entity class which represents the entity 'Event'.<br/><br/></summary>
	[Serializable]
	public class EventEntity : CommonEntityBase, ILocalizableEntity, ITaggableEntity, IQualifiedEntity
	{
		#region Class Member Declarations
		private EntityCollection<EventLocalizationEntity> _localizations;	
		private EntityCollection<EventTagEntity> _tags;
		private AppSourceEntity _appSource;
		private EventTypeEntity _category;

		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		#endregion

		/// <summary> Gets or sets the event type as a strongly typed value of the EventTypeId column</summary>
		public DeviceEventType EventType
		{
			get
			{ return (DeviceEventType)EventTypeId; }
			set { EventTypeId = (short)value; }
		}

		#region ILocalizableEntity Members
		
		IEnumerable<IEntityLocalization> ILocalizableEntity.Localizations
		{
			get { return Localizations; }
		}

		/// <summary>
		/// Attempts to get the localized content for the specified locale.
		/// </summary>
		/// <remarks>
		/// This method does a purely in-memory lookup through the pre-loaded set of Localizations.
		/// If no matching culture can be found, then null is returned.
		/// </remarks>
		public new EventLocalizationEntity TryGetLocalizedContent(CultureInfo culture)
		{
			if (culture == null) throw new ArgumentNullException("culture");

			return TryGetLocalizedContent(culture.Name);
		}

		/// <summary>
		/// Attempts to get the localized content for the specified locale.
		/// </summary>
		/// <remarks>
		/// This method does a purely in-memory lookup through the pre-loaded set of Localizations.
		/// If no matching culture can be found, then null is returned.
		/// </remarks>
		public new EventLocalizationEntity TryGetLocalizedContent(string cultureName)
		{
			foreach (var loc in Localizations)
			{
				if (loc.Locale == cultureName) return loc;
			}

			return null;
		}

		/// <summary>
		/// Indexer which allows accessing entity localizations by culture name.
		/// </summary>
		/// <param name="cultureName">The culture name to lookup (like en-US)</param>
		public IEntityLocalization this[string cultureName]
		{
			get { return TryGetLocalizedContent(cultureName); }
		}

		/// <summary>
		/// Indexer which allows accessing entity localizations by culture.
		/// </summary>
		/// <param name="culture">The culture to retrieve.</param>
		public IEntityLocalization this[CultureInfo culture]
		{
			get { return TryGetLocalizedContent(culture); }
		}

		#endregion
		
		/// <summary>
		/// Called after a property has changed.  Allows the updating of other dependent properties across the system.
		/// </summary>
		/// <param name="propertyName">The name of the property that was changed.</param>
		/// <remarks>
		/// The default behavior of this method is to raise the <see cref="INotifyPropertyChanged.PropertyChanged"/>
		/// event with the specified <paramref name="propertyName"/>.
		/// </remarks>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			switch (propertyName)
			{
				case "EventTypeId":
					this.OnPropertyChanged("EventType");
					break;
			}
		}

		#region ITaggableEntity Members

		/// <summary>Gets all tags associated with the item. This may result in a database lookup for non-eagerly fetched lookups.</summary>
		System.Collections.IEnumerable ITaggableEntity.Tags
		{
			get { return Tags; }
		}

		/// <summary>
		/// Gets the entity tag for the provided tag name.
		/// </summary>
		/// <param name="tagName">The name of the tag to retrieve.</param>
		/// <returns>An entity tag for the provided tag name, or null when the entity has no associations with that tag.</returns>
		public IEntityTag TryGetTag(AppTagEntity tagName)
		{
			return Tags.FirstOrDefault(t => t.AppTag == tagName);
		}

		/// <summary>
		/// Gets the entity tag for the provided tag name.
		/// </summary>
		/// <param name="tagName">The name of the tag to retrieve.</param>
		/// <returns>An entity tag for the provided tag name, or null when the entity has no associations with that tag.</returns>
		public IEntityTag TryGetTag(string tagName)
		{
			return Tags.FirstOrDefault(t => t.AppTag.TagName == tagName);
		}

		/// <summary>
		/// Checks if an 'explicit' (non-display, non-implicit) tag association exists between this item and a tag with the provided name.
		/// </summary>
		/// <param name="tagName">The name of the tag to check for.</param>
		/// <returns>True when an direct association exists, false when not.</returns>
		/// <remarks>This search excludes tags that are in a deleted state.</remarks>
		public bool HasExplicitTag(AppTagEntity tagName)
		{
			IEntityTag tag = TryGetTag(tagName);
			return tag != null && !tag.IsDeleted && !tag.IsImplicit;
		}

		/// <summary>
		/// Checks if an implicit tag association exists between this item and a tag with the provided name.
		/// </summary>
		/// <param name="tagName">The name of the tag to check for.</param>
		/// <returns>Always false for this entity.</returns>
		public bool HasImplicitTag(AppTagEntity tagName)
		{
			return false;
		}

		/// <summary>
		/// Checks if an non-deleted tag association exists between this item and a tag with the provided name.
		/// </summary>
		/// <param name="tagName">The name of the tag to check for.</param>
		/// <returns>True when an association exists, false when not.</returns>
		/// <remarks>This search excludes tags that are deleted.</remarks>
		public bool HasTag(AppTagEntity tagName)
		{
			IEntityTag tag = TryGetTag(tagName);
			return tag != null && !tag.IsDeleted;
		}

		/// <summary>
		/// Broadcasts a status change event for a tag.
		/// </summary>
		/// <param name="tag"></param>
		public void BubbleTagStatusChange(IEntityTag tag)
		{
			OnPropertyChanged("Tags");
		}

		#endregion

		/// <summary> Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();
			OnInitClassMembersComplete();
		}

		/// <summary>
		/// Initializes the custom property hashtables.
		/// </summary>
		static EventEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary> CTor</summary>
		public EventEntity():base("EventEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary> CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public EventEntity(IEntityFields2 fields):base("EventEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this EventEntity</param>
		public EventEntity(IValidator validator):base("EventEntity")
		{
			InitClassEmpty(validator, null);
		}

		/// <summary> CTor</summary>
		/// <param name="id">PK value for Event which data should be fetched into this Event object</param>
		public EventEntity(System.Int32 id):base("EventEntity")
		{
			InitClassEmpty(null, null);
			this.Id = id;
		}

		/// <summary> CTor</summary>
		/// <param name="id">PK value for Event which data should be fetched into this Event object</param>
		/// <param name="validator">The custom validator object for this EventEntity</param>
		public EventEntity(System.Int32 id, IValidator validator):base("EventEntity")
		{
			InitClassEmpty(validator, null);
			this.Id = id;
		}

		/// <summary> Initializes the hashtables for the entity type and entity field custom properties. </summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Id", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("QualifiedName", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("EventTypeId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("SourceId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("UserDefinedColumns", fieldHashtable);
		}

		#region Class Property Declarations
		/// <summary>Returns a new IRelationPredicateBucket object which contains the information for the related Localizations</summary>
		public virtual IRelationPredicateBucket GetRelationInfoLocalizations()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(EventLocalizationFields.LocalizedParentId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}
		
		/// <summary>Returns a new IRelationPredicateBucket object which contains the information for the related Tags</summary>
		public virtual IRelationPredicateBucket GetRelationInfoTags()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(EventTagFields.EventId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}
		
		/// <summary>Returns a new IRelationPredicateBucket object which contains the information for the related AppSource</summary>
		public virtual IRelationPredicateBucket GetRelationInfoAppSource()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppSourceFields.SourceName, null, ComparisonOperator.Equal, this.SourceId));
			return bucket;
		}
		
		/// <summary>Returns a new IRelationPredicateBucket object which contains the information for the related Category</summary>
		public virtual IRelationPredicateBucket GetRelationInfoCategory()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(EventTypeFields.EventTypeId, null, ComparisonOperator.Equal, this.EventTypeId));
			return bucket;
		}
		
		/// <summary> CreateEntityFactory creates an entityfactory instance to produce (typed) entity objects. It uses an EntityFactoryCache2 instance to reduce object creation overhead.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(EventEntityFactory));
		}

		/// <summary>Adds the member entity collections to the queue, specialized for deflating</summary>
		/// <remarks>USED BY GRAPH DESERIALIZATION, do not remove</remarks>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);

			collectionsQueue.Enqueue(_localizations);
			collectionsQueue.Enqueue(_tags);
		}

		/// <summary>Gets the member entity collections from the queue, specialized for inflating</summary>
		/// <remarks>USED BY GRAPH DESERIALIZATION, do not remove</remarks>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);

			_localizations = (EntityCollection<EventLocalizationEntity>)collectionsQueue.Dequeue();
			_tags = (EntityCollection<EventTagEntity>)collectionsQueue.Dequeue();
		}

		/// <summary>Determines whether the entity has populated member collections</summary>
		/// <remarks>USED BY GRAPH DESERIALIZATION, do not remove</remarks>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool fieldPopulated = false;

			fieldPopulated |= (_localizations != null);
			fieldPopulated |= (_tags != null);
			return fieldPopulated || base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>Creates new member entity collections for the entity in the required queue, specialized for inflating</summary>
		/// <remarks>USED BY GRAPH DESERIALIZATION, do not remove</remarks>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);

			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<EventLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventLocalizationEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<EventTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventTagEntityFactory))) : null);
		}

		/// <summary>Creates a new instance of the member relations queue for the entity</summary>
		/// <remarks>USED BY GRAPH DESERIALIZATION, do not remove</remarks>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("AppSource", _appSource);
			toReturn.Add("Category", _category);
			toReturn.Add("Localizations", _localizations);
			toReturn.Add("Tags", _tags);
			return toReturn;
		}
		
		/// <summary>Sets the sync logic for member _appSource</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAppSource(bool signalRelatedEntity, bool resetFKFields) { this.PerformDesetupSyncRelatedEntity(	_appSource, new PropertyChangedEventHandler( OnAppSourcePropertyChanged ), "AppSource", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventRelations.AppSourceEntityUsingSourceIdStatic, true, signalRelatedEntity, "SourceEvents", resetFKFields, new int[] { (int)EventFieldIndex.SourceId } );		_appSource = null; }

		/// <summary>setups the sync logic for member _appSource</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncAppSource(IEntityCore relatedEntity)
		{
			if(_appSource!=relatedEntity)
			{
				DesetupSyncAppSource(true, true);
				_appSource = (AppSourceEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity( _appSource, new PropertyChangedEventHandler( OnAppSourcePropertyChanged ), "AppSource", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventRelations.AppSourceEntityUsingSourceIdStatic, true, new string[] {  } );
			}
		}

		/// <summary>Handles property change notifications which originate from related entities.</summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">The event args, containing the name of the originating property</param>
		private void OnAppSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
				{
					break;
				}
			}
		}

		/// <summary>Sets the sync logic for member _category</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncCategory(bool signalRelatedEntity, bool resetFKFields) { this.PerformDesetupSyncRelatedEntity(	_category, new PropertyChangedEventHandler( OnCategoryPropertyChanged ), "Category", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventRelations.EventTypeEntityUsingEventTypeIdStatic, true, signalRelatedEntity, "CategoryEvents", resetFKFields, new int[] { (int)EventFieldIndex.EventTypeId } );		_category = null; }

		/// <summary>setups the sync logic for member _category</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncCategory(IEntityCore relatedEntity)
		{
			if(_category!=relatedEntity)
			{
				DesetupSyncCategory(true, true);
				_category = (EventTypeEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity( _category, new PropertyChangedEventHandler( OnCategoryPropertyChanged ), "Category", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventRelations.EventTypeEntityUsingEventTypeIdStatic, true, new string[] {  } );
			}
		}

		/// <summary>Handles property change notifications which originate from related entities.</summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">The event args, containing the name of the originating property</param>
		private void OnCategoryPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
				{
					break;
				}
			}
		}

		/// <summary>Performs the desync setup when a FK field changed to the passed value and therefore changes the related entity referenced by this entity</summary>
		/// <param name="fieldIndex">Fieldindex of the field which represents the entity's PK</param>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((EventFieldIndex)fieldIndex)
			{
				case EventFieldIndex.EventTypeId:
					DesetupSyncCategory(true, false);
					break;
				case EventFieldIndex.SourceId:
					DesetupSyncAppSource(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary>Sets the related entity property to the entity specified. For example, if propertyName is "Customer", the related entity will be set to a CustomerEntity instance. </summary>
		/// <param name="propertyName">a string which specifies which related entity property should be set, use constants from the RelationFactories objects, or the PropertyNames constants</param>
		/// <param name="entity">entity to set as an related entity</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "AppSource":
					this.AppSource = (AppSourceEntity)entity;
					break;
				case "Category":
					this.Category = (EventTypeEntity)entity;
					break;
				case "Localizations":
					this.Localizations.Add((EventLocalizationEntity)entity);
					break;
				case "Tags":
					this.Tags.Add((EventTagEntity)entity);
					break;
				default:
					OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <summary>Gets the relations collection for fieldname specified, used when prefetching relations</summary>
		/// <param name="fieldName">Name of property (navigator) to get the relations for</param>
		/// <returns>RelationCollection instance holding the relations defined for the specified fieldName</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relations collection for fieldname specified, used when prefetching relations</summary>
		/// <param name="fieldName">Name of property (navigator) to get the relations for</param>
		/// <returns>RelationCollection instance holding the relations defined for the specified fieldName</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "AppSource":
					toReturn.Add(Relations.AppSourceEntityUsingSourceId);
					break;
				case "Category":
					toReturn.Add(Relations.EventTypeEntityUsingEventTypeId);
					break;
				case "Localizations":
					toReturn.Add(Relations.EventLocalizationEntityUsingLocalizedParentId);
					break;
				case "Tags":
					toReturn.Add(Relations.EventTagEntityUsingEventId);
					break;
				default:
					break;
			}

			return toReturn;
		}

		/// <summary>Determines whether all one way relations of the entity have been set, which will auto set PK/FK relations in memory</summary>
		/// <returns>true if all the Relations are set, false otherwise.</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfOneWayRelations = 0;
			switch(propertyName)
			{
				case null:
					return ((numberOfOneWayRelations > 0) || base.CheckOneWayRelations(null));
				default:
					return base.CheckOneWayRelations(propertyName);
			}

		}

		/// <summary>Sets the related entity property to the entity specified. For example, if propertyName is "Customer", the related entity will be set to a CustomerEntity instance. </summary>
		/// <param name="relatedEntity">Instance to set as the related entity</param>
		/// <param name="fieldName">Name of the field the relation represents</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppSource":
					SetupSyncAppSource(relatedEntity);
					break;
				case "Category":
					SetupSyncCategory(relatedEntity);
					break;
				case "Localizations":
					this.Localizations.Add((EventLocalizationEntity)relatedEntity);
					break;
				case "Tags":
					this.Tags.Add((EventTagEntity)relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Unsets the related entity property to the entity specified. If the property holds a collection, the entity will be removed from that collection.</summary>
		/// <param name="relatedEntity">Instance to unset as the related entity</param>
		/// <param name="fieldName">Name of the field the relation represents</param>
		/// <param name="signalRelatedEntityManyToOne">if set to true it will notify the manytoone side, if applicable.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AppSource":
					DesetupSyncAppSource(false, true);
					break;
				case "Category":
					DesetupSyncCategory(false, true);
					break;
				case "Localizations":
					this.PerformRelatedEntityRemoval(this.Localizations, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Tags":
					this.PerformRelatedEntityRemoval(this.Tags, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}

		/// <summary>Returns a List of all entity collections which store data for the current object but are not of the current type.</summary>
		/// <returns></returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Returns a List of all related entities which the current object depends on.</summary>
		/// <returns></returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_appSource!=null)
			{
				toReturn.Add(_appSource);
			}
			if(_category!=null)
			{
				toReturn.Add(_category);
			}
			return toReturn;
		}

		/// <summary>Returns a List of all member entity collections of the current object.</summary>
		/// <returns></returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			toReturn.Add(Localizations);
			toReturn.Add(Tags);
			return toReturn;
		}
		#endregion
			
		#region Included code
		/// <summary> Retrieves the expression that represents a 2 field unique constraint on the QualifiedName, SourceId fields.</summary>
		public IPredicateExpression ConstructFilterForUCQualifiedNameSourceId()
		{
			IPredicateExpression filter = new PredicateExpression();
			filter.Add(new FieldCompareValuePredicate(Fields[(int)EventFieldIndex.QualifiedName], null, ComparisonOperator.Equal));
			filter.Add(new FieldCompareValuePredicate(Fields[(int)EventFieldIndex.SourceId], null, ComparisonOperator.Equal));
			return filter;
		}

		/// <summary>Gets all relations of the EventEntity as a list of IEntityRelation objects.</summary>
		protected override List<IEntityRelation> GetAllRelations() { return new EventRelations().GetAllRelations(); }
		#endregion

		#region Custom Entity code

		/// <summary>
		/// Constructor for serialization logic. Do not remove.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected EventEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
			    _localizations = (EntityCollection<EventLocalizationEntity>)info.GetValue("_localizations", typeof(EntityCollection<EventLocalizationEntity>));
			    _tags = (EntityCollection<EventTagEntity>)info.GetValue("_tags", typeof(EntityCollection<EventTagEntity>));
				_appSource = (AppSourceEntity)info.GetValue("_appSource", typeof(AppSourceEntity));
				if(_appSource!=null)
				{
					_appSource.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_category = (EventTypeEntity)info.GetValue("_category", typeof(EventTypeEntity));
				if(_category!=null)
				{
					_category.AfterSave+=new EventHandler(OnEntityAfterSave);
				}

				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary> ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_localizations", ((_localizations!=null) && (_localizations.Count>0) && !this.MarkedForDeletion)?_localizations:null);
				info.AddValue("_tags", ((_tags!=null) && (_tags.Count>0) && !this.MarkedForDeletion)?_tags:null);
				info.AddValue("_appSource", (!this.MarkedForDeletion?_appSource:null));
				info.AddValue("_category", (!this.MarkedForDeletion?_category:null));
			}
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Gets the custom properties for this entity type
		/// </summary>
		public static Dictionary<string, string> CustomProperties { get { return _customProperties; } }

		/// <summary>
		/// Gets the custom properties for the specified fields.
		/// </summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties { get { return _fieldsCustomProperties; } }

		/// <summary>
		/// Gets the custom properties for this entity type.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, string> CustomPropertiesOfType { get { return CustomProperties; } }

		/// <summary>
		/// Gets the fields custom properties.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType { get { return FieldsCustomProperties; } }

		/// <summary> 
		/// Initializes the entity; called by all constructors of the entity
		/// </summary>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			Fields = fields ?? CreateFields();
			Validator = validator;
			InitClassMembers();

			OnInitialized();
		}

		/// <summary> The relations object holding all relations of this entity with other entity classes.</summary>
		public static EventRelations Relations { get { return new EventRelations(); } }

		/// <summary>Creates the prefetch path element for Localizations</summary>
		/// <returns>IPrefetchPathElement2 ready to use in a prefetchpath</returns>
		public static IPrefetchPathElement2 PrefetchPathLocalizations { get { return new PrefetchPathElement2(new EntityCollection<EventLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventLocalizationEntityFactory))), (IEntityRelation)GetRelationsForField("Localizations")[0], (int)RENLEZA.DataAccess.Entities.EntityType.EventEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EventLocalizationEntity, 0, null, null, null, null, "Localizations", (RelationType) 0); } }

		/// <summary>Creates the prefetch path element for Tags</summary>
		/// <returns>IPrefetchPathElement2 ready to use in a prefetchpath</returns>
		public static IPrefetchPathElement2 PrefetchPathTags { get { return new PrefetchPathElement2(new EntityCollection<EventTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventTagEntityFactory))), (IEntityRelation)GetRelationsForField("Tags")[0], (int)RENLEZA.DataAccess.Entities.EntityType.EventEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EventTagEntity, 0, null, null, null, null, "Tags", (RelationType) 0); } }

		/// <summary>Creates the prefetch path element for AppSource</summary>
		/// <returns>IPrefetchPathElement2 ready to use in a prefetchpath</returns>
		public static IPrefetchPathElement2 PrefetchPathAppSource { get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppSourceEntityFactory))), (IEntityRelation)GetRelationsForField("AppSource")[0], (int)RENLEZA.DataAccess.Entities.EntityType.EventEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppSourceEntity, 0, null, null, null, null, "AppSource", (RelationType) 2); } }

		/// <summary>Creates the prefetch path element for Category</summary>
		/// <returns>IPrefetchPathElement2 ready to use in a prefetchpath</returns>
		public static IPrefetchPathElement2 PrefetchPathCategory { get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(EventTypeEntityFactory))), (IEntityRelation)GetRelationsForField("Category")[0], (int)RENLEZA.DataAccess.Entities.EntityType.EventEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EventTypeEntity, 0, null, null, null, null, "Category", (RelationType) 2); } }

		/// <summary> The Id property of the Entity Event<br/><br/></summary>
		public virtual System.Int32 Id
		{
			get { return (System.Int32)GetValue((int)EventFieldIndex.Id, true); }
			set	{ SetValue((int)EventFieldIndex.Id, value); }
		}


		/// <summary> The QualifiedName property of the Entity Event<br/><br/></summary>
		public virtual System.String QualifiedName
		{
			get { return (System.String)GetValue((int)EventFieldIndex.QualifiedName, true); }
			set	{ SetValue((int)EventFieldIndex.QualifiedName, value); }
		}


		/// <summary> The EventTypeId property of the Entity Event<br/><br/></summary>
		public virtual System.Int16 EventTypeId
		{
			get { return (System.Int16)GetValue((int)EventFieldIndex.EventTypeId, true); }
			set	{ SetValue((int)EventFieldIndex.EventTypeId, value); }
		}


		/// <summary> The SourceId property of the Entity Event<br/><br/></summary>
		public virtual System.String SourceId
		{
			get { return (System.String)GetValue((int)EventFieldIndex.SourceId, true); }
			set	{ SetValue((int)EventFieldIndex.SourceId, value); }
		}


		/// <summary> The UserDefinedColumns property of the Entity Event<br/><br/></summary>
		public virtual System.String UserDefinedColumns
		{
			get { return (System.String)GetValue((int)EventFieldIndex.UserDefinedColumns, true); }
			set	{ SetValue((int)EventFieldIndex.UserDefinedColumns, value); }
		}

		/// <summary> Gets the collection of related entities of type 'EventLocalizationEntity'.</summary>
				[TypeContainedAttribute(typeof(EventLocalizationEntity))]
		public virtual EntityCollection<EventLocalizationEntity> Localizations
		{ 
			get { return GetOrCreateEntityCollection<EventLocalizationEntity, EventLocalizationEntityFactory>("ParentEvent", true, false, ref _localizations); }
		}

		/// <summary> Gets the collection of related entities of type 'EventTagEntity'.</summary>
				[TypeContainedAttribute(typeof(EventTagEntity))]
		public virtual EntityCollection<EventTagEntity> Tags
		{ 
			get { return GetOrCreateEntityCollection<EventTagEntity, EventTagEntityFactory>("Event", true, false, ref _tags); }
		}

		/// <summary>Gets / sets related entity of type 'AppSourceEntity'. This property is for example used to support the 'using constructor mapping' mechanism. </summary>
		[Browsable(true)]
		public virtual AppSourceEntity AppSource
		{
			get { return _appSource; }
			set { if(IsDeserializing) { SetupSyncAppSource(value); } else { SetSingleRelatedEntityNavigator(value, "SourceEvents", "AppSource", _appSource, true);  } }
		}

		/// <summary>Gets / sets related entity of type 'EventTypeEntity'. This property is for example used to support the 'using constructor mapping' mechanism. </summary>
		[Browsable(true)]
		public virtual EventTypeEntity Category
		{
			get { return _category; }
			set { if(IsDeserializing) { SetupSyncCategory(value); } else { SetSingleRelatedEntityNavigator(value, "CategoryEvents", "Category", _category, true);  } }
		}

		/// <summary>
		/// Inheritance info provider method. Used by certain templates to generically determine the inheritance informations for this entity.
		/// </summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType { get { return InheritanceHierarchyType.None;} }

		/// <summary>Returns true if this object is a subType, otherwise false</summary>
		protected override bool LLBLGenProIsSubType { get { return false; } }

		/// <summary>Returns the value of the entity type of this instance.</summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override int LLBLGenProEntityTypeValue { get {return (int)RENLEZA.DataAccess.Entities.EntityType.EventEntity; } }

		/// <summary> Holds the names of the related entity members of this entity.</summary>
		public static class MemberNames
		{
			/// <summary>Member name Localizations</summary>
			public static readonly string Localizations = "Localizations";
			/// <summary>Member name Tags</summary>
			public static readonly string Tags = "Tags";
			/// <summary>Member name AppSource</summary>
			public static readonly string AppSource = "AppSource";
			/// <summary>Member name Category</summary>
			public static readonly string Category = "Category";
		}

		#endregion
	}
}
