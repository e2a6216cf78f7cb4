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
	/// <summary>Entity class which represents the entity 'Enum'.<br/><br/></summary>
	[Serializable()]
	public class EnumEntity : CommonEntityBase
	{
		private EntityCollection<DataPointEntity>	_dataPoint;
		private EntityCollection<DPEnumerationEntity>	_dPEnumeration;

		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>All names of fields mapped onto a relation. Usable for in-memory filtering</summary>
		public static partial class MemberNames
		{
			/// <summary>Member name DataPoint</summary>
			public static readonly string DataPoint = "DataPoint";
			/// <summary>Member name DPEnumeration</summary>
			public static readonly string DPEnumeration = "DPEnumeration";
		}
		#region Class Constructor

		/// <summary>Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class is called.</summary>
		static EnumEntity()
		{
			SetupCustomPropertyHashtables();
		}


		/// <summary>CTor</summary>
		public EnumEntity():base("EnumEntity")
		{
			InitClassEmpty(null, null);
		}
		
		/// <summary>CTor</summary>
		/// <remarks>For framework usage.</remarks>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public EnumEntity(IEntityFields2 fields):base("EnumEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this EnumEntity</param>
		public EnumEntity(IValidator validator):base("EnumEntity")
		{
			InitClassEmpty(validator, null);
		}
				
		/// <summary>CTor</summary>
		/// <param name="enumId">PK value for Enum which data should be fetched into this Enum object</param>
		public EnumEntity(System.Int32 enumId):base("EnumEntity")
		{
			InitClassEmpty(null, null);
			this.EnumId = enumId;
		}
		
		/// <summary>CTor</summary>
		/// <param name="enumId">PK value for Enum which data should be fetched into this Enum object</param>
		/// <param name="validator">The custom validator object for this EnumEntity</param>
		public EnumEntity(System.Int32 enumId, IValidator validator):base("EnumEntity")
		{
			InitClassEmpty(validator, null);
			this.EnumId = enumId;
		}
				

		/// <summary>Deserialization constructor for objects of type EnumEntity</summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected EnumEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_dataPoint = (EntityCollection<DataPointEntity>)info.GetValue("_dataPoint", typeof(EntityCollection<DataPointEntity>));
				_dPEnumeration = (EntityCollection<DPEnumerationEntity>)info.GetValue("_dPEnumeration", typeof(EntityCollection<DPEnumerationEntity>));


				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}
		#endregion
		
		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.
		/// Used by prefetch path logic.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as the related entity</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "DataPoint":
					this.DataPoint.Add((DataPointEntity)entity);
					break;
				case "DPEnumeration":
					this.DPEnumeration.Add((DPEnumerationEntity)entity);
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}
		
		/// <summary>Gets the relation objects which represent the relation the fieldName specified is mapped on. </summary>
		/// <param name="fieldName">Name of the field mapped onto the relation of which the relation objects have to be obtained.</param>
		/// <returns>RelationCollection with relation object(s) which represent the relation the field is maped on</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return EnumEntity.GetRelationsForField(fieldName);
		}
		
		/// <summary>Returns the RelationCollection which represent the lead path from this entity to the entity specified in fieldName.</summary>
		/// <param name="fieldName">Name of the property which represents the related entity.</param>
		/// <returns></returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			var toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "DataPoint":
					toReturn.Add(EnumEntity.Relations.DataPointEntityUsingEnumId);
					break;
				case "DPEnumeration":
					toReturn.Add(EnumEntity.Relations.DPEnumerationEntityUsingEnumId);
					break;
				default:
					break;
			}
			return toReturn;
		}
		
		
		/// <summary>Determines whether this entity has a one-way relation between the passed in propertyName parameter.</summary>
		/// <param name="propertyName">property name for which to check if a relation exists</param>
		/// <returns></returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			switch(propertyName)
			{
				case null:
					return 0 > 0 || base.CheckOneWayRelations(null);
				default:
					return base.CheckOneWayRelations(propertyName);
			}
		}

		/// <summary>Sets the internal reference to this entity for the field specified</summary>
		/// <param name="relatedEntity">Reference to the relateded entity to set as a reference for this entity.</param>
		/// <param name="fieldName">Name of the field for which a reference has to be set.</param>
		/// <remarks>End users should not call this method directly as it could leave the object in an incorrect state</remarks>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "DataPoint":
					this.DataPoint.Add((DataPointEntity)relatedEntity);
					break;
				case "DPEnumeration":
					this.DPEnumeration.Add((DPEnumerationEntity)relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Unsets the internal reference to the entity specified</summary>
		/// <param name="relatedEntity">Entity to unset as a reference</param>
		/// <param name="fieldName">Name of field which holds reference.</param>
		/// <param name="signalRelatedEntityManyToOne">When true, the back reference to this entity on the related entity is removed, otherwise left intact.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "DataPoint":
					base.PerformRelatedEntityRemoval(this.DataPoint, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "DPEnumeration":
					base.PerformRelatedEntityRemoval(this.DPEnumeration, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}

		/// <summary>Gets a list with related entities which depend on this entity for having their value set in the FK field(s) targeted on those entities.</summary>
		/// <returns>List with 0 or more IEntity2 instances</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			var toReturn = new List<IEntity2>();
			return toReturn;
		}
		
		/// <summary>Gets a list with related entities on which this entity depends to have their value in the field targetted by the FK field(s) on this entity.</summary>
		/// <returns>List with 0 or more IEntity2 instances</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			var toReturn = new List<IEntity2>();
			return toReturn;
		}
		
		/// <summary>Gets a list with all related entity collections to this entity</summary>
		/// <returns>List with 0 or more IEntityCollection2 instances</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			return new List<IEntityCollection2>()
			{
				(IEntityCollection2)this.DataPoint,
				(IEntityCollection2)this.DPEnumeration
			};
		}
	
		#region Serialization logic

		/// <summary>Gets the info required for serialization. Read here: http://forums.microsoft.com/msdn/showpost.aspx?postid=116957&siteid=1
		/// This method is called from the GetObjectData() method in CommonEntityBase</summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_dataPoint", ((_dataPoint!=null) && (_dataPoint.Count>0) && !this.MarkedForDeletion)?_dataPoint:null);
				info.AddValue("_dPEnumeration", ((_dPEnumeration!=null) && (_dPEnumeration.Count>0) && !this.MarkedForDeletion)?_dPEnumeration:null);
			}
			base.GetObjectData(info, context);
		}
		#endregion
		
		/// <summary>Returns all related entities of this entity as a list.</summary>
		/// <returns>Possibly empty list of relations of this entity.</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new RENLEZA.DataAccess.Entities.RelationClasses.EnumRelations().GetAllRelations();
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'DataPoint' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoDataPoint()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointFields.EnumId, null, ComparisonOperator.Equal, this.EnumId));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'DPEnumeration' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoDPEnumeration()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DPEnumerationFields.EnumId, null, ComparisonOperator.Equal, this.EnumId));
			return bucket;
		}

		/// <summary>Creates a new instance of the EntityFactory related to this entity</summary>
		/// <returns>Factory to create new, empty entity objects of the same type as this entity</returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.EnumEntityFactory));
		}

		/// <summary>Adds the member collections to the collections queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue) 
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			collectionsQueue.Enqueue(this._dataPoint);
			collectionsQueue.Enqueue(this._dPEnumeration);
		}
		
		/// <summary>Gets the member collections queue from the queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			this._dataPoint = (EntityCollection<DataPointEntity>) collectionsQueue.Dequeue();
			this._dPEnumeration = (EntityCollection<DPEnumerationEntity>) collectionsQueue.Dequeue();
		}
		
		/// <summary>Determines whether the entity has populated member collections</summary>
		/// <returns>true if the entity has populated member collections.</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			toReturn |=(this._dataPoint != null);
			toReturn |=(this._dPEnumeration != null);
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue) 
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DPEnumerationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DPEnumerationEntityFactory))) : null);
		}

		/// <summary>Gets all related data objects, stored by property name.</summary>
		/// <returns>A Dictionary with per property name the related collection, which can be null.</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			var toReturn = new Dictionary<string, object>();
			toReturn.Add("DataPoint", _dataPoint);
			toReturn.Add("DPEnumeration", _dPEnumeration);
			return toReturn;
		}
		
		/// <summary>private CTor which will initialize the class</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();
			OnInitClassMembersComplete();
		}


		/// <summary>Sets up the static list of custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("EnumId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Name", fieldHashtable);
		}
		
		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this EnumEntity</param>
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
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static EnumRelations Relations
		{
			get	{ return new EnumRelations(); }
		}

		/// <summary>Gets the custom properties for this entity type</summary>
		/// <remarks>The returned Dictionary should not be modified. Make a clone if you want to modify the contents</remarks>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties; }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DataPoint' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathDataPoint
		{
			get	{ return new PrefetchPathElement2( new EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))), (IEntityRelation)GetRelationsForField("DataPoint")[0], (int)EntityType.EnumEntity, (int)EntityType.DataPointEntity, 0, null, null, null, null, "DataPoint", RelationType.OneToMany); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DPEnumeration' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathDPEnumeration
		{
			get	{ return new PrefetchPathElement2( new EntityCollection<DPEnumerationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DPEnumerationEntityFactory))), (IEntityRelation)GetRelationsForField("DPEnumeration")[0], (int)EntityType.EnumEntity, (int)EntityType.DPEnumerationEntity, 0, null, null, null, null, "DPEnumeration", RelationType.OneToMany); }
		}

		/// <summary>The custom properties for the type of this entity instance.</summary>
		/// <remarks>The returned Dictionary should not be modified. Make a clone if you want to modify the contents</remarks>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{ 
			get { return EnumEntity.CustomProperties; }
		}

		/// <summary>Gets the custom properties for the passed in field name of this entity type</summary>
		/// <remarks>The returned Dictionary should not be modified. Make a clone if you want to modify the contents</remarks>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}

		/// <summary>The custom properties for the fields of type of this entity instance.</summary>
		/// <remarks>The returned Dictionary should not be modified. Make a clone if you want to modify the contents</remarks>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{ 
			get { return EnumEntity.FieldsCustomProperties; }
		}

		/// <summary>The EnumId property of the Entity Enum<br/><br/></summary>
		public virtual System.Int32 EnumId
		{
			get { return (System.Int32)GetValue((int)EnumFieldIndex.EnumId, true); }
			set	{ SetValue((int)EnumFieldIndex.EnumId, value); }
		}

		/// <summary>The Name property of the Entity Enum<br/><br/></summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)EnumFieldIndex.Name, true); }
			set	{ SetValue((int)EnumFieldIndex.Name, value); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'DataPointEntity', which is created on first access.<br/><br/></summary>
		[TypeContainedAttribute(typeof(DataPointEntity))]
		public virtual EntityCollection<DataPointEntity> DataPoint
		{
			get					{ return GetOrCreateEntityCollection<DataPointEntity, DataPointEntityFactory>("Enum", true, false, ref _dataPoint);	}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'DPEnumerationEntity', which is created on first access.<br/><br/></summary>
		[TypeContainedAttribute(typeof(DPEnumerationEntity))]
		public virtual EntityCollection<DPEnumerationEntity> DPEnumeration
		{
			get					{ return GetOrCreateEntityCollection<DPEnumerationEntity, DPEnumerationEntityFactory>("Enum", true, false, ref _dPEnumeration);	}
		}

		/// <summary>
		/// This property is for LLBLGen Pro runtime use only.
		/// </summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			get { return InheritanceHierarchyType.None; }
		}

		/// <summary>
		/// This property is for LLBLGen Pro runtime use only.
		/// </summary>
		protected override bool LLBLGenProIsSubType
		{
			get { return false; }
		}

		/// <summary>
		/// This property is for LLBLGen Pro runtime use only.
		/// </summary>
		[Browsable(false), XmlIgnore]
		protected override int LLBLGenProEntityTypeValue
		{
			get { return (int)EntityType.EnumEntity; }
		}

		#endregion
	}
}
