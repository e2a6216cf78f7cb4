/*
 * Maps one row of the DataType table, which has a SmallInt identity key and a name of up to 100
 * characters, and keeps the one-to-many link to its data points in a single collection field.
 * Every constructor runs InitClassEmpty, so the fields and validator exist before any key is set.
 * The "DataPoints" name ties together the relation lookup, the related-entity setters, the
 * prefetch path and the related-data dictionary, so all of them must use the same spelling. The
 * queue methods and the serialization pair must handle _dataPoints in matching order and under
 * matching keys.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Data.Common;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;


namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>Entity class which represents the entity 'DataType'.<br/><br/></summary>
	[Serializable]
	public class DataTypeEntity : CommonEntityBase
	{
		/// <summary>
		/// Holds the data points of this type and stays null until the DataPoints getter,
		/// deserialization or the collections queue fills it. Some members read this field directly
		/// and can see null, while others go through the getter, which never returns null.
		/// </summary>
		private EntityCollection<DataPointEntity> _dataPoints;
		/// <summary>
		/// Shared by all instances and built once by the static constructor; nothing in this class
		/// adds entries to it, so it stays empty.
		/// </summary>
		private static Dictionary<string, string> _customProperties;
		/// <summary>
		/// Per-field custom properties keyed by field name, holding one empty inner dictionary for
		/// each of the two mapped fields.
		/// </summary>
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static DataTypeEntity()
		{
			// Runs once per type before first use, so CustomProperties and FieldsCustomProperties
			// are never null when an instance reads them.
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public DataTypeEntity():base("DataTypeEntity")
		{
			// With both arguments null, InitClassEmpty creates fresh fields and attaches no
			// validator, which leaves a new, empty entity.
			InitClassEmpty(null, null);
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object. The new entity will be associated with these fields.</param>
		public DataTypeEntity(IEntityFields2 fields):base("DataTypeEntity")
		{
			// The given fields object is used instead of newly created fields, so the entity reads
			// and writes those values.
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this DataTypeEntity</param>
		public DataTypeEntity(IValidator validator):base("DataTypeEntity")
		{
			// Fields are still created fresh here; only the validator comes from the caller.
			InitClassEmpty(validator, null);
		}

		/// <summary>CTor</summary>
		/// <param name="datatypeId">PK value for DataType which data should be fetched into this DataType object</param>
		public DataTypeEntity(System.Int16 datatypeId):base("DataTypeEntity")
		{
			// Initialization must run first because DatatypeId writes into field 0 of the fields
			// that InitClassEmpty creates.
			InitClassEmpty(null, null);
			this.DatatypeId = datatypeId;
		}

		/// <summary>CTor</summary>
		/// <param name="datatypeId">PK value for DataType which data should be fetched into this DataType object</param>
		/// <param name="validator">The custom validator object for this DataTypeEntity</param>
		public DataTypeEntity(System.Int16 datatypeId, IValidator validator):base("DataTypeEntity")
		{
			// Same order as the single-key constructor: the validator and fields are set up first,
			// then the key is written into field 0.
			InitClassEmpty(validator, null);
			this.DatatypeId = datatypeId;
		}
		
		/// <summary> CTor</summary>
		/// <param name="info">The info object to deserialize from.</param>
		/// <param name="context">The context for the serialization process.</param>
		/// <exception cref="System.Runtime.Serialization.SerializationException">Thrown when deserialization fails.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected DataTypeEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{			
			// Under the Fast optimization GetObjectData writes no "_dataPoints" entry, so reading
			// it here would throw a SerializationException for the missing value.
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				// The stored value is null when the collection was missing or empty, or when the
				// entity was marked for deletion, so _dataPoints can be null afterwards and the
				// getter will then create a new one.
				_dataPoints = (EntityCollection<DataPointEntity>)info.GetValue("_dataPoints", typeof(EntityCollection<DataPointEntity>));
				// Runs only after the member collection has been restored and passes the shared
				// field info provider to the base class.
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		

		}


		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		/// <remarks>Used by data binding.</remarks>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			// Only "DataPoints" is handled here; the cast throws InvalidCastException when the
			// entity is not a DataPointEntity.
			switch(propertyName)
			{
				case "DataPoints":
					this.DataPoints.Add((DataPointEntity)entity);
					break;
				default:
					// Other names go to the OnSetRelatedEntityProperty hook instead of being
					// dropped.
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <summary>Gets the relations collection for the field / member specified by the parameter, by field name. The fieldname is in general the .MemberName of the member, however due to backward compatibility, the field name could also be set. </summary>
		/// <param name="fieldName">Fieldname for which the relations have to be returned.</param>
		/// <returns>RelationCollection with all the relations for the field / member specified by the parameter</returns>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			// Delegates to the static version so that instance and static callers get the same
			// relations.
			return DataTypeEntity.GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relations collection for the field / member specified by the parameter, by field name. The fieldname is in general the .MemberName of the member, however due to backward compatibility, the field name could also be set. Static version</summary>
		/// <param name="fieldName">Fieldname for which the relations have to be returned.</param>
		/// <returns>RelationCollection with all the relations for the field / member specified by the parameter</returns>
		internal static SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection GetRelationsForField(string fieldName)
		{
			// A new collection on each call, so a caller can change its result without affecting
			// others.
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				// Yields exactly one relation for "DataPoints"; PrefetchPathDataPoints relies on
				// this when it takes element [0].
				case "DataPoints":
					toReturn.Add(DataTypeEntity.Relations.DataPointEntityUsingDataTypeId);
					break;
				// An unknown name gives an empty collection rather than an error.
				default:
					break;
			}
			return toReturn;
		}

		/// <summary>Checks if the relation mapped by the property with the name specified is a one way relation. If the passed in name is null, it
		/// 			will check if the entity has any one way relation.</summary>
		/// <param name="propertyName">Name of the property to check the relation for, or null to check if the entity has any relation which is a one way relaiton</param>
		/// <returns>true if the relation is a one way relation, false otherwise</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			// Stays zero because this entity maps no one-way relation of its own, so both branches
			// end with the base class result.
			int numberOfOneWayRelations = 0;
			switch(propertyName)
			{
				case null:
					// when checking by propertyname, null means the entity or adapter is checked, not the property by name. Check all fields. 
					return ((numberOfOneWayRelations > 0) || base.CheckOneWayRelations(null));
				default:
					return base.CheckOneWayRelations(propertyName);
		}
	}

		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="relatedEntity">Related entity to set.</param>
		/// <param name="fieldName">Name of the related entity collection to add the related entity to.</param>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			// Used while prefetching: each fetched data point with the "DataPoints" field name is
			// appended through the getter, which creates the collection first if needed.
			switch(fieldName)
			{
				case "DataPoints":
					this.DataPoints.Add((DataPointEntity)relatedEntity);
					break;
				// Other field names are ignored silently, unlike SetRelatedEntityProperty, which
				// hands them to a hook.
				default:
					break;
		}
		}

		/// <summary>Unsets the related entity property.</summary>
		/// <param name="relatedEntity">Related entity to unset.</param>
		/// <param name="fieldName">Name of the related entity collection to remove the related entity from.</param>
		/// <param name="signalRelatedEntityManyToOne">if set to true it will notify the manytoone side, if applicable.</param>
		/// <remarks>Used by entity logic.</remarks>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "DataPoints":
					// Passes the collection through the getter, so a null field is first replaced
					// by an empty collection; signalRelatedEntityManyToOne is handed on unchanged
					// to the base removal.
					base.PerformRelatedEntityRemoval(this.DataPoints, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}

		/// <summary>Gets a list of all entities referenced by this entity. This can be used in entity code to recursively perform operations over an object graph.</summary>
		/// <returns>List with all contained entities as SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 references.</returns>
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependingRelatedEntities()
		{
			// Empty because this entity holds no single related entity that it depends on; its
			// data points are reached through GetMemberEntityCollections instead.
			List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
			return toReturn;
		}
	
		/// <summary>Gets a list of all entities referred to by this entity. This can be used in entity code to recursively perform operations over an object graph, in the reverse direction of GetDependingRelatedEntities().</summary>
		/// <returns>List with all contained entities as SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 references.</returns>
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependentRelatedEntities()
		{
			// Also empty, because no single-entity field is held that could refer to another
			// entity.
			List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
			return toReturn;
		}
	
		/// <summary>Gets a list of all entity collections stored as member variables in this entity. This can be used in entity code to recursively perform operations over an object graph.</summary>
		/// <returns>List with all entity collection members of this entity.</returns>
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> GetMemberEntityCollections()
		{
			// Goes through the DataPoints getter rather than the field, so calling this creates
			// the collection when it was null.
			return new List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> 
			{
				this.DataPoints,
			};
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized. Serializes members of this entity class and uses the base class' implementation to serialize the rest.</summary>
		/// <param name="info">The info object to serialize into.</param>
		/// <param name="context">The context for the serialization process.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				// Writes null when the collection is missing or empty, or when the entity is
				// marked for deletion. For example, 3 data points on a live entity are stored, but
				// 0 data points store null. The deserializing constructor reads the same
				// "_dataPoints" key.
				info.AddValue("_dataPoints", ((_dataPoints!=null) && (_dataPoints.Count>0) && !this.MarkedForDeletion)?_dataPoints:null);
			}
			
			// The base class serializes the fields and its own state after the member collection
			// has been written.
			base.GetObjectData(info, context);
		}
				
		/// <summary>Gets all relations of the DataTypeEntity as a list of IEntityRelation objects.</summary>
		/// <returns>A list of all relations this entity has, or an empty list in case this entity doesn't have any relations.</returns>
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			// Builds a new relations object on each call and returns its full list.
			return new  DataTypeRelations().GetAllRelations();
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'DataPoint' to this entity.</summary>
		/// <returns>A new IRelationPredicateBucket object</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDataPoints()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// Matches data points whose DataTypeId equals this entity's key, so a key of 7 selects
			// data points with DataTypeId 7. The key is read when the bucket is built, and a later
			// key change is not reflected in it.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointFields.DataTypeId, null, ComparisonOperator.Equal, this.DatatypeId));
	
			return bucket;	
		}

		/// <summary>Creates a new IEntityFactory2 object which is the factory for objects of the type of the entity of this class.</summary>
		/// <returns>A ready to use IEntityFactory2 instance. </returns>
		/// <remarks>Should not be used directly, use the EntityFactoryCache class instead.</remarks>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			// Looks the factory up by type in the shared cache rather than constructing a new one.
			return EntityFactoryCache2.GetEntityFactory(typeof(DataTypeEntityFactory));
		}

		/// <summary>Adds the member collections to queue to be txn-ed in an ordered way, in the Queue specified. Used by SaveEntity() which is used by the DataAccessAdapter</summary>
		/// <param name="collectionsQueue">member collections were they are to be added to.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
		{
			// Base collections go in first and this entity's collection last, and
			// GetFromMemberEntityCollectionsQueue must dequeue in that same order. The field is
			// enqueued even when null, so each slot keeps its position.
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			collectionsQueue.Enqueue(_dataPoints);
		}
		
		/// <summary>Gets the member collections from the queue specified. This mirrors the QueueMemberEntityCollections() routine which will add the 
		/// sub-Entity collections to a queue. Used by GetDependingRelatedEntityCollections(Queue(CollectionBase)).</summary>
		/// <param name="collectionsQueue">queue with collections to enqueue the sub-entity collections in</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			// Takes the slot that AddToMemberEntityCollectionsQueue filled after the base slots;
			// the cast throws if the queue was filled in a different order.
			_dataPoints = (EntityCollection<DataPointEntity>)collectionsQueue.Dequeue();
		}

		/// <summary>Determines if there are member collections which are populated.</summary>
		/// <returns>true if any of the member collections is populated, false otherwise</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			// Counts the collection as populated whenever it exists, even with zero items, so a
			// DataPoints collection that was read but is empty still returns true.
			toReturn = toReturn || (_dataPoints != null);
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>Creates the member entity collections queue to save. This queue is sorted on dependency order, in such a way that all dependent entities (where the current entity depends on)
		/// are enqueued BEFORE the current entity. Then the current entity is enqueued (if it has to be saved, otherwise it isn't) which is followed by all entities which depend on the current entity.
		/// This queue is used for saving the object graph in a transactional manner. The queue is a queue of IEntityCollection objects.</summary>
		/// <param name="collectionsQueue">queue to enqueue the depending entity collections into</param>
		/// <param name="requiredQueue">Queue which mirrors the collections queue and determines if a member collection is required to be saved or not. If true is enqueued, the member at the same place in the collectionsQueue is to be
		/// saved, otherwise the member isn't. </param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			// Dequeues one flag for this entity's collection after the base class has taken its
			// own. True enqueues a new empty DataPoint collection and false enqueues null, which
			// keeps the two queues aligned.
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))) : null);
		}

		/// <summary>Gets all related data objects, stored by name. The name is the field name mapped onto the relation for that particular data element.</summary>
		/// <returns>Dictionary with per name the related referenced data element, which can be an entity collection or an entity or null</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			// Reads the field directly, so the value is null when the collection was never
			// created.
			toReturn.Add("DataPoints", _dataPoints);
			return toReturn;
		}
		
		/// <summary> Initializes all class members</summary>
		private void InitClassMembers()
		{
			// Runs inside InitClassEmpty, after Fields and Validator have been set.
			PerformDependencyInjection();

			// Signals that member setup has finished for this instance.
			OnInitClassMembersComplete();
		}

				
		/// <summary> Sets up the custom property hashtables.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			// The keys must match the mapped field names; both inner dictionaries stay empty.
			_fieldsCustomProperties.Add("DatatypeId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("DatatypeName", fieldHashtable);
		}

		/// <summary> Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this DataTypeEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			// OnInitializing runs before any field exists and OnInitialized runs after everything
			// is set, so these hooks see the entity before and after setup.
			OnInitializing();
			// A null fields argument gets freshly created fields.
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;

			InitClassMembers();
			

			OnInitialized();
		}

		#region Class Property Declarations
		/// <summary>Gets an instance of the RelationFactory class so that a predicate/sort/relation can be created in a strong typed manner.</summary>
		/// <returns>An instance of DataTypeRelations, most usefull to create relation objects in a strongly typed manner.</returns>
		public static DataTypeRelations Relations
		{
 			// Returns a new instance on every read, so callers share no state through it.
 			get { return new DataTypeRelations(); }
		}

		/// <summary> The custom properties for this entity type.</summary>
		/// <remarks>The data returned from this property should be considered read-only: it is not thread safe to alter this data at runtime.</remarks>
		public static Dictionary<string, string> CustomProperties
		{
			// Every caller gets the same shared dictionary, so any change would be seen by all
			// instances.
			get { return _customProperties;}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DataPoint' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static SD.LLBLGen.Pro.ORMSupportClasses.IPrefetchPathElement2 PrefetchPathDataPoints
		{
			get
			{
				// Takes the single relation that GetRelationsForField returns for "DataPoints";
				// that case must keep yielding one relation, or index 0 is out of range.
				IEntityRelation relationToFetch = GetRelationsForField("DataPoints")[0];
				// Each read builds a new element with an empty DataPoint collection, going from
				// DataTypeEntity to DataPointEntity as one-to-many. It is stored under the
				// "DataPoints" property name that SetRelatedEntity matches when the fetched
				// entities are attached.
				return new PrefetchPathElement2(new EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))), relationToFetch, (int)RENLEZA.DataAccess.Entities.EntityType.DataTypeEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, 0, null, null, null, null, "DataPoints", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}
	
		/// <summary> The custom properties for this entity type.</summary>
		[System.ComponentModel.Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			// Routes the instance-level lookup to the shared static dictionary.
			get { return DataTypeEntity.CustomProperties; }
		}

		/// <summary> The custom properties for the fields of this entity type. The returned Hashtable contains per fieldname a hashtable of name-value pairs.</summary>
		/// <remarks>The data returned from this property should be considered read-only: it is not thread safe to alter this data at runtime.</remarks>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties;}
		}
		
		/// <summary> The custom properties for the fields of this entity type. The returned Hashtable contains per fieldname a hashtable of name-value pairs.</summary>
		[System.ComponentModel.Browsable(false)]
		[XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			// Routes the instance-level lookup to the shared static per-field dictionary.
			get { return DataTypeEntity.FieldsCustomProperties; }
		}


		/// <summary>Gets or sets the datatypeId field.</summary>
		/// <remarks>Mapped on  table field: "DataType"."DataTypeId".<br/>Table field type characteristics (type, precision, scale, length): SmallInt, 5, 0, 0.<br/>Table field behavior characteristics (is nullable, is PK, is identity): false, true, true</remarks>
		public virtual System.Int16 DatatypeId
		{
			// Field index 0 is the SmallInt identity primary key, so its values stay between
			// -32768 and 32767, and the database assigns them on insert.
			get { return (Int16)GetValue(0, true); }
			set { SetValue(0, value); }
		}

		/// <summary>Gets or sets the datatypeName field.</summary>
		/// <remarks>Mapped on  table field: "DataType"."DataTypeName".<br/>Table field type characteristics (type, precision, scale, length): NVarChar, 0, 0, 100.<br/>Table field behavior characteristics (is nullable, is PK, is identity): false, false, false</remarks>
		public virtual System.String DatatypeName
		{
			// Field index 1 is a non-nullable NVarChar of up to 100 characters; the index must
			// match the order of the created fields.
			get { return (string)GetValue(1, true); }
			set { SetValue(1, value); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type DataPointEntity which are related to this entity via a relation of type '1:n'.<br/><br/></summary>
		[TypeContainedAttribute(typeof(DataPointEntity))]
		public virtual EntityCollection<DataPointEntity> DataPoints
		{
			// Creates the collection on first read and stores it in _dataPoints through the ref
			// argument. "AssignedDataType" names the navigator on the data point side that refers
			// back to this entity.
			get { return GetOrCreateEntityCollection<DataPointEntity, DataPointEntityFactory>("AssignedDataType", true, false, ref _dataPoints); }
		}
		
		/// <summary> returns the value of the hierarchy type of the object. Used for storing the hierarchy type 
		///  in the dataset.</summary>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			// Reports no inheritance hierarchy, which agrees with LLBLGenProIsSubType returning
			// false.
			get { return SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType.None;}
		}
		/// <summary> returns true if this object is a subtype, false otherwise.</summary>
		protected override bool LLBLGenProIsSubType
		{
			get { return false;}
		}
		/// <summary> returns the EntityType number of this object.</summary>
		[System.ComponentModel.Browsable(false), XmlIgnore]
		protected override int LLBLGenProEntityTypeValue
		{
			// The same entity type number that PrefetchPathDataPoints passes as the source type of
			// its path element.
			get { return (int)RENLEZA.DataAccess.Entities.EntityType.DataTypeEntity;}
		}

		#endregion

		/// <summary>
		/// String constants with the member of each contained
		/// </summary>
		public static class MemberNames
		{
			/// <summary>
			/// Member name for DataPoints
			/// </summary>
			public static readonly string DataPoints = "DataPoints";
		}
	}
}
