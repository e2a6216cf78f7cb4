/*
 * Models a single event category, identified by a short EventTypeId and carrying a Name, along
 * with the EventEntity rows that reference it through EventTypeId. All constructors go through
 * InitClassEmpty, which sets up the field set before a key is written. The child collection is
 * addressed by the string "CategoryEvents" in the set, unset, relation-lookup, prefetch and
 * related-data overrides, so that literal must match everywhere, MemberNames included. The
 * collection is carried either as a named serialization value or through a member-collection
 * queue, where the base class always takes its slots before this type's slot.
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
		/// Holds the events of this category. It is null until the CategoryEvents getter,
		/// deserialization or a queue method sets it, which is why several members check or hand on
		/// the field directly instead of the property.
		/// </summary>
		private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity> _categoryEvents;
		/// <summary>
		/// Custom properties for the whole type, shared across instances. The static constructor
		/// creates this once and adds no entries, so it stays empty.
		/// </summary>
		private static Dictionary<string, string> _customProperties;
		/// <summary>
		/// Maps each field name to its own dictionary of custom properties; only EventTypeId and
		/// Name are registered, each with an empty dictionary.
		/// </summary>
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>Initializes the <see cref="EventTypeEntity"/> class.</summary>
		static EventTypeEntity()
		{
			// Executes once before the type is first touched, so the two static dictionaries exist
			// before any instance asks for them.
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
			// InitClassEmpty has to come first because it supplies Fields, and the EventTypeId
			// setter writes by EventTypeFieldIndex into them. Valid keys range from -32768 to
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

		/// <summary>Protected CTor, for (OR) mapper support. Is used for deep cloning.</summary>
		/// <param name="info">Serialization info object</param>
		/// <param name="context">Serialization context object</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected EventTypeEntity(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the named value only in non-fast mode, matching the condition in
			// GetObjectData, so reader and writer must use the same Optimization setting.
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				// The name "_categoryEvents" must match the one GetObjectData writes. A stored
				// null, written for a missing, empty or deleted collection, leaves the field null.
				this._categoryEvents = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>)info.GetValue("_categoryEvents", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>));
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}
		
		
		/// <summary>Sets the related entity property to the entity passed in, if the passed in object is different from the one currently available in the related property.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set.</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			// The CategoryEvents case adds to the collection instead of replacing anything, since
			// this end of the relation holds many events.
			switch(propertyName)
			{
				case "CategoryEvents":
					// A related entity that is not an EventEntity makes the cast throw
					// InvalidCastException. Touching CategoryEvents creates the collection first
					// when the field is null.
					this.CategoryEvents.Add((EventEntity)entity);
					break;
				default:
					// Names this type does not handle are passed to the OnSetRelatedEntityProperty
					// hook instead of being dropped.
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}
		
		/// <summary>Gets the relations collection for the field with the fieldname specified. This is used for prefetch path generation.</summary>
		/// <param name="fieldName">Name of the field of which the related entity(ies) are requested</param>
		/// <returns>The relations to use to walk the graph to the requested related entities; empty if the fieldname is not found.</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			// Forwards to the static GetRelationsForField so the instance path and the static
			// prefetch path share one switch.
			return EventTypeEntity.GetRelationsForField(fieldName);
		}
		
		/// <summary>Gets the relations collection for the field with the fieldname specified. This is used for prefetch path generation.</summary>
		/// <param name="fieldName">Name of the field of which the related entity(ies) are requested</param>
		/// <returns>The relations to use to walk the graph to the requested related entities; empty if the fieldname is not found.</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			// Each call builds a new collection, so adding to the result never changes what the
			// next call returns.
			var toReturn = new RelationCollection();

			switch(fieldName)
			{
				case "CategoryEvents":
					// Relations creates a new EventTypeRelations each time it is read. The one
					// relation added links Event to EventType through EventTypeId.
					toReturn.Add(EventTypeEntity.Relations.EventEntityUsingEventTypeId);
					break;
				default:
					break;
			}
			// Any other name, null included, yields an empty collection.
			// PrefetchPathCategoryEvents reads element 0, so the "CategoryEvents" case must keep
			// producing this relation first.
			return toReturn;
		}
		
		/// <summary>Checks if there exists an 1:n relationship between the related entity and this entity and if there are FKs on both sides of the relationship.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>True if the relationship is 1:n and there are foreign keys on both sides of the relationship, otherwise false.</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			// This type counts no one-way relations, so numberOfRelations remains 0 and both
			// branches return what the base returns; for example, CheckOneWayRelations(null)
			// equals base.CheckOneWayRelations(null).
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
			// Adds to the collection just as SetRelatedEntityProperty does.
			switch(fieldName)
			{
				case "CategoryEvents":
					this.CategoryEvents.Add((EventEntity)relatedEntity);
					break;
				// Field names this type does not recognise are ignored here, with no hook call.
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
					// The base class removes the entity from CategoryEvents and receives
					// signalRelatedEntityManyToOne as given. Reading CategoryEvents can create an
					// empty collection before the removal.
					base.PerformRelatedEntityRemoval(this.CategoryEvents, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}

		/// <summary>Gets a list of all entities referenced by foreign keys in this entity. (e.g. all parents of this entity)</summary> 
		/// <returns>List of entities this entity depends on.</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			// Lists no parent entities and returns a fresh empty list each time.
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}


		/// <summary>Gets a list of all entities referencing us through their foreign keys. (e.g. all children of this entity) This is a list of entities this entity depends on (the other side of the PK-FK relation).</summary>
		/// <returns>List of entities depeding on this entity.</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			// Also returns a fresh empty list on each call.
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}


		/// <summary>Gets a list of all entities which are a <i>direct</i> member of this entity (e.g. not m:n related). The entities returned in this list have a direct collection member property which has to be persisted to persist the whole object graph.</summary>
		/// <returns>List of direct member entities</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			// Uses the property, not the field, so the single entry is never null, even when
			// nothing has been fetched.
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
				// Null is written in place of the collection when it does not exist, holds zero
				// events, or this entity is marked for deletion. For example, 5 events on an
				// entity not marked for deletion are written, and the same 5 on a deleted entity
				// are not.
				info.AddValue("_categoryEvents", ((_categoryEvents!=null) && (this._categoryEvents.Count>0) && !this.MarkedForDeletion)?_categoryEvents:null);
			}
			base.GetObjectData(info, context);
		}


		/// <summary>Returns all relations of this entity</summary>
		/// <returns>All relations of this entity.</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			// Each call creates an EventTypeRelations object and returns all of its relations.
			return new EventTypeRelations().GetAllRelations();
		}


		/// <summary>Gets the IRelationPredicateBucket object for the related entity which is related to this entity through the relation described by the passed in index.</summary>
		/// <returns>1:n related entity</returns>
		public virtual IRelationPredicateBucket GetRelationInfoCategoryEvents()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			// Matches Event rows whose EventTypeId equals this entity's key; a key of 12 produces
			// Event.EventTypeId = 12. The key is read at call time, so assign it before asking for
			// the bucket.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(EventFields.EventTypeId, null, ComparisonOperator.Equal, this.EventTypeId));

			return bucket;
		}


		/// <summary>Creates a new EntityFactory object which is capable of creating instances of this entity's type. Factory object is loosely typed.</summary>
		/// <returns>Created EntityFactory object.</returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			// The factory is taken from the shared cache by factory type rather than built here.
			return EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.EventTypeEntityFactory));
		}

		/// <summary>Adds the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			// The base enqueues its slots before this type adds its own.
			// GetFromMemberEntityCollectionsQueue and CreateMemberEntityCollectionsQueue rely on
			// the same order, so the three overrides must change together.
			collectionsQueue.Enqueue(this._categoryEvents);
		}

		/// <summary>Gets the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			// Expects this slot to hold an EventEntity collection or null. A queue that is out of
			// order would make the cast throw InvalidCastException.
			this._categoryEvents = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>)collectionsQueue.Dequeue();
		}

		/// <summary>Determines whether this entity has a populated member entity collections queue</summary>
		/// <returns>True if it has a populated queue, false otherwise</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool collectionPopulated = false;
			// True as soon as the collection object exists, whether or not it holds any events.
			collectionPopulated |= (_categoryEvents != null);
			return collectionPopulated || base.HasPopulatedMemberEntityCollections();
		}
		
		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			// Takes one flag from requiredQueue after the base has consumed its own. True places a
			// new empty EventEntity collection in the queue and false places null; for example, a
			// false flag leaves this slot null.
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.EventEntityFactory))) : null);
		}


		/// <summary>
		/// Gets the related data of this entity, per property name
		/// </summary>
		protected override Dictionary<string, object> GetRelatedData()
		{
			var toReturn = new Dictionary<string, object>();
			// Hands over the raw field, so the entry is null when the collection was never
			// created.
			toReturn.Add("CategoryEvents", _categoryEvents);
			return toReturn;
		}			


						
		/// <summary> Initializes the class members</summary>
		private void InitClassMembers()
		{
			// Dependency injection happens before OnInitClassMembersComplete, so that hook sees
			// whatever was injected.
			PerformDependencyInjection();
			
			OnInitClassMembersComplete();
		}
		
		/// <summary>Sets up the custom property hashtables.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			// Only reachable from the static constructor, so these dictionaries are created once
			// for the type.
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			// A separate inner dictionary is created before each Add, so the EventTypeId and Name
			// entries never point to the same object.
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
			// A supplied field set is taken unchanged. Null, which the parameterless, validator
			// and key constructors pass, gets a new set from CreateFields.
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			// Members are set up only after Fields and Validator exist, and OnInitialized is
			// raised last, on a fully built entity.
			InitClassMembers();
			
			OnInitialized();
		}


		/// <summary>Gets the relations object of this entity type.</summary>
		public static RENLEZA.DataAccess.Entities.RelationClasses.EventTypeRelations Relations
		{
			// Creates a fresh relations object on each read; no instance is kept.
			get	{ return new RENLEZA.DataAccess.Entities.RelationClasses.EventTypeRelations(); }
		}

		/// <summary>CustomProperty collection of the type for which this object was generated</summary>
		public static Dictionary<string, string> CustomProperties { get { return _customProperties; } }

		/// <summary> Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'Event' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathCategoryEvents
		{
			// Every read builds a new element from an empty Event collection, the first relation
			// returned for "CategoryEvents", both entity type codes and a one-to-many relation
			// type. It fails if that lookup returns no relation.
			get	{ return new PrefetchPathElement2(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.EventEntityFactory))), (IEntityRelation)GetRelationsForField("CategoryEvents")[0], (int)RENLEZA.DataAccess.Entities.EntityType.EventTypeEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EventEntity, 0, null, null, null, null, "CategoryEvents", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany); }
		}

		/// <summary>FieldsCustomProperty HashTable instance. Contains per fieldname a hashtable of name-&gt;value pairs of custom properties.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties { get { return _fieldsCustomProperties; } }
		
		#region Class Property Declarations
		/// <summary> Gets / sets the value of the field EventTypeId.<br/><br/></summary>
		public virtual System.Int16 EventTypeId
		{
			// The stored value is unboxed straight to short, so the field has to contain an Int16.
			get { return (System.Int16)GetValue((int)EventTypeFieldIndex.EventTypeId, true); }
			set	{ SetValue((int)EventTypeFieldIndex.EventTypeId, value); }
		}

		/// <summary> Gets / sets the value of the field Name.<br/><br/></summary>
		public virtual System.String Name
		{
			// A cast to string, so a null stored value is returned as null rather than causing an
			// exception.
			get { return (System.String)GetValue((int)EventTypeFieldIndex.Name, true); }
			set	{ SetValue((int)EventTypeFieldIndex.Name, value); }
		}

		/// <summary> Gets the collection of related entities of type 'EventEntity', created on first use.<br/><br/></summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(EventEntity))]
		public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<EventEntity> CategoryEvents
		{
			// The field is passed by reference so the helper can write a newly created collection
			// into it.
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
