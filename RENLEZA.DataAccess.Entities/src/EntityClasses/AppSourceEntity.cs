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
	// __LLBLGENPRO_USER_CODE_REGION_START AdditionalNamespaces
	// __LLBLGENPRO_USER_CODE_REGION_END
	/// <summary>
	/// Entity class which represents the entity 'AppSource'.<br/><br/>
	/// 
	/// </summary>
	[Serializable]
	public class AppSourceEntity : CommonEntityBase // __LLBLGENPRO_USER_CODE_REGION_START AdditionalInterfaces
		// __LLBLGENPRO_USER_CODE_REGION_END	
	{
		private EntityCollection<EventEntity> _sourceEvents;
		private EntityCollection<GroupEntity> _sourceGroups;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary> Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class or derived classes is constructed. </summary>
		static AppSourceEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary> CTor</summary>
		public AppSourceEntity():base("AppSourceEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary> CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public AppSourceEntity(IEntityFields2 fields):base("AppSourceEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this AppSourceEntity</param>
		public AppSourceEntity(IValidator validator):base("AppSourceEntity")
		{
			InitClassEmpty(validator, null);
		}

		/// <summary> CTor</summary>
		public AppSourceEntity(System.String sourceName):base("AppSourceEntity")
		{
			InitClassEmpty(null, null);
			this.SourceName = sourceName;
		}

		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this AppSourceEntity</param>
		public AppSourceEntity(System.String sourceName, IValidator validator):base("AppSourceEntity")
		{
			InitClassEmpty(validator, null);
			this.SourceName = sourceName;
		}

		/// <summary> Protected CTor for deserialization</summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected AppSourceEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_sourceEvents = (EntityCollection<EventEntity>)info.GetValue("_sourceEvents", typeof(EntityCollection<EventEntity>));
				_sourceGroups = (EntityCollection<GroupEntity>)info.GetValue("_sourceGroups", typeof(EntityCollection<GroupEntity>));

				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
			// __LLBLGENPRO_USER_CODE_REGION_START DeserializationConstructor
			
			// __LLBLGENPRO_USER_CODE_REGION_END
		}

		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="entity">Entity which is to be assigned to the related property</param>
		/// <param name="propertyName">Name of the property in this entity to assign the entity to.</param>
		protected override void SetRelatedEntityProperty(System.String propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "SourceEvents":
					this.SourceEvents.Add((EventEntity)entity);
					break;
				case "SourceGroups":
					this.SourceGroups.Add((GroupEntity)entity);
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <summary>Gets a collection of relations which form together the relation to the entity which represents the type of field with the name specified.</summary>
		/// <param name="fieldName">Name of the fieldname to get the type of.</param>
		/// <returns>Collection of relations which form together the relation to the entity represented by the type the specified field in this contained entity</returns>
		protected override RelationCollection GetRelationsForFieldOfType(System.String fieldName)
		{
			return AppSourceEntity.GetRelationsForField(fieldName);
		}

		/// <summary>Gets a collection of relations which form together the relation to the entity which represents the type of field with the name specified.</summary>
		/// <param name="fieldName">Name of the fieldname to get the type of.</param>
		/// <returns>Collection of relations which form together the relation to the entity represented by the type the specified field in this contained entity</returns>
		internal static RelationCollection GetRelationsForField(System.String fieldName)
		{
			RelationCollection relations = new RelationCollection();
			switch(fieldName)
			{
				case "SourceEvents":
					relations.Add(AppSourceEntity.Relations.EventEntityUsingSourceId);
					break;
				case "SourceGroups":
					relations.Add(AppSourceEntity.Relations.GroupEntityUsingSourceId);
					break;
				default:
					break;
			}
			return relations;
		}

		/// <summary>Evaluates the passed in propertyName against any defined exclusions to let one-way-set properties execute logic within their setter.</summary>
		/// <param name="propertyName">Name of the property which has been set on this entity, so we can check against our defined Exclusions</param>
		/// <returns>True if the property is evaluated against any of our Exclusions, otherwise False</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numExclusions = 0;
			switch(propertyName)
			{
				case null:
					return (numExclusions > 0) ? true : base.CheckOneWayRelations(propertyName);
				default:
					return base.CheckOneWayRelations(propertyName);
			}
		}

		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="relatedEntity">Entity which is to be assigned to the related property</param>
		/// <param name="fieldName">Name of the field in this entity to relate the entity to.</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "SourceEvents":
					this.SourceEvents.Add((EventEntity)relatedEntity);
					break;
				case "SourceGroups":
					this.SourceGroups.Add((GroupEntity)relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Removes the related entity property whichis of the type of this entity, from the entity specified. If the property is a collection, it will remove the entity specified from that collection.</summary>
		/// <param name="relatedEntity">Entity which is to be removed from the related property</param>
		/// <param name="fieldName">Name of the field in this entity to unrelate the entity from.</param>
		/// <param name="signalRelatedEntityManyToOne">Bool to indicate that ManyToOne counterpart references should be updated</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "SourceEvents":
					base.PerformRelatedEntityRemoval(this.SourceEvents, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "SourceGroups":
					base.PerformRelatedEntityRemoval(this.SourceGroups, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}

		/// <summary>Gets a List of all related entities this entity depends on.</summary>
		/// <returns>Generic List with 0 or more related entities.</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a List of all related entities which depend on this entity.</summary>
		/// <returns>Generic List with 0 or more related entities.</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a List with all the EntityCollections in this Entity that hold all dependent entities, that is, all entity collections of entities which have a possibility to FK fields set in the entity, which can be saved in 1 single call.</summary>
		/// <returns>Generic List with 0 or more IEntityCollections.</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			toReturn.Add(this.SourceEvents);
			toReturn.Add(this.SourceGroups);
			return toReturn;
		}

#if !CF
		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized. Serializes members of this entity class and uses the base class' implementation to serialize the rest.</summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_sourceEvents", ((_sourceEvents!=null) && (_sourceEvents.Count>0) && !this.MarkedForDeletion)?_sourceEvents:null);
				info.AddValue("_sourceGroups", ((_sourceGroups!=null) && (_sourceGroups.Count>0) && !this.MarkedForDeletion)?_sourceGroups:null);

				// __LLBLGENPRO_USER_CODE_REGION_START GetObjectInfo
				// __LLBLGENPRO_USER_CODE_REGION_END
			}
			base.GetObjectData(info, context);
		}
#endif

		/// <summary>Gets all relations of this entity, as specified by the relations in the entity model. Used by inheriting classes to determine kind of delete action.</summary>
		/// <returns>All the relations of this entity.</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new AppSourceRelations().GetAllRelations();
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection so the related entity can be fetched from the persistent storage.</summary>
		/// <returns>Ready to use IRelationPredicateBucket object</returns>
		public virtual IRelationPredicateBucket GetRelationInfoSourceEvents()
		{
			IRelationPredicateBucket toReturn = new RelationPredicateBucket();

			toReturn.PredicateExpression.Add(new FieldCompareValuePredicate(EventFields.SourceId, null, ComparisonOperator.Equal, this.SourceName));

			return toReturn;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection so the related entity can be fetched from the persistent storage.</summary>
		/// <returns>Ready to use IRelationPredicateBucket object</returns>
		public virtual IRelationPredicateBucket GetRelationInfoSourceGroups()
		{
			IRelationPredicateBucket toReturn = new RelationPredicateBucket();

			toReturn.PredicateExpression.Add(new FieldCompareValuePredicate(GroupFields.SourceId, null, ComparisonOperator.Equal, this.SourceName));

			return toReturn;
		}

		/// <summary>Creates the entity factory for this type.</summary>
		/// <returns>The entity factory for AppSourceEntity</returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(AppSourceEntityFactory));
		}

		/// <summary>Adds the member collections to the collections queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			collectionsQueue.Enqueue(this._sourceEvents);
			collectionsQueue.Enqueue(this._sourceGroups);
		}

		/// <summary>Gets the member collections queue from the queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			this._sourceEvents = (EntityCollection<EventEntity>)collectionsQueue.Dequeue();
			this._sourceGroups = (EntityCollection<GroupEntity>)collectionsQueue.Dequeue();
		}

		/// <summary>Determines whether the entity has populated member collections</summary>
		/// <returns>true if the entity has populated member collections.</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			toReturn |= (this._sourceEvents != null);
			toReturn |= (this._sourceGroups != null);
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<EventEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<GroupEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory))) : null);
		}

		/// <summary>Gets all related data objects, stored by name. The name is the field name mapped onto the relation for that particular data element.</summary>
		/// <returns>Dictionary with per name the related referenced data element, which can be an entity collection or an entity or null</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("SourceEvents", _sourceEvents);
			toReturn.Add("SourceGroups", _sourceGroups);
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
			_fieldsCustomProperties.Add("SourceName", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("SourceDescription", fieldHashtable);
		}
		#endregion
		
		/// <summary> Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();

			// __LLBLGENPRO_USER_CODE_REGION_START InitClassMembers
			// __LLBLGENPRO_USER_CODE_REGION_END
			
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this AppSourceEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;

			InitClassMembers();

			// __LLBLGENPRO_USER_CODE_REGION_START InitClassEmpty
			// __LLBLGENPRO_USER_CODE_REGION_END

			OnInitialized();
		}

		#region Class Property Declarations
		/// <summary> Gets the hashtable of custom properties.</summary>
		public static Dictionary<string, string> CustomProperties {	get { return _customProperties;}}
		/// <summary> Gets the relations factory. This factory is generated specifically for this entity and is internally used to retrieve all relations / related entities to re-create the references on related entities.</summary>
		public static AppSourceRelations Relations {	get { return new AppSourceRelations();}}
		/// <summary> Returns a new IPrefetchPathElement2 object which contains all relations to be used for subtype 'EventEntity' for eager-loading. </summary>
		public static IPrefetchPathElement2 PrefetchPathSourceEvents { get { return new PrefetchPathElement2((IEntityCollection2)(new EntityCollection<EventEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventEntityFactory)))), (IEntityRelation)GetRelationsForField("SourceEvents")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppSourceEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EventEntity, 0, null, null, null, null, "SourceEvents", RelationType.OneToMany);	} }
		/// <summary> Returns a new IPrefetchPathElement2 object which contains all relations to be used for subtype 'GroupEntity' for eager-loading. </summary>
		public static IPrefetchPathElement2 PrefetchPathSourceGroups { get { return new PrefetchPathElement2((IEntityCollection2)(new EntityCollection<GroupEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory)))), (IEntityRelation)GetRelationsForField("SourceGroups")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppSourceEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, 0, null, null, null, null, "SourceGroups", RelationType.OneToMany);	} }

	
		/// <summary>The custom properties for this entity type.</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType { get { return AppSourceEntity.CustomProperties;}}

		/// <summary> Gets the hashtable with custom field property hashtables</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties {	get { return _fieldsCustomProperties;}}
		/// <summary>The custom properties for the type of this entity instance.</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType { get { return AppSourceEntity.FieldsCustomProperties;} }

		/// <summary> The SourceName property of the Entity AppSource<br/><br/></summary>
		public virtual System.String SourceName
		{
			get { return (System.String)GetValue((int)AppSourceFieldIndex.SourceName, true); }
			set	{ SetValue((int)AppSourceFieldIndex.SourceName, value);	}
		}

		/// <summary> The SourceDescription property of the Entity AppSource<br/><br/></summary>
		public virtual System.String SourceDescription
		{
			get { return (System.String)GetValue((int)AppSourceFieldIndex.SourceDescription, true); }
			set	{ SetValue((int)AppSourceFieldIndex.SourceDescription, value);	}
		}

		/// <summary> Gets the EntityCollection with the related entities of type 'EventEntity' which are related to this entity via a relation of type '1:n'. If the EntityCollection hasn't been fetched yet, the collection returned will be empty. Make sure the entity is saved or fetched prior to using this property.</summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(EventEntity))]
		public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity> SourceEvents
		{
			get { return GetOrCreateEntityCollection<EventEntity, RENLEZA.DataAccess.Entities.FactoryClasses.EventEntityFactory>("AppSource", true, false, ref _sourceEvents); }
		}

		/// <summary> Gets the EntityCollection with the related entities of type 'GroupEntity' which are related to this entity via a relation of type '1:n'. If the EntityCollection hasn't been fetched yet, the collection returned will be empty. Make sure the entity is saved or fetched prior to using this property.</summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(GroupEntity))]
		public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<GroupEntity> SourceGroups
		{
			get { return GetOrCreateEntityCollection<GroupEntity, RENLEZA.DataAccess.Entities.FactoryClasses.GroupEntityFactory>("AppSource", true, false, ref _sourceGroups); }
		}
		
		///<summary>Checks if the passed in inheritance hierarchy Type is equal to the current type of this entity</summary>
		/// <remarks>Using this function is preferred above a runtime test of the type due to the fact that if the hierarchy changes in a later stage, every 
		/// type-test will go wrong.</remarks>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType { get { return InheritanceHierarchyType.None;}}
		///<summary>Returns false always, as this type is not inheriting from another entity.</summary>
		protected override bool LLBLGenProIsSubType { get { return false; } }
		///<summary>Checks if the current instance is of type AppSourceEntity<br/><br/></summary>
		/// <remarks>Using this function is preferred above a runtime test of the type using 'is' / TypeOf due to the fact that if the hierarchy changes in a later stage, every 
		/// type-test will go wrong.</remarks>
		[Browsable(false), XmlIgnore]
		protected override int LLBLGenProEntityTypeValue { get { return (int)RENLEZA.DataAccess.Entities.EntityType.AppSourceEntity; } }

		#endregion
		
		#region Included Code
		/// <summary> Member names class holder.</summary>
		public static class MemberNames
		{
			/// <summary>Member name SourceEvents. </summary>
			public static readonly string SourceEvents = "SourceEvents";
			/// <summary>Member name SourceGroups. </summary>
			public static readonly string SourceGroups = "SourceGroups";
		}
		#endregion
	}
}
