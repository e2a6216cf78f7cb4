///////////////////////////////////////////////////////////////
// This is generated code.
//////////////////////////////////////////////////////////////
using System;
using System.Collections;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;

using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

using System.Collections.Generic;
using RENLEZA.DataAccess;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'AppLocale'. <br/><br/>
	/// 
	/// </summary>
	[Serializable]
	public class AppLocaleEntity : CommonEntityBase
	{
		private EntityCollection<DataPointLocalizationEntity> _dataPointLocalizations;
		private EntityCollection<DpBitFieldLocalizedEntity> _dpBitFieldsLocalized;
		private EntityCollection<DPEnumerationEntity> _dpenumeration;
		private EntityCollection<EventLocalizationEntity> _eventLocalizations;
		private EntityCollection<GroupLocalizationEntity> _groupLocalizations;
		private EntityCollection<UnitLocalizationEntity> _unitLocalizations;
		private EntityCollection<DpBitFieldEntity> _dpBitFields;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;


		/// <summary> Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class or derived classes is constructed. </summary>
		static AppLocaleEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary> CTor</summary>
		public AppLocaleEntity():base("AppLocaleEntity")
		{
			InitClassEmpty(null, null);
		}
		
		/// <summary> CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public AppLocaleEntity(IEntityFields2 fields):base("AppLocaleEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this AppLocaleEntity</param>
		public AppLocaleEntity(IValidator validator):base("AppLocaleEntity")
		{
			InitClassEmpty(validator, null);
		}
				
		/// <summary> CTor</summary>
		/// <param name="localeId">PK value for AppLocale which data should be fetched into this AppLocale object</param>
		public AppLocaleEntity(System.String localeId):base("AppLocaleEntity")
		{
			InitClassEmpty(null, null);
			this.LocaleId = localeId;
		}

		/// <summary> CTor</summary>
		/// <param name="localeId">PK value for AppLocale which data should be fetched into this AppLocale object</param>
		/// <param name="validator">The custom validator object for this AppLocaleEntity</param>
		public AppLocaleEntity(System.String localeId, IValidator validator):base("AppLocaleEntity")
		{
			InitClassEmpty(validator, null);
			this.LocaleId = localeId;
		}

		/// <summary> Protected CTor for deserialization</summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected AppLocaleEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				this._dataPointLocalizations = (EntityCollection<DataPointLocalizationEntity>)info.GetValue("_dataPointLocalizations", typeof(EntityCollection<DataPointLocalizationEntity>));
				this._dpBitFieldsLocalized = (EntityCollection<DpBitFieldLocalizedEntity>)info.GetValue("_dpBitFieldsLocalized", typeof(EntityCollection<DpBitFieldLocalizedEntity>));
				this._dpenumeration = (EntityCollection<DPEnumerationEntity>)info.GetValue("_dpenumeration", typeof(EntityCollection<DPEnumerationEntity>));
				this._eventLocalizations = (EntityCollection<EventLocalizationEntity>)info.GetValue("_eventLocalizations", typeof(EntityCollection<EventLocalizationEntity>));
				this._groupLocalizations = (EntityCollection<GroupLocalizationEntity>)info.GetValue("_groupLocalizations", typeof(EntityCollection<GroupLocalizationEntity>));
				this._unitLocalizations = (EntityCollection<UnitLocalizationEntity>)info.GetValue("_unitLocalizations", typeof(EntityCollection<UnitLocalizationEntity>));
				this._dpBitFields = (EntityCollection<DpBitFieldEntity>)info.GetValue("_dpBitFields", typeof(EntityCollection<DpBitFieldEntity>));

				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}
				
		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "DataPointLocalizations":
					this.DataPointLocalizations.Add((DataPointLocalizationEntity)entity);
					break;
				case "DpBitFieldsLocalized":
					this.DpBitFieldsLocalized.Add((DpBitFieldLocalizedEntity)entity);
					break;
				case "Dpenumeration":
					this.Dpenumeration.Add((DPEnumerationEntity)entity);
					break;
				case "EventLocalizations":
					this.EventLocalizations.Add((EventLocalizationEntity)entity);
					break;
				case "GroupLocalizations":
					this.GroupLocalizations.Add((GroupLocalizationEntity)entity);
					break;
				case "UnitLocalizations":
					this.UnitLocalizations.Add((UnitLocalizationEntity)entity);
					break;
				case "DpBitFields":
					this.DpBitFields.IsReadOnly = false;
					this.DpBitFields.Add((DpBitFieldEntity)entity);
					this.DpBitFields.IsReadOnly = true;
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}
		
		/// <summary>Gets the relations collection for a field of this entity which is of EntityType. In case the field isn't of EntityType, an empty collection is returned.</summary>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return AppLocaleEntity.GetRelationsForField(fieldName);
		}
		
		/// <summary>Gets the relations collection for a field of this entity</summary>
		/// <remarks>Used by prefetch path logic.</remarks>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "DataPointLocalizations":
					toReturn.Add(Relations.DataPointLocalizationEntityUsingLocale);
					break;
				case "DpBitFieldsLocalized":
					toReturn.Add(Relations.DpBitFieldLocalizedEntityUsingLocale);
					break;
				case "Dpenumeration":
					toReturn.Add(Relations.DPEnumerationEntityUsingLocale);
					break;
				case "EventLocalizations":
					toReturn.Add(Relations.EventLocalizationEntityUsingLocale);
					break;
				case "GroupLocalizations":
					toReturn.Add(Relations.GroupLocalizationEntityUsingLocale);
					break;
				case "UnitLocalizations":
					toReturn.Add(Relations.UnitLocalizationEntityUsingLocale);
					break;
				case "DpBitFields":
					toReturn.Add(Relations.DpBitFieldLocalizedEntityUsingLocale, "AppLocaleEntity__", "DpBitFieldLocalized_", JoinHint.None);
					toReturn.Add(DpBitFieldLocalizedEntity.Relations.DpBitFieldEntityUsingDpBfId, "DpBitFieldLocalized_", string.Empty, JoinHint.None);
					break;
				default:
					break;
			}
			return toReturn;
		}
		


		/// <summary>Checks if for a related entity an instance is available, based on the name of the property and optionally the foreign key field name pointing
		/// to the entity from this entity.</summary>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfOneWayRelations = 0;
			switch(propertyName)
			{
				case null:
					return numberOfOneWayRelations > 0 || base.CheckOneWayRelations(null);
				default:
					// property is a regular property
					return base.CheckOneWayRelations(propertyName);
			}
		}
		
		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.
		/// This method looks for foreign key mappings, which, if found nonempty, are used to set FK fields. This method is only called if no IPersistenceInfo object is
		/// available for the passed in relatedEntity, thus if the relation property can't be resolved by using the PropertyDescriptor. In that case this method will do nothing. </summary>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "DataPointLocalizations":
					this.DataPointLocalizations.Add((DataPointLocalizationEntity)relatedEntity);
					break;
				case "DpBitFieldsLocalized":
					this.DpBitFieldsLocalized.Add((DpBitFieldLocalizedEntity)relatedEntity);
					break;
				case "Dpenumeration":
					this.Dpenumeration.Add((DPEnumerationEntity)relatedEntity);
					break;
				case "EventLocalizations":
					this.EventLocalizations.Add((EventLocalizationEntity)relatedEntity);
					break;
				case "GroupLocalizations":
					this.GroupLocalizations.Add((GroupLocalizationEntity)relatedEntity);
					break;
				case "UnitLocalizations":
					this.UnitLocalizations.Add((UnitLocalizationEntity)relatedEntity);
					break;
			}
		}
		
		/// <summary>Unsets / resets the reference to the related entity, specified by the propertyname and the relatedEntity instance</summary>
		/// <param name="relatedEntity">The related entity to unset</param>
		/// <param name="fieldName">Name of the field in the relation this entity (the type of this entity) is on the one-side to reference the related entity</param>
		/// <param name="signalRelatedEntityManyToOne">if set to true it will notify the manytoone side, if applicable.</param>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "DataPointLocalizations":
					base.PerformRelatedEntityRemoval(this.DataPointLocalizations, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "DpBitFieldsLocalized":
					base.PerformRelatedEntityRemoval(this.DpBitFieldsLocalized, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Dpenumeration":
					base.PerformRelatedEntityRemoval(this.Dpenumeration, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "EventLocalizations":
					base.PerformRelatedEntityRemoval(this.EventLocalizations, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "GroupLocalizations":
					base.PerformRelatedEntityRemoval(this.GroupLocalizations, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "UnitLocalizations":
					base.PerformRelatedEntityRemoval(this.UnitLocalizations, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}
		
		/// <summary>Gets a list of all entities this entity references with its foreign keys as an instance to a related entity, contained in the passed entity dictionary
		/// For every related entity to add, it will also call GetDependingRelatedEntities, resulting in a full graph of all dependencies of this entity.</summary>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}
		
		/// <summary>Gets a list of all entities which reference this entity with their foreign keys.
		/// For every related entity to add, it will also call GetDependentRelatedEntities, resulting in a full graph of all dependencies on this entity.</summary>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}
		
		/// <summary>Gets an array of all EntityCollections (as IEntityCollection2) this entity has a relation with and which are not m:n relations.</summary>
		/// <returns>An array with 0 or more IEntityCollections which have to be persisted BEFORE this entity.</returns>
		/// <remarks>Collections in the array have to be persisted BEFORE this entity.</remarks>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			return new List<IEntityCollection2> {
					DataPointLocalizations,
					DpBitFieldsLocalized,
					Dpenumeration,
					EventLocalizations,
					GroupLocalizations,
					UnitLocalizations
				};
		}

		/// <summary>Gets the custom properties for this entity type</summary>
		[System.ComponentModel.Browsable(false)]
		[XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType { get { return AppLocaleEntity.CustomProperties; } }
		
		/// <summary> Will GetObjectData for any members, to be serialized, which are of a type which is assignable to IEntity or IEntityCollection </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_dataPointLocalizations", ((this._dataPointLocalizations!=null) && (this._dataPointLocalizations.Count>0) && !this.MarkedForDeletion) ? this._dataPointLocalizations : null);
				info.AddValue("_dpBitFieldsLocalized", ((this._dpBitFieldsLocalized!=null) && (this._dpBitFieldsLocalized.Count>0) && !this.MarkedForDeletion) ? this._dpBitFieldsLocalized : null);
				info.AddValue("_dpenumeration", ((this._dpenumeration!=null) && (this._dpenumeration.Count>0) && !this.MarkedForDeletion) ? this._dpenumeration : null);
				info.AddValue("_eventLocalizations", ((this._eventLocalizations!=null) && (this._eventLocalizations.Count>0) && !this.MarkedForDeletion) ? this._eventLocalizations : null);
				info.AddValue("_groupLocalizations", ((this._groupLocalizations!=null) && (this._groupLocalizations.Count>0) && !this.MarkedForDeletion) ? this._groupLocalizations : null);
				info.AddValue("_unitLocalizations", ((this._unitLocalizations!=null) && (this._unitLocalizations.Count>0) && !this.MarkedForDeletion) ? this._unitLocalizations : null);
				info.AddValue("_dpBitFields", ((this._dpBitFields!=null) && (this._dpBitFields.Count>0) && !this.MarkedForDeletion) ? this._dpBitFields : null);
			}
			
			base.GetObjectData(info, context);
		}
		
		
		/// <summary>Gets all relations of the AppLocaleEntity as a list of IEntityRelation objects.</summary>
		/// <returns>A list of all relations this entity has.</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new AppLocaleRelations().GetAllRelations();
		}



		/// <summary>Gets the related entities of type 'DataPointLocalizationEntity' using relation 'DataPointLocalizationEntityUsingLocale', which are related to this entity, restricted by the filter bucket passed</summary>
		/// <returns>related EntityCollection</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDataPointLocalizations()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointLocalizationFields.Locale, null, ComparisonOperator.Equal, LocaleId));

			return bucket;
		}


		/// <summary>Gets the related entities of type 'DpBitFieldLocalizedEntity' using relation 'DpBitFieldLocalizedEntityUsingLocale', which are related to this entity, restricted by the filter bucket passed</summary>
		/// <returns>related EntityCollection</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpBitFieldsLocalized()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DpBitFieldLocalizedFields.Locale, null, ComparisonOperator.Equal, LocaleId));

			return bucket;
		}


		/// <summary>Gets the related entities of type 'DPEnumerationEntity' using relation 'DPEnumerationEntityUsingLocale', which are related to this entity, restricted by the filter bucket passed</summary>
		/// <returns>related EntityCollection</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpenumeration()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DPEnumerationFields.Locale, null, ComparisonOperator.Equal, LocaleId));

			return bucket;
		}


		/// <summary>Gets the related entities of type 'EventLocalizationEntity' using relation 'EventLocalizationEntityUsingLocale', which are related to this entity, restricted by the filter bucket passed</summary>
		/// <returns>related EntityCollection</returns>
		public virtual IRelationPredicateBucket GetRelationInfoEventLocalizations()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(EventLocalizationFields.Locale, null, ComparisonOperator.Equal, LocaleId));

			return bucket;
		}


		/// <summary>Gets the related entities of type 'GroupLocalizationEntity' using relation 'GroupLocalizationEntityUsingLocale', which are related to this entity, restricted by the filter bucket passed</summary>
		/// <returns>related EntityCollection</returns>
		public virtual IRelationPredicateBucket GetRelationInfoGroupLocalizations()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(GroupLocalizationFields.Locale, null, ComparisonOperator.Equal, LocaleId));

			return bucket;
		}


		/// <summary>Gets the related entities of type 'UnitLocalizationEntity' using relation 'UnitLocalizationEntityUsingLocale', which are related to this entity, restricted by the filter bucket passed</summary>
		/// <returns>related EntityCollection</returns>
		public virtual IRelationPredicateBucket GetRelationInfoUnitLocalizations()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(UnitLocalizationFields.Locale, null, ComparisonOperator.Equal, LocaleId));

			return bucket;
		}


		/// <summary>Gets the related entities of type 'DpBitFieldEntity' using a relation of type 'm:n', which are related to this entity, restricted by the filter bucket passed</summary>
		/// <returns>related EntityCollection</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpBitFields()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.AddRange(this.GetRelationsForFieldOfType("DpBitFields"));

			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppLocaleFields.LocaleId, null, ComparisonOperator.Equal, LocaleId, "AppLocaleEntity__"));
			return bucket;
		}
		


		/// <summary>Creates a new IEntityFactory2 instance which is capable of creating new entities of the type of this instance.</summary>
		/// <returns>Created IEntityFactory2 instance.</returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(AppLocaleEntityFactory));
		}

		/// <summary>Adds the member collections to the collections queue (a queue of IEntityCollections).</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <remarks>Used by CreateMemberEntityCollections, which creates a new queue and calls this method</remarks>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);			
			collectionsQueue.Enqueue(this._dataPointLocalizations);
			collectionsQueue.Enqueue(this._dpBitFieldsLocalized);
			collectionsQueue.Enqueue(this._dpenumeration);
			collectionsQueue.Enqueue(this._eventLocalizations);
			collectionsQueue.Enqueue(this._groupLocalizations);
			collectionsQueue.Enqueue(this._unitLocalizations);
			collectionsQueue.Enqueue(this._dpBitFields);
		}

		/// <summary>Gets the member collections from the queue (a queue of IEntityCollections). In the same order as they were added.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <remarks>Used by SetRelatedEntityCollections, which will dequeue all collections in this queue and set the entityCollections to those, after creating a new queue and calling 
		/// this method to fill it with collections to set.</remarks>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			this._dataPointLocalizations = (EntityCollection<DataPointLocalizationEntity>)collectionsQueue.Dequeue();			
			this._dpBitFieldsLocalized = (EntityCollection<DpBitFieldLocalizedEntity>)collectionsQueue.Dequeue();			
			this._dpenumeration = (EntityCollection<DPEnumerationEntity>)collectionsQueue.Dequeue();			
			this._eventLocalizations = (EntityCollection<EventLocalizationEntity>)collectionsQueue.Dequeue();			
			this._groupLocalizations = (EntityCollection<GroupLocalizationEntity>)collectionsQueue.Dequeue();			
			this._unitLocalizations = (EntityCollection<UnitLocalizationEntity>)collectionsQueue.Dequeue();			
			this._dpBitFields = (EntityCollection<DpBitFieldEntity>)collectionsQueue.Dequeue();
		}

		/// <summary>Determines whether this entity has instantiated member collections.</summary>
		/// <returns>
		///   <b>true</b> if this instance has instantiated member collections; otherwise, <b>false</b>.
		/// </returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			toReturn |= (this._dataPointLocalizations != null);
			toReturn |= (this._dpBitFieldsLocalized != null);
			toReturn |= (this._dpenumeration != null);
			toReturn |= (this._eventLocalizations != null);
			toReturn |= (this._groupLocalizations != null);
			toReturn |= (this._unitLocalizations != null);
			toReturn |= (this._dpBitFields != null);

			return toReturn || base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>Creates the member entity collections queue and adds it to the queue passed (EntityCollectionsQueue type of parameters). </summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);			
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DataPointLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointLocalizationEntityFactory))) : null);			
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DpBitFieldLocalizedEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DpBitFieldLocalizedEntityFactory))) : null);			
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DPEnumerationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DPEnumerationEntityFactory))) : null);			
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<EventLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventLocalizationEntityFactory))) : null);			
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<GroupLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupLocalizationEntityFactory))) : null);			
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<UnitLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UnitLocalizationEntityFactory))) : null);			
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DpBitFieldEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DpBitFieldEntityFactory))) : null);
		}


		/// <summary> Gets the data of subset of member variables that are of type IEntityCollection or IEntity and returns themin the dictionary passed in 
		/// with its name as the key. </summary>
		/// <returns> A Dictionary of string/object pairs</returns>
		/// <remarks>Routine used by the VariableStateScope class. To support failure rollback scenario's, the scope class will store variables
		/// and will call this method to re-apply data on the returned objects if the transaction fails. This allows for containment as well as 
		/// 1:1 objects to perform their rollback scenario's. </remarks>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("DataPointLocalizations", _dataPointLocalizations);
			toReturn.Add("DpBitFieldsLocalized", _dpBitFieldsLocalized);
			toReturn.Add("Dpenumeration", _dpenumeration);
			toReturn.Add("EventLocalizations", _eventLocalizations);
			toReturn.Add("GroupLocalizations", _groupLocalizations);
			toReturn.Add("UnitLocalizations", _unitLocalizations);
			toReturn.Add("DpBitFields", _dpBitFields);

			return toReturn;
		}
	

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();

			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the custom property hashtables for use in the InitClassMembers method.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocaleId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocaleName", fieldHashtable);
		}

		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this AppLocaleEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();

			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			InitClassMembers();



			OnInitialized();
		}

		/// <summary>Returns the relations to the entity with the name specified</summary>
		public static AppLocaleRelations Relations { get { return new AppLocaleRelations(); } }
		

		/// <summary>Returns the custom properties defined in the LLBLGen Pro designer for the entity of type 'AppLocaleEntity'</summary>
		public static Dictionary<string, string> CustomProperties { get { return _customProperties; } }
		
		/// <summary>Returns a prefetch path element which can be used for eager loading the realted entites of type 'DataPointLocalizationEntity', using the relations specification: 'DataPointLocalizationEntityUsingLocale'</summary>
		public static IPrefetchPathElement2 PrefetchPathDataPointLocalizations
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection<DataPointLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointLocalizationEntityFactory))), (IEntityRelation)GetRelationsForField("DataPointLocalizations")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointLocalizationEntity, 0, null, null, null, null, "DataPointLocalizations", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}
			
		/// <summary>Returns a prefetch path element which can be used for eager loading the realted entites of type 'DpBitFieldLocalizedEntity', using the relations specification: 'DpBitFieldLocalizedEntityUsingLocale'</summary>
		public static IPrefetchPathElement2 PrefetchPathDpBitFieldsLocalized
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection<DpBitFieldLocalizedEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DpBitFieldLocalizedEntityFactory))), (IEntityRelation)GetRelationsForField("DpBitFieldsLocalized")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldLocalizedEntity, 0, null, null, null, null, "DpBitFieldsLocalized", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}
			
		/// <summary>Returns a prefetch path element which can be used for eager loading the realted entites of type 'DPEnumerationEntity', using the relations specification: 'DPEnumerationEntityUsingLocale'</summary>
		public static IPrefetchPathElement2 PrefetchPathDpenumeration
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection<DPEnumerationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DPEnumerationEntityFactory))), (IEntityRelation)GetRelationsForField("Dpenumeration")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DPEnumerationEntity, 0, null, null, null, null, "Dpenumeration", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}
			
		/// <summary>Returns a prefetch path element which can be used for eager loading the realted entites of type 'EventLocalizationEntity', using the relations specification: 'EventLocalizationEntityUsingLocale'</summary>
		public static IPrefetchPathElement2 PrefetchPathEventLocalizations
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection<EventLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventLocalizationEntityFactory))), (IEntityRelation)GetRelationsForField("EventLocalizations")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EventLocalizationEntity, 0, null, null, null, null, "EventLocalizations", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}
			
		/// <summary>Returns a prefetch path element which can be used for eager loading the realted entites of type 'GroupLocalizationEntity', using the relations specification: 'GroupLocalizationEntityUsingLocale'</summary>
		public static IPrefetchPathElement2 PrefetchPathGroupLocalizations
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection<GroupLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupLocalizationEntityFactory))), (IEntityRelation)GetRelationsForField("GroupLocalizations")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupLocalizationEntity, 0, null, null, null, null, "GroupLocalizations", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}
			
		/// <summary>Returns a prefetch path element which can be used for eager loading the realted entites of type 'UnitLocalizationEntity', using the relations specification: 'UnitLocalizationEntityUsingLocale'</summary>
		public static IPrefetchPathElement2 PrefetchPathUnitLocalizations
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection<UnitLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UnitLocalizationEntityFactory))), (IEntityRelation)GetRelationsForField("UnitLocalizations")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, (int)RENLEZA.DataAccess.Entities.EntityType.UnitLocalizationEntity, 0, null, null, null, null, "UnitLocalizations", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}
			
		/// <summary>Returns a prefetch path element which can be used for eager loading the related entites of type 'DpBitFieldEntity', using the relations specification: 'DpBitFieldLocalizedEntityUsingLocale', 'DpBitFieldLocalizedEntityUsingDpBfId'. This method returns a new clone of all relations so modifications are thread-safe.</summary>
		public static IPrefetchPathElement2 PrefetchPathDpBitFields
		{
			get
			{
				IEntityRelation intermediateRelation = Relations.DpBitFieldLocalizedEntityUsingLocale;
				intermediateRelation.SetAliases(string.Empty, "DpBitFieldLocalized_");

				return new PrefetchPathElement2(new EntityCollection<DpBitFieldEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DpBitFieldEntityFactory))), intermediateRelation, (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldEntity, 0, null, null, GetRelationsForField("DpBitFields"), null, "DpBitFields", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToMany);
			}
		}
			
		/// <summary>Returns the custom properties defined in the LLBLGen Pro designer for all fields of entity of type 'AppLocaleEntity'</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties { get { return _fieldsCustomProperties; } }
		/// <summary>Returns the custom properties defined in the LLBLGen Pro designer for all fields of entity of type 'AppLocaleEntity'</summary>
		[XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType { get { return AppLocaleEntity.FieldsCustomProperties; } }



		/// <summary>Represents the navigator which is mapped onto the association 'AppLocale.DataPointLocalizations - DataPointLocalization.Locale (one-to-many)'.</summary> 
		[TypeContainedAttribute(typeof(DataPointLocalizationEntity))]
		public virtual EntityCollection<DataPointLocalizationEntity> DataPointLocalizations { get { return GetOrCreateEntityCollection<DataPointLocalizationEntity, DataPointLocalizationEntityFactory>("AppLocale", true, false, ref _dataPointLocalizations); } }

		/// <summary>Represents the navigator which is mapped onto the association 'AppLocale.DpBitFieldsLocalized - DpBitFieldLocalized.AppLocale (one-to-many)'.</summary> 
		[TypeContainedAttribute(typeof(DpBitFieldLocalizedEntity))]
		public virtual EntityCollection<DpBitFieldLocalizedEntity> DpBitFieldsLocalized { get { return GetOrCreateEntityCollection<DpBitFieldLocalizedEntity, DpBitFieldLocalizedEntityFactory>("AppLocale", true, false, ref _dpBitFieldsLocalized); } }

		/// <summary>Represents the navigator which is mapped onto the association 'AppLocale.Dpenumeration - DPEnumeration.AppLocale (one-to-many)'.</summary> 
		[TypeContainedAttribute(typeof(DPEnumerationEntity))]
		public virtual EntityCollection<DPEnumerationEntity> Dpenumeration { get { return GetOrCreateEntityCollection<DPEnumerationEntity, DPEnumerationEntityFactory>("AppLocale", true, false, ref _dpenumeration); } }

		/// <summary>Represents the navigator which is mapped onto the association 'AppLocale.EventLocalizations - EventLocalization.Locale (one-to-many)'.</summary> 
		[TypeContainedAttribute(typeof(EventLocalizationEntity))]
		public virtual EntityCollection<EventLocalizationEntity> EventLocalizations { get { return GetOrCreateEntityCollection<EventLocalizationEntity, EventLocalizationEntityFactory>("AppLocale", true, false, ref _eventLocalizations); } }

		/// <summary>Represents the navigator which is mapped onto the association 'AppLocale.GroupLocalizations - GroupLocalization.Locale (one-to-many)'.</summary> 
		[TypeContainedAttribute(typeof(GroupLocalizationEntity))]
		public virtual EntityCollection<GroupLocalizationEntity> GroupLocalizations { get { return GetOrCreateEntityCollection<GroupLocalizationEntity, GroupLocalizationEntityFactory>("AppLocale", true, false, ref _groupLocalizations); } }

		/// <summary>Represents the navigator which is mapped onto the association 'AppLocale.UnitLocalizations - UnitLocalization.Locale (one-to-many)'.</summary> 
		[TypeContainedAttribute(typeof(UnitLocalizationEntity))]
		public virtual EntityCollection<UnitLocalizationEntity> UnitLocalizations { get { return GetOrCreateEntityCollection<UnitLocalizationEntity, UnitLocalizationEntityFactory>("AppLocale", true, false, ref _unitLocalizations); } }

		/// <summary>Represents the navigator which is mapped onto the association 'AppLocale.DpBitFields - DpBitField.Locales (many-to-many)'.</summary> 
		[TypeContainedAttribute(typeof(DpBitFieldEntity))]
		public virtual EntityCollection<DpBitFieldEntity> DpBitFields { get { return GetOrCreateEntityCollection<DpBitFieldEntity, DpBitFieldEntityFactory>("Locales", false, true, ref _dpBitFields); } }

		/// <summary> Indicates whether this entity is a subtype</summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType { get { return InheritanceHierarchyType.None;}}

		/// <summary> Indicates whether the concrete entity type is a subtype of another type</summary>
		protected override bool LLBLGenProIsSubType { get { return false;}}

		/// <summary> Returns the value of the EntityType enum value which equals this entity's type.</summary>
		[System.ComponentModel.Browsable(false)]
		[XmlIgnore]
		protected override int LLBLGenProEntityTypeValue { get { return (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity; } }

		/// <summary>Convenience method to return the CultureInfo object for this language.</summary>
		public System.Globalization.CultureInfo Culture
		{
			get { return new System.Globalization.CultureInfo(LocaleId); }
		}

		/// <summary>The LocaleId property of the Entity AppLocale<br/><br/></summary>
		public virtual System.String LocaleId
		{
			get { return (System.String)GetValue((int)AppLocaleFieldIndex.LocaleId, true); }
			set	{ SetValue((int)AppLocaleFieldIndex.LocaleId, value);}
		}

		/// <summary>The LocaleName property of the Entity AppLocale<br/><br/></summary>
		public virtual System.String LocaleName
		{
			get { return (System.String)GetValue((int)AppLocaleFieldIndex.LocaleName, true); }
			set	{ SetValue((int)AppLocaleFieldIndex.LocaleName, value);}
		}


		/// <summary> Represents the member names, which are the public members defined in this Entity as opposed to the fields. Using these consts makes it easier
		/// and safer to use reflection, which uses string member names.</summary>
		public static class MemberNames
		{
			/// <summary> static member mapping onto the field which has a name equal to the value of the Member name. Used by DAO and expressions.</summary>
			public static readonly string DataPointLocalizations = "DataPointLocalizations";
			/// <summary> static member mapping onto the field which has a name equal to the value of the Member name. Used by DAO and expressions.</summary>
			public static readonly string DpBitFieldsLocalized = "DpBitFieldsLocalized";
			/// <summary> static member mapping onto the field which has a name equal to the value of the Member name. Used by DAO and expressions.</summary>
			public static readonly string Dpenumeration = "Dpenumeration";
			/// <summary> static member mapping onto the field which has a name equal to the value of the Member name. Used by DAO and expressions.</summary>
			public static readonly string EventLocalizations = "EventLocalizations";
			/// <summary> static member mapping onto the field which has a name equal to the value of the Member name. Used by DAO and expressions.</summary>
			public static readonly string GroupLocalizations = "GroupLocalizations";
			/// <summary> static member mapping onto the field which has a name equal to the value of the Member name. Used by DAO and expressions.</summary>
			public static readonly string UnitLocalizations = "UnitLocalizations";
			/// <summary> static member mapping onto the field which has a name equal to the value of the Member name. Used by DAO and expressions.</summary>
			public static readonly string DpBitFields = "DpBitFields";
		}

	}
}
