///////////////////////////////////////////////////////////////
// This is generated code. 
//////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System.ComponentModel;

using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;


namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'AppAccessRight'.<br/><br/>
	/// 
	/// </summary>
	[Serializable]
	public class AppAccessRightEntity : CommonEntityBase
	{
		private EntityCollection<DataPointEntity> _dpdataPoint;
		private EntityCollection<DataTypeEntity> _dpdataTypeCollectionViaDpdataPoint;
		private EntityCollection<GroupEntity> _dpgroupCollectionViaDpdataPoint;
		private EntityCollection<UnitEntity> _dpunitCollectionViaDpdataPoint;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>All names of fields mapped onto a relation. Usable for in-memory filtering</summary>
		public static partial class MemberNames
		{
			/// <summary>Member name DpdataPoint</summary>
			public static readonly string DpdataPoint = "DpdataPoint";
			/// <summary>Member name DpdataTypeCollectionViaDpdataPoint</summary>
			public static readonly string DpdataTypeCollectionViaDpdataPoint = "DpdataTypeCollectionViaDpdataPoint";
			/// <summary>Member name DpgroupCollectionViaDpdataPoint</summary>
			public static readonly string DpgroupCollectionViaDpdataPoint = "DpgroupCollectionViaDpdataPoint";
			/// <summary>Member name DpunitCollectionViaDpdataPoint</summary>
			public static readonly string DpunitCollectionViaDpdataPoint = "DpunitCollectionViaDpdataPoint";
		}

		#region Class Constructors

		static AppAccessRightEntity()
		{
			SetupCustomPropertyHashtables();
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="AppAccessRightEntity"/> class.
		/// </summary>
		public AppAccessRightEntity():base("AppAccessRightEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppAccessRightEntity"/> class.
		/// </summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		/// <remarks>Only useful in entity inheritance scenarios. When a fetch is done using a factory for a subtype, the fields
		/// will already be available. This constructor can then be used to hand over these fields.</remarks>
		public AppAccessRightEntity(IEntityFields2 fields):base("AppAccessRightEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppAccessRightEntity"/> class with the validator specified.
		/// </summary>
		public AppAccessRightEntity(IValidator validator):base("AppAccessRightEntity")
		{
			InitClassEmpty(validator, null);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AppAccessRightEntity"/> class using the values specified in the primary key
		/// attributes passed in. 
		/// </summary>
		public AppAccessRightEntity(System.Int16 accessId):base("AppAccessRightEntity")
		{
			InitClassEmpty(null, null);
			this.AccessId = accessId;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppAccessRightEntity"/> class using the values specified in the primary key
		/// attributes passed in. 
		/// </summary>
		public AppAccessRightEntity(System.Int16 accessId, IValidator validator):base("AppAccessRightEntity")
		{
			InitClassEmpty(validator, null);
			this.AccessId = accessId;
		}
		

		/// <summary>Private Constructor for (XML) Serialization. Any deserialization will do a more specific deserialization inside the real type.</summary>
		/// <param name="info">serialization info</param>
		/// <param name="context">streaming context</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected AppAccessRightEntity(SerializationInfo info, StreamingContext context) : base(info, context)											
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_dpdataPoint = (EntityCollection<DataPointEntity>)info.GetValue("_dpdataPoint", typeof(EntityCollection<DataPointEntity>));
				_dpdataTypeCollectionViaDpdataPoint = (EntityCollection<DataTypeEntity>)info.GetValue("_dpdataTypeCollectionViaDpdataPoint", typeof(EntityCollection<DataTypeEntity>));
				_dpgroupCollectionViaDpdataPoint = (EntityCollection<GroupEntity>)info.GetValue("_dpgroupCollectionViaDpdataPoint", typeof(EntityCollection<GroupEntity>));
				_dpunitCollectionViaDpdataPoint = (EntityCollection<UnitEntity>)info.GetValue("_dpunitCollectionViaDpdataPoint", typeof(EntityCollection<UnitEntity>));
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		#endregion


		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "DpdataPoint":
					(DpdataPoint).Add((DataPointEntity)entity);
					break;
				case "DpdataTypeCollectionViaDpdataPoint":
					DpdataTypeCollectionViaDpdataPoint.IsReadOnly = false;
					DpdataTypeCollectionViaDpdataPoint.Add((DataTypeEntity)entity);
					DpdataTypeCollectionViaDpdataPoint.IsReadOnly = true;
					break;
				case "DpgroupCollectionViaDpdataPoint":
					DpgroupCollectionViaDpdataPoint.IsReadOnly = false;
					DpgroupCollectionViaDpdataPoint.Add((GroupEntity)entity);
					DpgroupCollectionViaDpdataPoint.IsReadOnly = true;
					break;
				case "DpunitCollectionViaDpdataPoint":
					DpunitCollectionViaDpdataPoint.IsReadOnly = false;
					DpunitCollectionViaDpdataPoint.Add((UnitEntity)entity);
					DpunitCollectionViaDpdataPoint.IsReadOnly = true;
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}			
		}

		/// <summary>Gets the relations the specified field is involved in, as an array of RelationCollection instances. If the fieldname specified isn't valid, an empty array is returned.</summary>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return AppAccessRightEntity.GetRelationsForField(fieldName);
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "DpdataPoint":
					toReturn.Add(AppAccessRightEntity.Relations.DataPointEntityUsingAccessId);
					break;
				case "DpdataTypeCollectionViaDpdataPoint":
					// CollectionViaN:M
					toReturn.Add(AppAccessRightEntity.Relations.DataPointEntityUsingAccessId, "AppAccessRightEntity__", "DataPoint_", JoinHint.None);
					toReturn.Add(DataPointEntity.Relations.DataTypeEntityUsingDataTypeId, "DataPoint_", string.Empty, JoinHint.None);
					break;
				case "DpgroupCollectionViaDpdataPoint":
					// CollectionViaN:M
					toReturn.Add(AppAccessRightEntity.Relations.DataPointEntityUsingAccessId, "AppAccessRightEntity__", "DataPoint_", JoinHint.None);
					toReturn.Add(DataPointEntity.Relations.GroupEntityUsingParentGroupId, "DataPoint_", string.Empty, JoinHint.None);
					break;
				case "DpunitCollectionViaDpdataPoint":
					// CollectionViaN:M
					toReturn.Add(AppAccessRightEntity.Relations.DataPointEntityUsingAccessId, "AppAccessRightEntity__", "DataPoint_", JoinHint.None);
					toReturn.Add(DataPointEntity.Relations.UnitEntityUsingUnitId, "DataPoint_", string.Empty, JoinHint.None);
					break;
				default:
					break;
			}
			return toReturn;
		}
		
		/// <summary>Checks whether one of the contained relations is marked as a one way relation. If true, the property specified is the
		/// name of a related entity property to traverse the relation in the other direction. If false property name is empty</summary>
		/// <param name="propertyName">The name of the property which is traversed in the other direction, or empty</param>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int referenceCount = 0;
			switch(propertyName)
			{
				case null:
					return referenceCount > 0 || base.CheckOneWayRelations(null);
				default:
					return base.CheckOneWayRelations(propertyName);
			}
		}

		/// <summary>Sets the related entity property to the entity specified.</summary>
		/// <param name="relatedEntity">Entity to set as the related entity</param>
		/// <param name="fieldName">Name of the related entity property.</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "DpdataPoint":
					(DpdataPoint).Add((DataPointEntity)relatedEntity);
					break;
				default:
					break;
			}
		}
		
		/// <summary>Unsets the related entity property which points the specified entity. For singles, it unsets the member var to null, for
		/// collections it removes the entity from the collection.</summary>
		/// <param name="relatedEntity">Entity which is related to this entity.</param>
		/// <param name="fieldName">Name of the property which points to the entity to remove the relation with.</param>
		/// <param name="signalRelatedEntityManyToOne">In the event that the related entity is an IEntity2 instance and the relation
		/// is a m:1 or 1:1, the inverse relation should be notified.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "DpdataPoint":
					base.PerformRelatedEntityRemoval(DpdataPoint, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}
		
		/// <summary>Gets a list of all entities referenced by foreign key fields in this entity (so entities this entity depends on)</summary>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a list of all entities referencing this entity with their foreign key fields (so entities depending on this entity)</summary>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a list of all entity collections stored as member variables in this entity.</summary>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			toReturn.Add(this.DpdataPoint);
			return toReturn;
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		/// <param name="info">serialization info</param>
		/// <param name="context">streaming context</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_dpdataPoint", ((_dpdataPoint!=null) && (_dpdataPoint.Count>0) && !this.MarkedForDeletion)?_dpdataPoint:null);
				info.AddValue("_dpdataTypeCollectionViaDpdataPoint", ((_dpdataTypeCollectionViaDpdataPoint!=null) && (_dpdataTypeCollectionViaDpdataPoint.Count>0) && !this.MarkedForDeletion)?_dpdataTypeCollectionViaDpdataPoint:null);
				info.AddValue("_dpgroupCollectionViaDpdataPoint", ((_dpgroupCollectionViaDpdataPoint!=null) && (_dpgroupCollectionViaDpdataPoint.Count>0) && !this.MarkedForDeletion)?_dpgroupCollectionViaDpdataPoint:null);
				info.AddValue("_dpunitCollectionViaDpdataPoint", ((_dpunitCollectionViaDpdataPoint!=null) && (_dpunitCollectionViaDpdataPoint.Count>0) && !this.MarkedForDeletion)?_dpunitCollectionViaDpdataPoint:null);
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Gets all relations of the AppAccessRightEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new AppAccessRightRelations().GetAllRelations();
		}
		
		/// <summary>Creates a new RelationPredicateBucket object which contains the predicate expression and relation collection to fetch the
		/// related entity of type 'DataPoint' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpdataPoint()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add(DataPointFields.AccessId == this.AccessId);
			
			return bucket;
		}

		/// <summary>Creates a new RelationPredicateBucket object which contains the predicate expression and relation collection to fetch the
		/// related entity of type 'DataType' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpdataTypeCollectionViaDpdataPoint()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.Relations.AddRange(this.GetRelationsForFieldOfType("DpdataTypeCollectionViaDpdataPoint"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppAccessRightFields.AccessId, null, ComparisonOperator.Equal, this.AccessId, "AppAccessRightEntity__"));

			return bucket;
		}

		/// <summary>Creates a new RelationPredicateBucket object which contains the predicate expression and relation collection to fetch the
		/// related entity of type 'Group' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpgroupCollectionViaDpdataPoint()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.Relations.AddRange(this.GetRelationsForFieldOfType("DpgroupCollectionViaDpdataPoint"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppAccessRightFields.AccessId, null, ComparisonOperator.Equal, this.AccessId, "AppAccessRightEntity__"));

			return bucket;
		}

		/// <summary>Creates a new RelationPredicateBucket object which contains the predicate expression and relation collection to fetch the
		/// related entity of type 'Unit' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpunitCollectionViaDpdataPoint()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.Relations.AddRange(this.GetRelationsForFieldOfType("DpunitCollectionViaDpdataPoint"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppAccessRightFields.AccessId, null, ComparisonOperator.Equal, this.AccessId, "AppAccessRightEntity__"));

			return bucket;
		}


		/// <summary>Creates the entity factory for the entity represented by this object</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(AppAccessRightEntityFactory));
		}

		/// <summary>Adds the member collections to the collections queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue) 
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			collectionsQueue.Enqueue(_dpdataPoint);
			collectionsQueue.Enqueue(_dpdataTypeCollectionViaDpdataPoint);
			collectionsQueue.Enqueue(_dpgroupCollectionViaDpdataPoint);
			collectionsQueue.Enqueue(_dpunitCollectionViaDpdataPoint);
		}
		
		/// <summary>Gets the member collections queue from the queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			_dpdataPoint = (EntityCollection<DataPointEntity>) collectionsQueue.Dequeue();
			_dpdataTypeCollectionViaDpdataPoint = (EntityCollection<DataTypeEntity>) collectionsQueue.Dequeue();
			_dpgroupCollectionViaDpdataPoint = (EntityCollection<GroupEntity>) collectionsQueue.Dequeue();
			_dpunitCollectionViaDpdataPoint = (EntityCollection<UnitEntity>) collectionsQueue.Dequeue();
		}
		
		/// <summary>Determines whether the entity has populated member collections</summary>
		/// <returns>true if the entity has populated member collections.</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			toReturn |= (_dpdataPoint != null);
			toReturn |= (_dpdataTypeCollectionViaDpdataPoint != null);
			toReturn |= (_dpgroupCollectionViaDpdataPoint != null);
			toReturn |= (_dpunitCollectionViaDpdataPoint != null);
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}
		
		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue) 
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DataTypeEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataTypeEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<GroupEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<UnitEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UnitEntityFactory))) : null);
		}

		/// <summary>Gets all related data objects, stored by name. The name is the field name mapped onto the relation for that particular data element.</summary>
		/// <returns>Dictionary with per name the related referenced data element, which can be an entity collection or an entity or null</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("DpdataPoint", _dpdataPoint);
			toReturn.Add("DpdataTypeCollectionViaDpdataPoint", _dpdataTypeCollectionViaDpdataPoint);
			toReturn.Add("DpgroupCollectionViaDpdataPoint", _dpgroupCollectionViaDpdataPoint);
			toReturn.Add("DpunitCollectionViaDpdataPoint", _dpunitCollectionViaDpdataPoint);
			return toReturn;
		}

		/// <summary> Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();
			OnInitClassMembersComplete();
		}

		#region Custom Property Hashtable Setup
		/// <summary>Initializes the hashtables for the entity type and entity field custom properties. </summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("AccessId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("AccessName", fieldHashtable);
		}
		#endregion

		/// <summary> Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this AppAccessRightEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			InitClassMembers();
			OnInitialized();
		}

		#region Class Property Declarations
		/// <summary> The relations object holding all relations of this entity with other entity classes.</summary>
		public static AppAccessRightRelations Relations { get { return new AppAccessRightRelations(); } }

		/// <summary>The custom properties for this entity type.</summary>
		public static Dictionary<string, string> CustomProperties {get { return _customProperties;}}
	
		/// <summary> Returns a new PrefetchPathElement object which contains all the information to prefetch the related entities of type 'DataPoint'</summary>
		public static IPrefetchPathElement2 PrefetchPathDpdataPoint
		{
			get { return new PrefetchPathElement2(new EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))), (IEntityRelation)GetRelationsForField("DpdataPoint")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppAccessRightEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, 0, null, null, null, null, "DpdataPoint", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany); }
		}
	
		/// <summary> Returns a new PrefetchPathElement object which contains all the information to prefetch the related entities of type 'DataType'</summary>
		public static IPrefetchPathElement2 PrefetchPathDpdataTypeCollectionViaDpdataPoint
		{
			get
			{
				IEntityRelation intermediateRelation = AppAccessRightEntity.Relations.DataPointEntityUsingAccessId;
				intermediateRelation.SetAliases(string.Empty, "DataPoint_");
				return new PrefetchPathElement2(new EntityCollection<DataTypeEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataTypeEntityFactory))), intermediateRelation, (int)RENLEZA.DataAccess.Entities.EntityType.AppAccessRightEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataTypeEntity, 0, null, null, GetRelationsForField("DpdataTypeCollectionViaDpdataPoint"), null, "DpdataTypeCollectionViaDpdataPoint", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToMany);
			}
		}
	
		/// <summary> Returns a new PrefetchPathElement object which contains all the information to prefetch the related entities of type 'Group'</summary>
		public static IPrefetchPathElement2 PrefetchPathDpgroupCollectionViaDpdataPoint
		{
			get
			{
				IEntityRelation intermediateRelation = AppAccessRightEntity.Relations.DataPointEntityUsingAccessId;
				intermediateRelation.SetAliases(string.Empty, "DataPoint_");
				return new PrefetchPathElement2(new EntityCollection<GroupEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory))), intermediateRelation, (int)RENLEZA.DataAccess.Entities.EntityType.AppAccessRightEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, 0, null, null, GetRelationsForField("DpgroupCollectionViaDpdataPoint"), null, "DpgroupCollectionViaDpdataPoint", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToMany);
			}
		}
	
		/// <summary> Returns a new PrefetchPathElement object which contains all the information to prefetch the related entities of type 'Unit'</summary>
		public static IPrefetchPathElement2 PrefetchPathDpunitCollectionViaDpdataPoint
		{
			get
			{
				IEntityRelation intermediateRelation = AppAccessRightEntity.Relations.DataPointEntityUsingAccessId;
				intermediateRelation.SetAliases(string.Empty, "DataPoint_");
				return new PrefetchPathElement2(new EntityCollection<UnitEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UnitEntityFactory))), intermediateRelation, (int)RENLEZA.DataAccess.Entities.EntityType.AppAccessRightEntity, (int)RENLEZA.DataAccess.Entities.EntityType.UnitEntity, 0, null, null, GetRelationsForField("DpunitCollectionViaDpdataPoint"), null, "DpunitCollectionViaDpdataPoint", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToMany);
			}
		}
		
		/// <summary>The CustomProperties for this entity type</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			get { return AppAccessRightEntity.CustomProperties;}
		}

		/// <summary>The custom properties for the fields of this entity type.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties {get { return _fieldsCustomProperties;}}
		
		/// <summary>The custom properties for the fields of the type of this entity instance.</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get { return AppAccessRightEntity.FieldsCustomProperties;}
		}
		
		/// <summary>Gets / sets the value of the field AccessId. </summary>
		/// <remarks>Mapped on database field: AppAccessRight.AccessId. <br/><br/></remarks>
		public virtual System.Int16 AccessId
		{
			get { return (System.Int16)GetValue((int)AppAccessRightFieldIndex.AccessId, true); }
			set	{ SetValue((int)AppAccessRightFieldIndex.AccessId, value); }
		}

		/// <summary>Gets / sets the value of the field AccessName. </summary>
		/// <remarks>Mapped on database field: AppAccessRight.AccessName. <br/><br/></remarks>
		public virtual System.String AccessName
		{
			get { return (System.String)GetValue((int)AppAccessRightFieldIndex.AccessName, true); }
			set	{ SetValue((int)AppAccessRightFieldIndex.AccessName, value); }
		}

		/// <summary>Gets the collection of related entities of type 'DataPointEntity'
		/// through the relation 'DataPoint_AppAccessRight'. <br/><br/></summary>
		[TypeContainedAttribute(typeof(DataPointEntity))]
		public virtual EntityCollection<DataPointEntity> DpdataPoint
		{
			get { return GetOrCreateEntityCollection<DataPointEntity, DataPointEntityFactory>("AccessRight", true, false, ref _dpdataPoint); }
		}

		/// <summary>Gets the collection of related entities of type 'DataTypeEntity'
		/// which has to be retrieved via the related entity collection 'DpdataPoint'. Retrieves all available related entities, does not use any filtering.<br/><br/></summary>
		[TypeContainedAttribute(typeof(DataTypeEntity))]
		public virtual EntityCollection<DataTypeEntity> DpdataTypeCollectionViaDpdataPoint
		{
			get { return GetOrCreateEntityCollection<DataTypeEntity, DataTypeEntityFactory>("", false, true, ref _dpdataTypeCollectionViaDpdataPoint); }
		}

		/// <summary>Gets the collection of related entities of type 'GroupEntity'
		/// which has to be retrieved via the related entity collection 'DpdataPoint'. Retrieves all available related entities, does not use any filtering.<br/><br/></summary>
		[TypeContainedAttribute(typeof(GroupEntity))]
		public virtual EntityCollection<GroupEntity> DpgroupCollectionViaDpdataPoint
		{
			get { return GetOrCreateEntityCollection<GroupEntity, GroupEntityFactory>("", false, true, ref _dpgroupCollectionViaDpdataPoint); }
		}

		/// <summary>Gets the collection of related entities of type 'UnitEntity'
		/// which has to be retrieved via the related entity collection 'DpdataPoint'. Retrieves all available related entities, does not use any filtering.<br/><br/></summary>
		[TypeContainedAttribute(typeof(UnitEntity))]
		public virtual EntityCollection<UnitEntity> DpunitCollectionViaDpdataPoint
		{
			get { return GetOrCreateEntityCollection<UnitEntity, UnitEntityFactory>("", false, true, ref _dpunitCollectionViaDpdataPoint); }
		}
		
		/// <summary>Gets the inheritance hierarchy type of this entity instance.</summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType { get { return InheritanceHierarchyType.None; } }

		/// <summary>Determines whether this entity type is a subtype or not and thus in a TargetPerEntityHierarchy inheritance hierarchy.</summary>
		protected override bool LLBLGenProIsSubType { get { return false;}}

		/// <summary>The PK value this entity has in the EntityType enum for the inheritance hierarchy this entity instance is in. For TargetPerEntity mappings
		/// this is the PK of the element in the hierarchy, for others it is the PK of this element.</summary>
		[XmlIgnore, Browsable(false)]
		protected override int LLBLGenProEntityTypeValue { get{ return (int)RENLEZA.DataAccess.Entities.EntityType.AppAccessRightEntity; } }

		#endregion
	}
}
