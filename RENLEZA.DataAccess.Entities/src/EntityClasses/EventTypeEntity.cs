/*
 * Represents one event category row, keyed by a 16-bit EventTypeId and carrying a Name, and holds
 * the collection of EventEntity rows whose EventTypeId matches it. Every constructor goes through
 * InitClassEmpty, which installs the field set before any key is assigned. The framework reaches
 * the child collection by the string "CategoryEvents" through several overrides (set, unset,
 * relation lookup, prefetch path, related data), so that name must stay identical across them and
 * MemberNames. The collection moves with the entity either as a named serialization value or
 * through a member-collection queue, whose order is always the base slots first and this type's
 * slot after them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'EventType'.<br/><br/>
	/// 
	/// </summary>
	[Serializable]
	public class EventTypeEntity : CommonEntityBase
	{
		/// <summary>
		/// Backing field for CategoryEvents. It stays null until the property getter,
		/// deserialization or the queue methods fill it, which is why the serialization, queue and
		/// related-data members test or pass the raw field rather than the property.
		/// </summary>
		private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity> _categoryEvents;
		/// <summary>
		/// Type-level custom properties shared by all instances. The static constructor builds this
		/// once and never adds a name-value pair to it, so it stays empty.
		/// </summary>
		private static Dictionary<string, string> _customProperties;
		/// <summary>
		/// Per-field custom properties keyed by field name. SetupCustomPropertyHashtables gives
		/// EventTypeId and Name each their own empty inner dictionary.
		/// </summary>
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>
		/// Runs once before the type is first used, so CustomProperties and FieldsCustomProperties
		/// are never null when an instance reads them.
		/// </summary>
		static EventTypeEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary> CTor</summary>
		public EventTypeEntity():base("EventTypeEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary> CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public EventTypeEntity(IEntityFields2 fields):base("EventTypeEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this EventTypeEntity</param>
		public EventTypeEntity(IValidator validator)
			: base("EventTypeEntity")
		{
			InitClassEmpty(validator, null);
		}
				
		/// <summary> CTor</summary>
		/// <param name="eventTypeId">PK value for EventType which data should be fetched into this EventType object</param>
		public EventTypeEntity(System.Int16 eventTypeId):base("EventTypeEntity")
		{
			InitClassEmpty(null, null);
			// InitClassEmpty must run first because it creates Fields, which the EventTypeId
			// setter indexes by EventTypeFieldIndex. The key must fit a short, from -32768 to
			// 32767.
			this.EventTypeId = eventTypeId;
		}

		/// <summary> CTor</summary>
		/// <param name="eventTypeId">PK value for EventType which data should be fetched into this EventType object</param>
		/// <param name="validator">The custom validator object for this EventTypeEntity</param>
		public EventTypeEntity(System.Int16 eventTypeId, IValidator validator):base("EventTypeEntity")
		{
			InitClassEmpty(validator, null);
			this.EventTypeId = eventTypeId;
		}

		/// <summary> Protected CTor, for (OR) mapper support. Is used for deep cloning. </summary>
		/// <param name="info">Serialization info object</param>
		/// <param name="context">Serialization context object</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected EventTypeEntity(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Mirrors GetObjectData: the named value is written only when the writer also ran in
			// non-fast mode, so both sides must agree on the Optimization setting.
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				// The key string must match the one written in GetObjectData. A null stored there,
				// for an empty or deleted collection, leaves _categoryEvents null.
				this._categoryEvents = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>)info.GetValue("_categoryEvents", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>));
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}
		
		/// <summary>Sets the related entity property to the entity passed in, if the passed in object is different from the one currently available in the related property.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set.</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			// The CategoryEvents case appends rather than replaces, because this side of the
			// relation is a collection.
			switch(propertyName)
			{
				case "CategoryEvents":
					// The cast throws InvalidCastException for anything that is not an
					// EventEntity. Reading CategoryEvents also creates the collection if the field
					// was still null.
					this.CategoryEvents.Add((EventEntity)entity);
					break;
				default:
					// Unknown names go to the OnSetRelatedEntityProperty hook instead of being
					// dropped, unlike SetRelatedEntity below.
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}
		
		/// <summary>Gets the relations collection for the field with the fieldname specified. This is used for prefetch path generation.</summary>
		/// <param name="fieldName">Name of the field of which the related entity(ies) are requested</param>
		/// <returns>The relations to use to walk the graph to the requested related entities; empty if the fieldname is not found.</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			// Instance hook for prefetch-path generation. It forwards to the static lookup, so
			// both share one switch.
			return EventTypeEntity.GetRelationsForField(fieldName);
		}
		
		/// <summary>Gets the relations collection for the field with the fieldname specified. This is used for prefetch path generation.</summary>
		/// <param name="fieldName">Name of the field of which the related entity(ies) are requested</param>
		/// <returns>The relations to use to walk the graph to the requested related entities; empty if the fieldname is not found.</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			// Each call builds a new collection, so a caller can add to it without affecting later
			// lookups.
			var toReturn = new RelationCollection();

			switch(fieldName)
			{
				case "CategoryEvents":
					// Relations returns a new EventTypeRelations per access. This adds the single
					// relation from EventType to Event, joined on EventTypeId.
					toReturn.Add(EventTypeEntity.Relations.EventEntityUsingEventTypeId);
					break;
				default:
					break;
			}
			// The result is empty for any name other than "CategoryEvents", including null.
			// PrefetchPathCategoryEvents reads index 0 of it, so that case must keep this relation
			// first.
			return toReturn;
		}
		
		/// <summary>Checks if there exists an 1:n relationship between the related entity and this entity and if there are FKs on both sides of the relationship.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>True if the relationship is 1:n and there are foreign keys on both sides of the relationship, otherwise false.</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			// No one-way relation is counted here, so the counter stays 0. Both branches reduce to
			// the base result; for example, CheckOneWayRelations(null) returns
			// base.CheckOneWayRelations(null).
			int numberOfRelations=0;
			switch(propertyName)
			{
				case null:
					return ((numberOfRelations > 0) || base.CheckOneWayRelations(null));
				default:
					return base.CheckOneWayRelations(propertyName);
			}
		}
		
		/// <summary>Sets the related entity property to the entity passed in.</summary>
		/// <param name="relatedEntity">The related entity.</param>
		/// <param name="fieldName">Name of the field.</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			// Appends the same way SetRelatedEntityProperty does, but unmatched field names are
			// ignored silently.
			switch(fieldName)
			{
				case "CategoryEvents":
					this.CategoryEvents.Add((EventEntity)relatedEntity);
					break;
				default:
					break;
			}
		}
		
		
		/// <summary>Unsets the related entity property to the entity passed in.</summary>
		/// <param name="relatedEntity">The related entity.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="signalRelatedEntityManyToOne">If set to true it will notify the manytoone side, if applicable.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "CategoryEvents":
					// The base performs the removal, with signalRelatedEntityManyToOne passed
					// through unchanged. Reading CategoryEvents may first create an empty
					// collection.
					base.PerformRelatedEntityRemoval(this.CategoryEvents, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}

		/// <summary>Gets a list of all entities referenced by foreign keys in this entity. (e.g. all parents of this entity) </summary>
		/// <returns>List of entities this entity depends on.</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			// No parent entity is listed, and a fresh empty list is returned on every call.
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}


		/// <summary>Gets a list of all entities referencing us through their foreign keys. (e.g. all children of this entity) This is a list of entities this entity depends on (the other side of the PK-FK relation).</summary>
		/// <returns>List of entities depeding on this entity.</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			// Returns a new empty list on every call.
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}


		/// <summary>Gets a list of all entities which are a <i>direct</i> member of this entity (e.g. not m:n related). The entities returned in this list have a direct collection member property which has to be persisted to persist the whole object graph.</summary>
		/// <returns>List of direct member entities</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			// Reads the property rather than the field, so the list always holds a non-null
			// collection, even when no events were loaded.
			return new List<IEntityCollection2> {
				(IEntityCollection2)this.CategoryEvents
			};
		}

		/// <summary>Performs the serialization of this entity object.</summary>
		/// <param name="info">Serialization info object</param>
		/// <param name="context">Serialization context object</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				// Writes null instead of the collection when it is missing, has zero items, or
				// this entity is marked for deletion. For example, 3 events on a live entity are
				// written, but the same 3 are not after the entity is marked for deletion.
				info.AddValue("_categoryEvents", ((_categoryEvents!=null) && (this._categoryEvents.Count>0) && !this.MarkedForDeletion)?_categoryEvents:null);
			}
			base.GetObjectData(info, context);
		}


		/// <summary>Returns all relations of this entity</summary>
		/// <returns>All relations of this entity.</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			// Builds a fresh EventTypeRelations and returns its full relation list.
			return new EventTypeRelations().GetAllRelations();
		}


		/// <summary>Gets the IRelationPredicateBucket object for the related entity which is related to this entity through the relation described by the passed in index.</summary>
		/// <returns>1:n related entity</returns>
		public virtual IRelationPredicateBucket GetRelationInfoCategoryEvents()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			// Selects Event rows whose EventTypeId equals this entity's key; for EventTypeId 7 the
			// bucket holds Event.EventTypeId = 7. The key is read when the method is called, so
			// set the key before building the bucket.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(EventFields.EventTypeId, null, ComparisonOperator.Equal, this.EventTypeId));

			return bucket;
		}


		/// <summary>Creates a new EntityFactory object which is capable of creating instances of this entity's type. Factory object is loosely typed.</summary>
		/// <returns>Created EntityFactory object.</returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			// The factory comes from the shared cache, looked up by its type, rather than being
			// constructed here.
			return EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.EventTypeEntityFactory));
		}

		/// <summary>Adds the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			// The base enqueues first and this type appends after it.
			// GetFromMemberEntityCollectionsQueue and CreateMemberEntityCollectionsQueue use the
			// same order, so all three must stay aligned.
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			// The raw field is enqueued, so a collection that was never used goes in as null.
			collectionsQueue.Enqueue(this._categoryEvents);
		}

		/// <summary>Gets the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			// The cast expects this slot to hold an EventEntity collection or null. A misaligned
			// queue would throw InvalidCastException here.
			this._categoryEvents = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>)collectionsQueue.Dequeue();
		}

		/// <summary>Determines whether this entity has a populated member entity collections queue</summary>
		/// <returns>True if it has a populated queue, false otherwise</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool collectionPopulated = false;
			// Counts as populated whenever the collection object exists, even with zero items.
			collectionPopulated |= (_categoryEvents != null);
			return collectionPopulated || base.HasPopulatedMemberEntityCollections();
		}
		
		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			// One flag is taken from requiredQueue after the base has taken its own. True enqueues
			// a new empty EventEntity collection and false enqueues null; for example, a flag of
			// true puts one empty collection in the slot after the base slots.
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.EventEntityFactory))) : null);
		}


		/// <summary>
		/// Gets the related data of this entity, per property name
		/// </summary>
		protected override Dictionary<string, object> GetRelatedData()
		{
			var toReturn = new Dictionary<string, object>();
			// Passes the field, not the property, so the value is null when the collection was
			// never created.
			toReturn.Add("CategoryEvents", _categoryEvents);
			return toReturn;
		}			


				
		/// <summary> Initializes the class members</summary>
		private void InitClassMembers()
		{
			// Dependency injection runs before OnInitClassMembersComplete, so that hook sees any
			// injected members.
			PerformDependencyInjection();
			
			OnInitClassMembersComplete();
		}
		
		/// <summary>Sets up the custom property hashtables.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			// Only the static constructor calls this, so these dictionaries are created once per
			// type.
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			// A new inner dictionary is made before each Add, so EventTypeId and Name never share
			// one.
			_fieldsCustomProperties.Add("EventTypeId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Name", fieldHashtable);
		}

		/// <summary> Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator.</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			// A supplied field set is used as it is. Null gets a fresh set from CreateFields,
			// which is what the parameterless, validator and key constructors pass.
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			// Members are initialized after Fields and Validator are in place, and OnInitialized
			// fires last, on the finished entity.
			InitClassMembers();
			
			OnInitialized();
		}

		/// <summary>Gets the relations object of this entity type.</summary>
		public static RENLEZA.DataAccess.Entities.RelationClasses.EventTypeRelations Relations
		{
			// Returns a new instance on every access; nothing is cached.
			get	{ return new RENLEZA.DataAccess.Entities.RelationClasses.EventTypeRelations(); }
		}

		/// <summary>CustomProperty collection of the type for which this object was generated</summary>
		public static Dictionary<string, string> CustomProperties { get { return _customProperties; } }

		/// <summary> Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'Event' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathCategoryEvents
		{
			// Each access builds a new element holding an empty Event collection, the first
			// relation from GetRelationsForField("CategoryEvents"), both entity type codes and a
			// one-to-many relation type. It fails if that lookup ever returns no relation.
			get	{ return new PrefetchPathElement2(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.EventEntityFactory))), (IEntityRelation)GetRelationsForField("CategoryEvents")[0], (int)RENLEZA.DataAccess.Entities.EntityType.EventTypeEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EventEntity, 0, null, null, null, null, "CategoryEvents", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany); }
		}

		/// <summary>FieldsCustomProperty HashTable instance. Contains per fieldname a hashtable of name-&gt;value pairs of custom properties.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties { get { return _fieldsCustomProperties; } }
		
		#region Class Property Declarations
		/// <summary> Gets / sets the value of the field EventTypeId.<br/><br/></summary>
		public virtual System.Int16 EventTypeId
		{
			// The stored value is unboxed directly to short, so the field must hold an Int16 for
			// the getter to succeed.
			get { return (System.Int16)GetValue((int)EventTypeFieldIndex.EventTypeId, true); }
			set	{ SetValue((int)EventTypeFieldIndex.EventTypeId, value); }
		}

		/// <summary> Gets / sets the value of the field Name.<br/><br/></summary>
		public virtual System.String Name
		{
			// Cast to string, so a null stored value comes back as null rather than throwing.
			get { return (System.String)GetValue((int)EventTypeFieldIndex.Name, true); }
			set	{ SetValue((int)EventTypeFieldIndex.Name, value); }
		}

		/// <summary> Gets the collection of related entities of type 'EventEntity', created on first use.<br/><br/></summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(EventEntity))]
		public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity> CategoryEvents
		{
			// _categoryEvents is passed by reference so the helper can store the collection it
			// creates in the field.
			get { return GetOrCreateEntityCollection<EventEntity, RENLEZA.DataAccess.Entities.FactoryClasses.EventEntityFactory>("Category", true, false, ref _categoryEvents); }
		}			

		/// <summary> Gets the inheritance hierarchy type for this entity.</summary>
		/// <remarks>Mainly used by the DataAccessAdapter to when persisting an entity and for the entity factories</remarks>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType { get { return InheritanceHierarchyType.None;}	}

		/// <summary> Gets if this entity is a subtype</summary>
		protected override bool LLBLGenProIsSubType { get { return false;}	}

		/// <summary> Gets the type of the hierarchy this entity is in.</summary>
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		protected override int LLBLGenProEntityTypeValue { get { return (int)RENLEZA.DataAccess.Entities.EntityType.EventTypeEntity; } }
		#endregion

		#region Custom Class Property Declarations
		/// <summary> CustomProperty collection of the instantiated object due to the fact that in different scenario's sub EntityTypes are used.</summary>
		[System.Xml.Serialization.XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, string> CustomPropertiesOfType { get { return CustomProperties; } }

		/// <summary> Hashtable which contains per fieldname another hashtable with name - value pairs of custom properties which belong to that field. </summary>
		[System.Xml.Serialization.XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, Dictionary<string,string>> FieldsCustomPropertiesOfType { get { return FieldsCustomProperties; } }
		#endregion

		/// <summary>Names of the members of this entity.</summary>
		public static class MemberNames
		{
			/// <summary>Member name CategoryEvents</summary>
			public static readonly string CategoryEvents = "CategoryEvents";
		}
	}
}
