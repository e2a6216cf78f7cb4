using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>Entity class which represents the entity 'DpBitField'.<br/><br/></summary>
	[Serializable]
	public class DpBitFieldEntity : CommonEntityBase
		, ILocalizableEntity , IRolableEntity , IWriteableEntity
	{
		private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldLocalizedEntity> _dpBitFieldsLocalized;
		private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity> _relationDpBfRoles;
		private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<AppLocaleEntity> _locales;
		private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RoleEntity> _roles;
		private DataPointEntity _dataPoint;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		#region Class Constructors

		static DpBitFieldEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>Initializes a new instance of the <see cref="DpBitFieldEntity"/> class.</summary>
		public DpBitFieldEntity() : base("DpBitFieldEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary>Initializes a new instance of the <see cref="DpBitFieldEntity"/> class</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public DpBitFieldEntity(IEntityFields2 fields) : base("DpBitFieldEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>Initializes a new instance of the <see cref="DpBitFieldEntity"/> class</summary>
		/// <param name="validator">The custom validator object for this DpBitFieldEntity</param>
		public DpBitFieldEntity(IValidator validator) : base("DpBitFieldEntity")
		{
			InitClassEmpty(validator, null);
		}
		
		/// <summary>Initializes a new instance of the <see cref="DpBitFieldEntity"/> class.</summary>
		/// <param name="id">PK value for DpBitField which data should be fetched into this DpBitField object</param>
		public DpBitFieldEntity(System.Int32 id) : base("DpBitFieldEntity")
		{
			InitClassEmpty(null, null);
			Id = id;
		}

		/// <summary>Initializes a new instance of the <see cref="DpBitFieldEntity"/> class.</summary>
		/// <param name="id">PK value for DpBitField which data should be fetched into this DpBitField object</param>
		/// <param name="validator">The custom validator object for this DpBitFieldEntity</param>
		public DpBitFieldEntity(System.Int32 id, IValidator validator) : base("DpBitFieldEntity")
		{
			InitClassEmpty(validator, null);
			Id = id;
		}
		
		/// <summary>Protected constructor, for (de)serialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected DpBitFieldEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_dpBitFieldsLocalized = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldLocalizedEntity>)info.GetValue("_dpBitFieldsLocalized", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldLocalizedEntity>));
				_relationDpBfRoles = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>)info.GetValue("_relationDpBfRoles", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>));
				_locales = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<AppLocaleEntity>)info.GetValue("_locales", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<AppLocaleEntity>));
				_roles = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RoleEntity>)info.GetValue("_roles", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RoleEntity>));
				_dataPoint = (DataPointEntity)info.GetValue("_dataPoint", typeof(DataPointEntity));
				if(_dataPoint!=null)
				{
					_dataPoint.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				
				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		#endregion


		/// <summary>Performs the desync setup when a FK field value is changed. The related entity with which it's referenced is marked for removal.</summary>
		/// <param name="fieldIndex">Field which is targeted</param>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			DpBitFieldFieldIndex fieldIndexEnum = (DpBitFieldFieldIndex)fieldIndex;
			switch(fieldIndexEnum)
			{
				case DpBitFieldFieldIndex.DpId:
					DesetupSyncDataPoint(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "DataPoint":
					DataPoint = (DataPointEntity)entity;
					break;
				case "DpBitFieldsLocalized":
					this.DpBitFieldsLocalized.Add((DpBitFieldLocalizedEntity)entity);
					break;
				case "RelationDpBfRoles":
					this.RelationDpBfRoles.Add((RelationDpBfRoleEntity)entity);
					break;
				case "Locales":
					this.Locales.IsReadOnly = false;
					this.Locales.Add((AppLocaleEntity)entity);
					this.Locales.IsReadOnly = true;
					break;
				case "Roles":
					this.Roles.IsReadOnly = false;
					this.Roles.Add((RoleEntity)entity);
					this.Roles.IsReadOnly = true;
					break;
				default:
					OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <summary>Gets the relations of this entity which are of the type specified. If the kind is of the type DirectionLess, it also returns the reflexive relations at the opposite side of the relation.</summary>
		/// <param name="fieldName">Field Name.</param>
		/// <returns>Relations collection with the relations inside it of the type specified</returns>
		protected override RelationCollection GetRelationsForFieldOfType(System.String fieldName)
		{
			return DpBitFieldEntity.GetRelationsForField(fieldName);
		}

		/// <summary>Gets all relations of this entity. Only useful for reflective binding code.</summary>
		/// <param name="fieldName">Field Name.</param>
		/// <returns>collection with the relations inside it.</returns>
		internal static RelationCollection GetRelationsForField(System.String fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "DataPoint":
					toReturn.Add(DpBitFieldEntity.Relations.DataPointEntityUsingDpId);
					break;
				case "DpBitFieldsLocalized":
					toReturn.Add(DpBitFieldEntity.Relations.DpBitFieldLocalizedEntityUsingDpBfId);
					break;
				case "RelationDpBfRoles":
					toReturn.Add(DpBitFieldEntity.Relations.RelationDpBfRoleEntityUsingDpBfId);
					break;
				case "Locales":
					toReturn.Add(DpBitFieldEntity.Relations.DpBitFieldLocalizedEntityUsingDpBfId, "DpBitFieldEntity__", "DpBitFieldLocalized_", JoinHint.None);
					toReturn.Add(DpBitFieldLocalizedEntity.Relations.AppLocaleEntityUsingLocale, "DpBitFieldLocalized_", string.Empty, JoinHint.None);
					break;
				case "Roles":
					toReturn.Add(DpBitFieldEntity.Relations.RelationDpBfRoleEntityUsingDpBfId, "DpBitFieldEntity__", "RelationDpBfRole_", JoinHint.None);
					toReturn.Add(RelationDpBfRoleEntity.Relations.RoleEntityUsingRoleId, "RelationDpBfRole_", string.Empty, JoinHint.None);
					break;
				default:
					break;
			}
			return toReturn;
		}

		/// <summary>Determines whether the specific relationship is a OneWay relationship, thus being 'exclusive' of this entity</summary>
		/// <param name="propertyName">Name of the property to test.</param>
		/// <returns>the result of the check performed by the base class</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int fieldsFound = 0;
			switch(propertyName)
			{
				default:
					break;
			}
			return fieldsFound > 0 ? true : base.CheckOneWayRelations(propertyName);
		}
		
		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="relatedEntity">Entity to set as an related entity</param>
		/// <param name="fieldName">Name of the field and related entity property</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "DataPoint":
					SetupSyncDataPoint(relatedEntity);
					break;
				case "DpBitFieldsLocalized":
					DpBitFieldsLocalized.Add((DpBitFieldLocalizedEntity)relatedEntity);
					break;
				case "RelationDpBfRoles":
					RelationDpBfRoles.Add((RelationDpBfRoleEntity)relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Unsets the related entity property to null, for the field specified. If the property is a single entity, it will set that property to null. Otherwise, it will remove the entity from the collection</summary>
		/// <param name="relatedEntity">Entity to unset as an related entity</param>
		/// <param name="signalRelatedEntityManyToOne">Boolean which defines if a set property call has to signal the related ManyToOne entity (reversed FK unset) or the related OneToOne entity (ref unset). Only one entity should be set to true.</param>
		/// <param name="fieldName">Name of the field, F.e. 'LastModifiedBy'.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "DataPoint":
					DesetupSyncDataPoint(false, true);
					break;
				case "DpBitFieldsLocalized":
					PerformRelatedEntityRemoval(DpBitFieldsLocalized, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "RelationDpBfRoles":
					PerformRelatedEntityRemoval(RelationDpBfRoles, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}

		/// <summary>Gets a list of all entities this entity has a relation to, and which have been modified and thus should be saved if this entity is saved, and this entity should be saved if they're saved</summary>
		/// <returns>IList with IEntity2 instances</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a list of all entities this entity has a relation to, and which have been modified and thus should be saved after this entity is saved</summary>
		/// <returns>IList with IEntity2 instances</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_dataPoint!=null)
			{
				toReturn.Add(_dataPoint);
			}
			return toReturn;
		}

		/// <summary>Gets a list of all entity collections stored as member variables in this entity.</summary>
		/// <returns>List with IEntityCollection2 elements</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			return new List<IEntityCollection2> {
				DpBitFieldsLocalized,
				RelationDpBfRoles};
		}

		/// <summary>Gets the data of the entity, but only the fields which have to be serialized; this means only fields which have their 'NonSerialized' state set to false.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The serialization context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_dpBitFieldsLocalized", ((_dpBitFieldsLocalized!=null) && (_dpBitFieldsLocalized.Count>0) && !this.MarkedForDeletion)?_dpBitFieldsLocalized:null);
				info.AddValue("_relationDpBfRoles", ((_relationDpBfRoles!=null) && (_relationDpBfRoles.Count>0) && !this.MarkedForDeletion)?_relationDpBfRoles:null);
				info.AddValue("_locales", ((_locales!=null) && (_locales.Count>0) && !this.MarkedForDeletion)?_locales:null);
				info.AddValue("_roles", ((_roles!=null) && (_roles.Count>0) && !this.MarkedForDeletion)?_roles:null);
				info.AddValue("_dataPoint", (!this.MarkedForDeletion?_dataPoint:null));
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Constructs a filter for the unique constraint defined on the fields DpId and Index, using the current values of these fields.</summary>
		/// <returns>A predicate expression filtering on the unique constraint fields.</returns>
		public IPredicateExpression ConstructFilterForUCDpIdIndex() 
		{
			IPredicateExpression filter = new PredicateExpression();
			filter.Add(new FieldCompareValuePredicate(Fields[1], null,  ComparisonOperator.Equal));
			filter.Add(new FieldCompareValuePredicate(Fields[2], null,  ComparisonOperator.Equal));
			return filter;
		}

		/// <summary>Returns a list of IEntityRelations instances, each instance represents 1 relation (which also can be part of a subtype/super-type hierarchy). Only relations for full persistent entities are included. </summary>
		/// <returns>A list of IEntityRelation instances</returns>
		/// <remarks>Used for authorization validation in concrete adapters, so only has to return the full entity relations.</remarks>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new RENLEZA.DataAccess.Entities.RelationClasses.DpBitFieldRelations().GetAllRelations();
		}

		#region Custom IRelationPredicateBucket GetRelationInfo methods

		/// <summary>Gets a predicate for a RelationPredicateBucket, which when applied on a related entity will return the related entities containing this entity (as a specific part of their data).</summary>
		/// <returns>A bucket with a predicate filtering the relations.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpBitFieldsLocalized()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(RENLEZA.DataAccess.Entities.HelperClasses.DpBitFieldLocalizedFields.DpBfId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}

		/// <summary>Gets a predicate for a RelationPredicateBucket, which when applied on a related entity will return the related entities containing this entity (as a specific part of their data).</summary>
		/// <returns>A bucket with a predicate filtering the relations.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoRelationDpBfRoles()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(RENLEZA.DataAccess.Entities.HelperClasses.RelationDpBfRoleFields.DpBfId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}

		/// <summary>Gets a predicate for a RelationPredicateBucket, which when applied on a related entity will return the related entities containing this entity (as a specific part of their data).</summary>
		/// <returns>A bucket with a predicate filtering the relations.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoLocales()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.AddRange(GetRelationsForFieldOfType("Locales"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(RENLEZA.DataAccess.Entities.HelperClasses.DpBitFieldFields.Id, null, ComparisonOperator.Equal, this.Id, "DpBitFieldEntity__"));
			return bucket;
		}

		/// <summary>Gets a predicate for a RelationPredicateBucket, which when applied on a related entity will return the related entities containing this entity (as a specific part of their data).</summary>
		/// <returns>A bucket with a predicate filtering the relations.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoRoles()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.AddRange(GetRelationsForFieldOfType("Roles"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(RENLEZA.DataAccess.Entities.HelperClasses.DpBitFieldFields.Id, null, ComparisonOperator.Equal, this.Id, "DpBitFieldEntity__"));
			return bucket;
		}

		/// <summary>Gets a predicate for a RelationPredicateBucket, which when applied on a related entity will return the related entities containing this entity (as a specific part of their data).</summary>
		/// <returns>A bucket with a predicate filtering the relations.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDataPoint()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(RENLEZA.DataAccess.Entities.HelperClasses.DataPointFields.Id, null, ComparisonOperator.Equal, this.DpId));
			return bucket;
		}
		
		#endregion
		
		/// <summary>Creates a new instance of the factory related to this entity</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.DpBitFieldEntityFactory));
		}

		/// <summary>Adds the member collections to queue.</summary>
		/// <param name="collectionsQueue">queue instance to add the collections to</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			collectionsQueue.Enqueue(_dpBitFieldsLocalized);
			collectionsQueue.Enqueue(_relationDpBfRoles);
			collectionsQueue.Enqueue(_locales);
			collectionsQueue.Enqueue(_roles);
		}

		/// <summary>Gets the member collections from queue.</summary>
		/// <param name="collectionsQueue">queue instance to get the collections from</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			_dpBitFieldsLocalized = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldLocalizedEntity>)collectionsQueue.Dequeue();
			_relationDpBfRoles = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>)collectionsQueue.Dequeue();
			_locales = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<AppLocaleEntity>)collectionsQueue.Dequeue();
			_roles = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RoleEntity>)collectionsQueue.Dequeue();
		}

		/// <summary>Determines whether this entity has datamembers which are themselves EntityCollections and reference items, which are dirty.</summary>
		/// <returns>true if some item in the graph of sub-entity collections is dirty.</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			toReturn |= (_dpBitFieldsLocalized != null);
			toReturn |= (_relationDpBfRoles != null);
			toReturn |= (_locales != null);
			toReturn |= (_roles != null);
			return toReturn ? true : base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldLocalizedEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.DpBitFieldLocalizedEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.RelationDpBfRoleEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<AppLocaleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.AppLocaleEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.RoleEntityFactory))) : null);
		}

		/// <summary>Gets all related data objects, stored by name. The name is the field name mapped onto the relation for that particular data element.</summary>
		/// <returns>Dictionary with per name the related referenced data element, which can be an entity collection or an entity or null</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("DataPoint", _dataPoint);
			toReturn.Add("DpBitFieldsLocalized", _dpBitFieldsLocalized);
			toReturn.Add("RelationDpBfRoles", _relationDpBfRoles);
			toReturn.Add("Locales", _locales);
			toReturn.Add("Roles", _roles);
			return toReturn;
		}

		#region Custom Property Hashtable Setup

		/// <summary> Initializes the hashtables for the entity type and entity field custom properties. </summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Id", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("DpId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Index", fieldHashtable);
		}
		#endregion

		#region Class Member Initialization

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();

			OnInitClassMembersComplete();
		}

		#endregion

		#region Private Class Methods

		private void DesetupSyncDataPoint(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity(_dataPoint, new PropertyChangedEventHandler(OnDataPointPropertyChanged), "DataPoint", RENLEZA.DataAccess.Entities.RelationClasses.StaticDpBitFieldRelations.DataPointEntityUsingDpIdStatic, true, signalRelatedEntity, "DpBitFields", resetFKFields, new int[] { (int)DpBitFieldFieldIndex.DpId } );
			_dataPoint = null;
		}
		
		/// <summary> setups the sync logic for member _dataPoint</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityName</param>
		private void SetupSyncDataPoint(IEntityCore relatedEntity)
		{
			if(_dataPoint!=relatedEntity)
			{		
				DesetupSyncDataPoint(true, true);
				_dataPoint = (DataPointEntity)relatedEntity;
				base.PerformSetupSyncRelatedEntity(_dataPoint, new PropertyChangedEventHandler(OnDataPointPropertyChanged), "DataPoint", RENLEZA.DataAccess.Entities.RelationClasses.StaticDpBitFieldRelations.DataPointEntityUsingDpIdStatic, true, new string[] {  } );
			}
		}
		
		/// <summary>Handles property change notifications which are forwarded from related entities, DataPoint. By forwarding these notifications, the DpBitFieldEntity sits between the arrival of the notification and the property value consumer.</summary>
		/// <param name="sender">The sender of the notification, a related entity </param>
		/// <param name="e">Property change arguments</param>
		private void OnDataPointPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this DpBitFieldEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			InitClassMembers();

			OnInitialized();
		}

		#endregion

		
		#region LLBLGenPro designer code region

		/// <summary>Gets the relations of the Entity, as an IEntityRelation[]</summary>
		/// <remarks>Used by O/R mappers to perform prefetch path elements</remarks>
		public static RENLEZA.DataAccess.Entities.RelationClasses.DpBitFieldRelations Relations { get { return new RENLEZA.DataAccess.Entities.RelationClasses.DpBitFieldRelations(); } }
		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DpBitFieldLocalized' for this entity, using a relation objects path. This method is used by the inheritance related PrefetchPathElement creation methods.</summary>
		/// <returns>A new PrefetchPathElement2 instance.</returns>
		public static IPrefetchPathElement2 PrefetchPathDpBitFieldsLocalized { get { return new PrefetchPathElement2((IEntityCollection2)(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldLocalizedEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.DpBitFieldLocalizedEntityFactory)))), (IEntityRelation)GetRelationsForField("DpBitFieldsLocalized")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldLocalizedEntity, 0, null, null, null, null, "DpBitFieldsLocalized", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany); } }

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'RelationDpBfRole' for this entity, using a relation objects path. This method is used by the inheritance related PrefetchPathElement creation methods.</summary>
		/// <returns>A new PrefetchPathElement2 instance.</returns>
		public static IPrefetchPathElement2 PrefetchPathRelationDpBfRoles { get { return new PrefetchPathElement2((IEntityCollection2)(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.RelationDpBfRoleEntityFactory)))), (IEntityRelation)GetRelationsForField("RelationDpBfRoles")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldEntity, (int)RENLEZA.DataAccess.Entities.EntityType.RelationDpBfRoleEntity, 0, null, null, null, null, "RelationDpBfRoles", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany); } }

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'AppLocale' for this entity, using a relation objects path. This method is used by the inheritance related PrefetchPathElement creation methods.</summary>
		/// <returns>A new PrefetchPathElement2 instance.</returns>
		public static IPrefetchPathElement2 PrefetchPathLocales { get { IEntityRelation intermediateRelation = DpBitFieldEntity.Relations.DpBitFieldLocalizedEntityUsingDpBfId;intermediateRelation.SetAliases(string.Empty, "DpBitFieldLocalized_");return new PrefetchPathElement2((IEntityCollection2)(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<AppLocaleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.AppLocaleEntityFactory)))), intermediateRelation, (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, 0, null, null, GetRelationsForField("Locales"), null, "Locales", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToMany); } }
		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'Role' for this entity, using a relation objects path. This method is used by the inheritance related PrefetchPathElement creation methods.</summary>
		/// <returns>A new PrefetchPathElement2 instance.</returns>
		public static IPrefetchPathElement2 PrefetchPathRoles { get { IEntityRelation intermediateRelation = DpBitFieldEntity.Relations.RelationDpBfRoleEntityUsingDpBfId;intermediateRelation.SetAliases(string.Empty, "RelationDpBfRole_");return new PrefetchPathElement2((IEntityCollection2)(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.RoleEntityFactory)))), intermediateRelation, (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldEntity, (int)RENLEZA.DataAccess.Entities.EntityType.RoleEntity, 0, null, null, GetRelationsForField("Roles"), null, "Roles", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToMany); } }

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DataPoint' for this entity, using a relation objects path. This method is used by the inheritance related PrefetchPathElement creation methods.</summary>
		/// <returns>A new PrefetchPathElement2 instance.</returns>
		public static IPrefetchPathElement2 PrefetchPathDataPoint { get { return new PrefetchPathElement2((IEntityCollection2)(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.DataPointEntityFactory)))), (IEntityRelation)GetRelationsForField("DataPoint")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, 0, null, null, null, null, "DataPoint", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne); } }

		/// <summary>The CustomProperties of this entity type</summary>
		[System.ComponentModel.Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType { get { return DpBitFieldEntity.CustomProperties;} }

		/// <summary>The custom properties for the type of this entity instance.</summary>
		public static Dictionary<string, string> CustomProperties { get { return _customProperties;} }

		/// <summary>The FieldsCustomProperties of this entity type</summary>
		[System.ComponentModel.Browsable(false), XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType { get { return DpBitFieldEntity.FieldsCustomProperties;} }

		/// <summary>The custom properties for the type of this entity instance.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties { get { return _fieldsCustomProperties;} }

		/// <summary> The Id property of the Entity DpBitField<br/><br/></summary>
		/// <remarks>Mapped on  table field: "DpBitField"."ID"<br/>Table field type characteristics (type, precision, scale, length): Int, 10, 0, 0</remarks>
		public virtual System.Int32 Id
		{
			get { return (System.Int32)GetValue((int)DpBitFieldFieldIndex.Id, true); }
			set	{ SetValue((int)DpBitFieldFieldIndex.Id, value); }
		}

		/// <summary> The DpId property of the Entity DpBitField<br/><br/></summary>
		/// <remarks>Mapped on  table field: "DpBitField"."DP_ID"<br/>Table field type characteristics (type, precision, scale, length): Int, 10, 0, 0</remarks>
		public virtual System.Int32 DpId
		{
			get { return (System.Int32)GetValue((int)DpBitFieldFieldIndex.DpId, true); }
			set	{ SetValue((int)DpBitFieldFieldIndex.DpId, value); }
		}

		/// <summary> The Index property of the Entity DpBitField<br/><br/></summary>
		/// <remarks>Mapped on  table field: "DpBitField"."IDX"<br/>Table field type characteristics (type, precision, scale, length): SmallInt, 5, 0, 0</remarks>
		public virtual System.Int16 Index
		{
			get { return (System.Int16)GetValue((int)DpBitFieldFieldIndex.Index, true); }
			set	{ SetValue((int)DpBitFieldFieldIndex.Index, value); }
		}

		/// <summary> Gets / sets related entity of type 'DpBitFieldLocalizedEntity' which has to be handled outside of the typical prefetch path logic, therefore always lazy loaded.<br/><br/></summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(DpBitFieldLocalizedEntity))]
		public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldLocalizedEntity> DpBitFieldsLocalized { get { return GetOrCreateEntityCollection<DpBitFieldLocalizedEntity, RENLEZA.DataAccess.Entities.FactoryClasses.DpBitFieldLocalizedEntityFactory>("DpBitField", true, false, ref _dpBitFieldsLocalized);	} }
		/// <summary> Gets / sets related entity of type 'RelationDpBfRoleEntity' which has to be handled outside of the typical prefetch path logic, therefore always lazy loaded.<br/><br/></summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(RelationDpBfRoleEntity))]
		public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity> RelationDpBfRoles { get { return GetOrCreateEntityCollection<RelationDpBfRoleEntity, RENLEZA.DataAccess.Entities.FactoryClasses.RelationDpBfRoleEntityFactory>("DpBitField", true, false, ref _relationDpBfRoles);	} }
		/// <summary> Gets / sets related entity of type 'AppLocaleEntity' which has to be handled outside of the typical prefetch path logic, therefore always lazy loaded. This relation is a m:n relation.<br/><br/></summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(AppLocaleEntity))]
		public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<AppLocaleEntity> Locales { get { return GetOrCreateEntityCollection<AppLocaleEntity, RENLEZA.DataAccess.Entities.FactoryClasses.AppLocaleEntityFactory>("DpBitFields", false, true, ref _locales); } }
		/// <summary> Gets / sets related entity of type 'RoleEntity' which has to be handled outside of the typical prefetch path logic, therefore always lazy loaded. This relation is a m:n relation.<br/><br/></summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(RoleEntity))]
		public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RoleEntity> Roles { get { return GetOrCreateEntityCollection<RoleEntity, RENLEZA.DataAccess.Entities.FactoryClasses.RoleEntityFactory>("DpBitFields", false, true, ref _roles); } }  

		/// <summary> Gets / sets related entity of type 'DataPointEntity' which has to be handled outside of the typical prefetch path logic, therefore always lazy loaded.<br/><br/></summary>
		[System.ComponentModel.Browsable(true)]
		public virtual DataPointEntity DataPoint
		{
			get { return _dataPoint; }
			set	{ if(this.IsDeserializing) { SetupSyncDataPoint(value);} else { SetSingleRelatedEntityNavigator(value, "DpBitFields", "DataPoint", _dataPoint, true); } } 
		}

		/// <summary>Gets the type of the hierarchy this entity is in. </summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType { get { return InheritanceHierarchyType.None;} }
		/// <summary>Returns true if this object is a subtype, only useful for entities which are in a TargetPerEntity hierarchy</summary>
		protected override bool LLBLGenProIsSubType { get { return false; } }
		/// <summary>Gets the hierarchy root's entity's type value.</summary>
		[XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		protected override int LLBLGenProEntityTypeValue { get { return (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldEntity; } }
		#endregion

		#region Included Code


		/// <summary>
		/// Gets the ILocalizationEntity instance matching the culture code provided.
		/// </summary>
		/// <param name="cultureName">The culture code used to locate a localization
		/// entity.</param>
		/// <returns>An ILocalizationEntity decorator that can be used to manipulate the 
		/// localized data.</returns>     
		IEntityLocalization ILocalizableEntity.this[string cultureName]
		{
		  get { return TryGetLocalizedContent(cultureName); }
		}

		/// <summary>
		/// Gets the ILocalizationEntity instance matching the culture provided.
		/// </summary>
		/// <param name="culture">The culture used to locate a localization
		/// entity.</param>
		/// <returns>An ILocalizationEntity decorator that can be used to manipulate the 
		/// localized data.</returns>     
		IEntityLocalization ILocalizableEntity.this[System.Globalization.CultureInfo culture]
		{
		  get { return TryGetLocalizedContent(culture); }
		}

		/// <summary>
		/// Gets a collection of the localized content instances.
		/// </summary>
		public IEnumerable<IEntityLocalization> Localizations
		{
		  get { return this.DpBitFieldsLocalized; }
		}

		/// <summary>
		/// Attempts to locate and return the ILocalizationEntity instance associated with
		/// this entity for the matching culture provided.
		/// </summary>
		/// <param name="culture">The culture to search for localized fields for.</param>
		/// <returns>An ILocalization interface allowing convenient access to
		/// the selected content.</returns>
		private DpBitFieldLocalizedEntity TryGetLocalizedContent(System.Globalization.CultureInfo culture)
		{
		  if (culture == null)
		  {
			throw new ArgumentNullException("culture");
		  }
		  return TryGetLocalizedContent(culture.Name);
		}

		/// <summary>
		/// Attempts to locate and return the ILocalizationEntity instance associated with
		/// this entity for the matching culture provided.
		/// </summary>
		/// <param name="cultureName">The culture to search for localized fields for.</param>
		/// <returns>An ILocalization interface allowing convenient access to
		/// the selected content.</returns>
		private DpBitFieldLocalizedEntity TryGetLocalizedContent(string cultureName)
		{
		  return this.Localizations.Cast<DpBitFieldLocalizedEntity>().FirstOrDefault(
			delegate(DpBitFieldLocalizedEntity localization)
			{
			  return localization.Locale == cultureName;
			});
		}

		/// <summary>
		///  Gets the roles of the role relations that are not marked as deleted.
		/// </summary>
		public IEnumerable<RoleEntity> ReletedRoles
		{
		  get 
		  { 
		    return this.RelationDpBfRoles
			   .Where(z => !z.IsDeleted)
			   .Select(r => r.Role);
		  }
		}

		public void AddRole(RoleEntity roleEntity)
		{
		  RelationDpBfRoleEntity relationRole = this.RelationDpBfRoles.SingleOrDefault(r => r.Role == roleEntity);
		  if (relationRole == null)
		  {
			relationRole = new RelationDpBfRoleEntity { DpBitField = this, Role = roleEntity };
		  }
		  else
		  {
			relationRole.IsDeleted = false;
		  }
		  OnPropertyChanged(null);
		}

		public void RemoveRole(RoleEntity roleEntity)
		{
		  RelationDpBfRoleEntity relationRole = this.RelationDpBfRoles.SingleOrDefault(z => z.Role == roleEntity);
		  if (relationRole != null)
		  {
			if (relationRole.IsNew)
			{
			  this.RelationDpBfRoles.Remove(relationRole);
			}
			else
			{
			  relationRole.IsDeleted = true;
			}
			OnPropertyChanged(string.Empty);
		  }
		}
		#endregion

		#region MemberNames

		/// <summary>
		/// Custom MemberNames Class
		/// </summary>
		public static class MemberNames
		{
			/// <summary>Member name DataPoint</summary>
			public static readonly string DataPoint = "DataPoint";
			/// <summary>Member name DpBitFieldsLocalized</summary>
			public static readonly string DpBitFieldsLocalized = "DpBitFieldsLocalized";
			/// <summary>Member name RelationDpBfRoles</summary>
			public static readonly string RelationDpBfRoles = "RelationDpBfRoles";
			/// <summary>Member name Locales</summary>
			public static readonly string Locales = "Locales";
			/// <summary>Member name Roles</summary>
			public static readonly string Roles = "Roles";
		}

		#endregion

	}
}
