using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	///	<summary>
	/// Entity class which represents the entity 'EventLocalization'.<br/><br/>
	///	</summary>
	[Serializable]
	public class EventLocalizationEntity : CommonEntityBase, IEntityLocalization
	{
		private AppLocaleEntity _appLocale;
		private EventEntity _parentEvent;

		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>All names of fields mapped onto a relation. Usable for in-memory filtering</summary>
		public static partial class MemberNames
		{
			/// <summary>Member name AppLocale</summary>
			public static readonly string AppLocale = "AppLocale";
			/// <summary>Member name ParentEvent</summary>
			public static readonly string ParentEvent = "ParentEvent";
		}

		/// <summary>Returns the localizable parent entity as an ILocalizableEntity instance.</summary>
		public ILocalizableEntity ParentEntity	=> ParentEvent;
		/// <summary>Gets the culture info for the current localized entity.</summary>
		public System.Globalization.CultureInfo Culture	=> new System.Globalization.CultureInfo(Locale);

		/// <summary>Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class or derived classes is constructed.</summary>
		static EventLocalizationEntity()
		{
			SetupCustomPropertyHashtables();
		}
		/// <summary> CTor</summary>
		public EventLocalizationEntity():base("EventLocalizationEntity")
		{
			InitClassEmpty(null, null);
		}
		/// <summary> CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		/// <remarks>Used by DataAccessAdapter to create entity objects.</remarks>
		public EventLocalizationEntity(IEntityFields2 fields):base("EventLocalizationEntity")
		{
			InitClassEmpty(null, fields);
		}
		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this EventLocalizationEntity</param>
		public EventLocalizationEntity(IValidator validator):base("EventLocalizationEntity")
		{
			InitClassEmpty(validator, null);
		}
		/// <summary> CTor. Instantiates an entity using the passed in values for the primary key fields</summary>
		/// <param name="localizedParentId">PK value for EventLocalization which data should be fetched into this EventLocalization object</param>
		/// <param name="locale">PK value for EventLocalization which data should be fetched into this EventLocalization object</param>
		public EventLocalizationEntity(System.Int32 localizedParentId, System.String locale):base("EventLocalizationEntity")
		{
			InitClassEmpty(null, null);
			LocalizedParentId = localizedParentId;
			Locale = locale;
		}
		/// <summary> CTor. Instantiates a new entity using the passed in values for the primary key fields</summary>
		/// <param name="localizedParentId">PK value for EventLocalization which data should be fetched into this EventLocalization object</param>
		/// <param name="locale">PK value for EventLocalization which data should be fetched into this EventLocalization object</param>
		/// <param name="validator">The custom validator object for this EventLocalizationEntity</param>
		public EventLocalizationEntity(System.Int32 localizedParentId, System.String locale, IValidator validator):base("EventLocalizationEntity")
		{
			InitClassEmpty(validator, null);
			LocalizedParentId = localizedParentId;
			Locale = locale;
		}

		/// <summary> Protected CTor, for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected EventLocalizationEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_appLocale = (AppLocaleEntity)info.GetValue("_appLocale", typeof(AppLocaleEntity));
				if(_appLocale!=null)
				{
					_appLocale.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_parentEvent = (EventEntity)info.GetValue("_parentEvent", typeof(EventEntity));
				if(_parentEvent!=null)
				{
					_parentEvent.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
	
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}

		}
		/// <summary>Performs a desync setup of a FK field change, for the fieldIndex field specified.</summary>
		/// <param name="fieldIndex">Index of the field which is to be FK desync setup.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated per design.")]
		protected override void PerformDesyncSetupFKFieldChange(Int32 fieldIndex)
		{
			switch((EventLocalizationFieldIndex)fieldIndex)
			{
				case EventLocalizationFieldIndex.LocalizedParentId:
					DesetupSyncParentEvent(true, false);
					break;
				case EventLocalizationFieldIndex.Locale:
					DesetupSyncAppLocale(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}
		/// <summary>Will set the related entity property, if there's any. Subclasses should implement this method to support setting of the related entities, when
		/// deserialization occurs. This method is called by the OnDeserialization() method in ApplyMemberInjectionAttribute.</summary>
		/// <param name="propertyName">Name of the poroperty to set.</param>
		/// <param name="entity">The entity to set as a property.</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "AppLocale":
					AppLocale = (AppLocaleEntity)entity;
					break;
				case "ParentEvent":
					ParentEvent = (EventEntity)entity;
					break;
				default:
					OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}
		/// <summary>Gets a relation collection which points from this entity to the related entity which will be recased because of a relation change. If the property
		/// is called on a subtype, the relations the mimick to this base type member entities needs are set and returned.</summary>
		/// <param name="fieldName">Name of the field for which the relation is used.</param>
		/// <returns>A relationcollection which can be used to find related entities.</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return GetRelationsForField(fieldName);
		}
		/// <summary>Gets a relation collection which points from this entity to the related entity which will be recased because of a relation change. If the property
		/// is called on a subtype, the relations the mimick to this base type member entities needs are set and returned.</summary>
		/// <param name="fieldName">Name of the field for which the relation is used.</param>
		/// <returns>A relationcollection which can be used to find related entities.</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection relations = new RelationCollection();
			switch(fieldName)
			{
				case "AppLocale":
					relations.Add(EventLocalizationEntity.Relations.AppLocaleEntityUsingLocale);
					break;
				case "ParentEvent":
					relations.Add(EventLocalizationEntity.Relations.EventEntityUsingLocalizedParentId);
					break;
				default:
					break;
			}
			return relations;
		}
		/// <summary>Check pointed by FK relations for relations (which means that the relation is 1:1 or n:1 and uses the PK side as the related entity) and changed FK's</summary>
		/// <param name="propertyName">The property which is to be checked, can be empty</param>
		/// <returns>True if OK, false if not all required FK values are set.</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfNonPKFKRelationsNotNeedingCheck = 0;
			switch(propertyName)
			{
				default:     
					return (numberOfNonPKFKRelationsNotNeedingCheck > 0) || (base.CheckOneWayRelations(propertyName));
			}
		}
		/// <summary> Sets the related entity property to the entity specified. If the property name specified is recognized as a single related entity we set
		/// it, and we'll keep it in memory. If the property name specified is recognized as a collection, it will be silently ignored.</summary>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppLocale":
					SetupSyncAppLocale(relatedEntity);
					break;
				case "ParentEvent":
					SetupSyncParentEvent(relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary> Unsets the related entity property from the property specified. If the property name specified is recognized as a single related entity we unset
		/// it, and we'll keep it in memory. If the property name specified is recognized as a collection, it will be silently ignored.</summary>
		/// <param name="relatedEntity">The related entity instance which is leaving its foreign key in this object to NULL</param>
		/// <param name="fieldName">Name of the field mapping onto the related entity instance.</param>
		/// <param name="signalRelatedEntityManyToOne">Object is processed by a call from a OneToManyRelatedEntity.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AppLocale":
					DesetupSyncAppLocale(false, true);
					break;
				case "ParentEvent":
					DesetupSyncParentEvent(false, true);
					break;
				default:
					break;
			}
		}


		/// <summary>Gets a list of all entities this entity depends on, which are therefore to be saved first. </summary>
		/// <returns>A list of IEntity2 instances which are depending on this instance, and therefore are to be saved first.</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a list of all entities which depend on this entity, which are therefore to be saved afterwards.</summary>
		/// <returns>A list of IEntity2 instances which are depending on this instance, and therefore are to be saved afterwards.</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_appLocale!=null)
			{
				toReturn.Add(_appLocale);
			}
			if(_parentEvent!=null)
			{
				toReturn.Add(_parentEvent);
			}

			return toReturn;
		}

		/// <summary>Gets a list of all member entities which are nested (which have to be cleaned up as well) </summary>
		/// <returns>A list of IEntityCollection2 instances which have to be cleaned recursively up as nested collections.</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();

			return toReturn;
		}

		/// <summary> ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		/// <param name="info">The serialization info to add the data to.</param>
		/// <param name="context">The streaming context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_appLocale", (!this.MarkedForDeletion?_appLocale:null));
				info.AddValue("_parentEvent", (!this.MarkedForDeletion?_parentEvent:null));
			}
			base.GetObjectData(info, context);
		}

		/// <summary> Add's the member entity collections using the passed in queue.</summary>
		/// <param name="collectionsQueue">The collections queue to add the member entity collections to.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary> Gets the member entity collections using the passed in queue.</summary>
		/// <param name="collectionsQueue">The collections queue to get the member entity collections from.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary>Determines whether this entity has child entities of which it should be saved after it should be saved.</summary>
		/// <returns>Returns true if this entity has populated child entities, which should be serialized after this entity is persisted; otherwise false.</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}
		/// <summary>Creates the member entity collections (which have to be cleaned as well) and creates a queue of these, together with an appropriate required flag queue</summary>
		/// <param name="collectionsQueue">The queue to enqueue the member collections in.</param>
		/// <param name="requiredQueue">The queue which will be used to populate with the required flags.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
		}

		/// <summary> Returns a Dictionary of related entities, accessible by the name of the member variable which is used to reference it.</summary>
		protected override Dictionary<string, object> GetRelatedData()
		{
			var toReturn = new Dictionary<string, object>();
			toReturn.Add("AppLocale", _appLocale);
			toReturn.Add("ParentEvent", _parentEvent);
			return toReturn;
		}

		/// <summary> Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this EventLocalizationEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			Fields = fields ?? CreateFields();
			this.Validator = validator;
			InitClassMembers();
			OnInitialized();
		}
		/// <summary> Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();
			OnInitClassMembersComplete();
		}

		/// <summary> Sets up the custom property hashtables.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocalizedParentId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Locale", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocalizedName", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocalizedDescription", fieldHashtable);
		}
		/// <summary>Removes the sync logic for member _appLocale</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAppLocale(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity( _appLocale, new PropertyChangedEventHandler( OnAppLocalePropertyChanged ), "AppLocale", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventLocalizationRelations.AppLocaleEntityUsingLocaleStatic, true, signalRelatedEntity, "EventLocalizations", resetFKFields, new int[] { (int)EventLocalizationFieldIndex.Locale } );
			_appLocale = null;
		}

		/// <summary>setups the sync logic for member _appLocale</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncAppLocale(IEntityCore relatedEntity)
		{
			if(_appLocale!=relatedEntity)
			{		
				DesetupSyncAppLocale(true, true);
				_appLocale = (AppLocaleEntity)relatedEntity;
				base.PerformSetupSyncRelatedEntity( _appLocale, new PropertyChangedEventHandler( OnAppLocalePropertyChanged ), "AppLocale", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventLocalizationRelations.AppLocaleEntityUsingLocaleStatic, true, new string[] {  } );
			}
		}
		/// <summary>Handles property change notifications which are coming from the related entity _appLocale such as PropertyChanged and performs necessary actions.</summary>
		/// <param name="sender">The EventLocalizationEntity which fired the event.</param>
		/// <param name="e">The PropertyChangedEventArgs instance containing the event data.</param>
		private void OnAppLocalePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary>Removes the sync logic for member _parentEvent</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncParentEvent(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity( _parentEvent, new PropertyChangedEventHandler( OnParentEventPropertyChanged ), "ParentEvent", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventLocalizationRelations.EventEntityUsingLocalizedParentIdStatic, true, signalRelatedEntity, "Localizations", resetFKFields, new int[] { (int)EventLocalizationFieldIndex.LocalizedParentId } );
			_parentEvent = null;
		}

		/// <summary>setups the sync logic for member _parentEvent</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncParentEvent(IEntityCore relatedEntity)
		{
			if(_parentEvent!=relatedEntity)
			{		
				DesetupSyncParentEvent(true, true);
				_parentEvent = (EventEntity)relatedEntity;
				base.PerformSetupSyncRelatedEntity( _parentEvent, new PropertyChangedEventHandler( OnParentEventPropertyChanged ), "ParentEvent", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventLocalizationRelations.EventEntityUsingLocalizedParentIdStatic, true, new string[] {  } );
			}
		}
		/// <summary>Handles property change notifications which are coming from the related entity _parentEvent such as PropertyChanged and performs necessary actions.</summary>
		/// <param name="sender">The EventLocalizationEntity which fired the event.</param>
		/// <param name="e">The PropertyChangedEventArgs instance containing the event data.</param>
		private void OnParentEventPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary>Gets all relations of this entity type.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new EventLocalizationRelations().GetAllRelations();
		}

		/// <summary> Gets a new IRelationPredicateBucket instance which contains a predicateexpression and relations which are used to retrieve this entity from the persistent storage, related to the relation for property 'AppLocale'. </summary>
		/// <returns>Returns a new IRelationPredicateBucket instance which contains a predicateexpression and relations which are used to retrieve this entity from the persistent storage, related to the relation for property 'AppLocale'.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoAppLocale()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket((RENLEZA.DataAccess.Entities.HelperClasses.AppLocaleFields.LocaleId == Locale));
			return bucket;
		}

		/// <summary> Gets a new IRelationPredicateBucket instance which contains a predicateexpression and relations which are used to retrieve this entity from the persistent storage, related to the relation for property 'ParentEvent'. </summary>
		/// <returns>Returns a new IRelationPredicateBucket instance which contains a predicateexpression and relations which are used to retrieve this entity from the persistent storage, related to the relation for property 'ParentEvent'.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoParentEvent()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket((RENLEZA.DataAccess.Entities.HelperClasses.EventFields.Id == LocalizedParentId));
			return bucket;
		}



		/// <summary>
		/// Creates a new IEntityFactory instance which is the NON static Factory for this entity, but as it's not a singleton, it's basically just a new instance. It's used by the EntityFactoryCache.
		/// </summary>
		/// <returns>A new instance of the EventLocalizationEntityFactory.</returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(EventLocalizationEntityFactory));
		}

		/// <summary> The relations object holding all relations of this entity with other entity classes.</summary>
		public static EventLocalizationRelations Relations
		{
			get	{ return new EventLocalizationRelations(); }
		}

		/// <summary> The custom properties for this entity type.</summary>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties;}
		}

		/// <summary> The custom properties for the type of this entity instance.</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			get { return CustomProperties;}
		}

		/// <summary> The custom properties for the fields of this entity type. The returned Hashtable contains per fieldname a hashtable of name-value pairs. </summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties;}
		}

		/// <summary> The custom properties for the fields of the type of this entity instance. The returned Hashtable contains per fieldname a hashtable of name-value pairs. </summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get { return FieldsCustomProperties;}
		}

		/// <summary> The LocalizedParentId property of the Entity EventLocalization</summary>
		public virtual System.Int32 LocalizedParentId
		{
			get { return (System.Int32)GetValue((int)EventLocalizationFieldIndex.LocalizedParentId, true); }
			set	{ SetValue((int)EventLocalizationFieldIndex.LocalizedParentId, value); }
		}

		/// <summary> The Locale property of the Entity EventLocalization</summary>
		public virtual System.String Locale
		{
			get { return (System.String)GetValue((int)EventLocalizationFieldIndex.Locale, true); }
			set	{ SetValue((int)EventLocalizationFieldIndex.Locale, value); }
		}

		/// <summary> The LocalizedName property of the Entity EventLocalization</summary>
		public virtual System.String LocalizedName
		{
			get { return (System.String)GetValue((int)EventLocalizationFieldIndex.LocalizedName, true); }
			set	{ SetValue((int)EventLocalizationFieldIndex.LocalizedName, value); }
		}

		/// <summary> The LocalizedDescription property of the Entity EventLocalization</summary>
		public virtual System.String LocalizedDescription
		{
			get { return (System.String)GetValue((int)EventLocalizationFieldIndex.LocalizedDescription, true); }
			set	{ SetValue((int)EventLocalizationFieldIndex.LocalizedDescription, value); }
		}

		/// <summary> Gets / sets related entity of type 'AppLocaleEntity' which has to be set using a fetch action earlier.</summary>
		[Browsable(true)]
		public virtual AppLocaleEntity AppLocale
		{
			get	{ return _appLocale; }
			set
			{
				if(this.IsDeserializing)
				{
					SetupSyncAppLocale(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "EventLocalizations", "AppLocale", _appLocale, true); 
				}
			}
		}

		/// <summary> Gets / sets related entity of type 'EventEntity' which has to be set using a fetch action earlier.</summary>
		[Browsable(true)]
		public virtual EventEntity ParentEvent
		{
			get	{ return _parentEvent; }
			set
			{
				if(this.IsDeserializing)
				{
					SetupSyncParentEvent(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "Localizations", "ParentEvent", _parentEvent, true); 
				}
			}
		}

		/// <summary> Gets the type of the hierarchy this entity is in. </summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			get { return InheritanceHierarchyType.None;}
		}

		/// <summary> Gets or sets a value indicating whether this entity is a subtype</summary>
		protected override bool LLBLGenProIsSubType
		{
			get { return false;}
		}

		/// <summary>Returns the RENLEZA.DataAccess.Entities.EntityType enum value for this entity.</summary>
		[Browsable(false), XmlIgnore]
		protected override int LLBLGenProEntityTypeValue 
		{ 
			get { return (int)RENLEZA.DataAccess.Entities.EntityType.EventLocalizationEntity; }
		}

		#region Custom Code
		
		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'AppLocale'.</summary>
		public static IPrefetchPathElement2 PrefetchPathAppLocale
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.AppLocaleEntityFactory))), (IEntityRelation) GetRelationsForField("AppLocale")[0], (int)RENLEZA.DataAccess.Entities.EntityType.EventLocalizationEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, 0, null, null, null, null, "AppLocale", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			} 
		}
		
		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ParentEvent'.</summary>
		public static IPrefetchPathElement2 PrefetchPathParentEvent
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.EventEntityFactory))), (IEntityRelation) GetRelationsForField("ParentEvent")[0], (int)RENLEZA.DataAccess.Entities.EntityType.EventLocalizationEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EventEntity, 0, null, null, null, null, "ParentEvent", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			} 
		}
	
		#endregion
	}
}
