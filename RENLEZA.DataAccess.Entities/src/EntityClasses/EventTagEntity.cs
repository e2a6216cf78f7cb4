/*
 * Represents one link row between an event and an application tag, identified by the composite key
 * EventId plus AppTagId. The AppTag and Event navigators hold the loaded partner entities. Changes
 * to them are handled by the SetupSync and DesetupSync pairs, reached directly during
 * deserialization and through the SetRelatedEntity and UnsetRelatedEntity overrides otherwise, so
 * the old partner is released before a new one is hooked. Serialization writes both navigators
 * only outside Fast mode, and the deserialization constructor reads them under the same test and
 * rewires the AfterSave handlers. Static members supply relations, prefetch paths, filters and
 * custom property tables for query building, and every property change is passed on to the loaded
 * Event.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
    /// <summary>
    /// Generated base class for the EventTag entity.<br/><br/>
    /// </summary>
    [global::System.Serializable]
    public partial class EventTagEntity : CommonEntityBase, RENLEZA.DataAccess.Entities.EntityClasses.IEntityTag, IWriteableEntity, global::SD.LLBLGen.Pro.ORMSupportClasses.IEntity2, global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore, global::System.ComponentModel.IEditableObject, global::SD.LLBLGen.Pro.ORMSupportClasses.IActiveContextParticipant, global::SD.LLBLGen.Pro.ORMSupportClasses.ITransactionalElement
	{
		/// <summary>
		/// Loaded AppTag partner, or null when none has been fetched or set; only the
		/// deserialization constructor and the AppTag sync methods assign it.
		/// </summary>
		private AppTagEntity _appTag;
		/// <summary>
		/// Loaded Event partner, or null; only the deserialization constructor and the Event sync
		/// methods assign it, and TaggedEntity exposes it through the Event property.
		/// </summary>
		private EventEntity _event;
		/// <summary>
		/// Type-level custom property table shared by all instances; the static constructor creates
		/// it and adds no entries.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<string, string> _customProperties;
		/// <summary>
		/// Per-field custom property tables keyed by field name; EventId and AppTagId each get
		/// their own empty inner dictionary.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, string>> _fieldsCustomProperties;

		#region Statics
		static EventTagEntity()
		{
			// Running the setup in the static constructor ensures both dictionaries exist before
			// any instance is built or any static getter is read, so CustomProperties and
			// FieldsCustomProperties never return null.
			SetupCustomPropertyHashtables();
		}

		#endregion

		/// <summary>Initializes a new instance of the <see cref="EventTagEntity"/> class.</summary>
		public EventTagEntity():base("EventTagEntity")
		{
			// With null for both arguments, InitClassEmpty builds a new field set through
			// CreateFields and leaves the validator null.
			InitClassEmpty(null, null);
		}

		/// <summary>Initializes a new instance of the <see cref="EventTagEntity"/> class.</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public EventTagEntity(global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 fields):base("EventTagEntity")
		{
			// The supplied fields object is kept as given, because InitClassEmpty calls
			// CreateFields only when fields is null.
			InitClassEmpty(null, fields);
		}

		/// <summary>Initializes a new instance of the <see cref="EventTagEntity"/> class using a custom generator for the Validator property.</summary>
		/// <param name="validator">Custom Validator generator object. If null, the system defaults will be used.</param>
		public EventTagEntity(global::SD.LLBLGen.Pro.ORMSupportClasses.IValidator validator):base("EventTagEntity")
		{
			InitClassEmpty(validator, null);
		}
				
		/// <summary>Initializes a new instance of the <see cref="EventTagEntity"/> class.</summary>
		/// <param name="eventId">PK value for EventTag which data should be fetched into this EventTag object</param>
		/// <param name="appTagId">PK value for EventTag which data should be fetched into this EventTag object</param>
		public EventTagEntity(System.Int32 eventId, System.Int32 appTagId):this(eventId, appTagId, null)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="EventTagEntity"/> class.</summary>
		/// <param name="eventId">PK value for EventTag which data should be fetched into this EventTag object</param>
		/// <param name="appTagId">PK value for EventTag which data should be fetched into this EventTag object</param>
		/// <param name="validator">Custom Validator generator object. If null, the system defaults will be used.</param>
		public EventTagEntity(System.Int32 eventId, System.Int32 appTagId, global::SD.LLBLGen.Pro.ORMSupportClasses.IValidator validator):base("EventTagEntity")
		{
			// InitClassEmpty must run first, because the key setters below write through SetValue
			// into Fields, which is assigned inside it. Example: new EventTagEntity(7, 3) sets
			// EventId to 7 and AppTagId to 3.
			InitClassEmpty(validator, null);
			this.EventId = eventId;
			this.AppTagId = appTagId;
		}

		/// <summary>Private constructor, for infrastructural purposes, do not use.</summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected EventTagEntity(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// Both navigators are read only when the serializer is not in Fast mode, the same test
			// GetObjectData uses when writing them; if the two tests differed, GetValue would ask
			// for names that were never written and fail.
			if(SerializationHelper.Optimization != global::SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast)
			{
				_appTag = (AppTagEntity)info.GetValue("_appTag", typeof(AppTagEntity));
				if(_appTag!=null)
				{
					// Subscribing again restores the AfterSave link to OnEntityAfterSave, since
					// handlers are not part of the stream; a later save of the deserialized AppTag
					// still reaches this record.
					_appTag.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				// A null value is normal here when the source entity was marked for deletion,
				// because GetObjectData then writes null for both navigators.
				_event = (EventEntity)info.GetValue("_event", typeof(EventEntity));
				if(_event!=null)
				{
					_event.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				// __LLBLGENPRO_USER_CODE_REGION_START DeserializationConstructor
				// __LLBLGENPRO_USER_CODE_REGION_END
				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs a desync setup of a FK field change. This method calls PerformDesyncSetupFKFieldChange on the entity if the field has a relation with a field in another entity. If that's not the case, the method makes the field change without any sync. This method is used when Field Changed events are fired during deserialization, in which case a sync setup is incorrect.</summary>
		/// <param name="fieldIndex">Index of the field to set.</param>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			// For a key change raised during deserialization, the matching navigator is released
			// with its partner signalled but with resetFKFields false, so the incoming key value
			// is kept. Example: an EventId change calls DesetupSyncEvent(true, false) and leaves
			// _event null.
			switch((EventTagFieldIndex)fieldIndex)
			{
				case EventTagFieldIndex.EventId:
					DesetupSyncEvent(true, false);
					break;
				case EventTagFieldIndex.AppTagId:
					DesetupSyncAppTag(true, false);
					break;
				default:
					// Any index that is neither key goes to the base class unchanged.
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}


		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as a related entity.</param>
		/// <remarks>Used by prefetch path logic.</remarks>		
		protected override void SetRelatedEntityProperty(string propertyName, global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore entity)
		{
			// The names match those the prefetch paths pass, "AppTag" and "Event"; assigning
			// through the public properties runs the normal sync logic. Other names go to the
			// OnSetRelatedEntityProperty hook.
			switch(propertyName)
			{
				case "AppTag":
					this.AppTag = (AppTagEntity)entity;
					break;
				case "Event":
					this.Event = (EventEntity)entity;
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <summary>Gets the relations for the field of the type specified.</summary>
		/// <param name="fieldName">Name of the field mapped onto the relation.</param>
		/// <returns>RelationCollection with the relation objects for the field specified.</returns>
		protected override global::SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			// Delegating to the static lookup means instance and static callers always get the
			// same relations.
			return EventTagEntity.GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relations for the field specified.</summary>
		/// <param name="fieldName">Name of the field mapped onto the relation.</param>
		/// <returns>RelationCollection with the relation objects for the field specified.</returns>
		internal static global::SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection GetRelationsForField(string fieldName)
		{
			// A new collection is built on every call, so a caller can change it without affecting
			// other callers.
			global::SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection relations = new global::SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection();
			// Names must equal the navigator property names exactly; any other name, null
			// included, returns an empty collection.
			switch(fieldName)
			{
				case "AppTag":
					relations.Add(EventTagEntity.Relations.AppTagEntityUsingAppTagId);
					break;
				case "Event":
					relations.Add(EventTagEntity.Relations.EventEntityUsingEventId);
					break;
		    	default:
					break;
			}
			return relations;
		}

		/// <summary>Returns whether or not this entity has one-way relations in the direction it's currently fetched in, ignoring the property specified (entity may depend on property). </summary>
		/// <param name="propertyName">Name of the property to ignore. Can be null.</param>
		/// <returns>true if there is the possibility we got two-way relations, false otherwise</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfOneWayRelations = 0;
			// The counter starts at zero and nothing in this class raises it, so a null name
			// yields the base class's answer for null, and any named property goes straight to the
			// base.
			switch(propertyName)
			{
				case null:
					return (numberOfOneWayRelations > 0) || base.CheckOneWayRelations(null);
				default:
					return base.CheckOneWayRelations(propertyName);
			}
		}

		/// <summary>Sets the related entity property to the entity specified.</summary>
		/// <param name="relatedEntity">The related entity to set the relation with, specified as a IEntityCore. Can be null.</param>
		/// <param name="fieldName">Name of the field mapped onto the relation to set a relation for.</param>
		protected override void SetRelatedEntity(global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore relatedEntity, string fieldName)
		{
			// Only the two navigator names are handled; an unknown field name is ignored silently
			// and leaves both navigators as they were.
			switch(fieldName)
			{
				case "AppTag":
					SetupSyncAppTag(relatedEntity);
					break;
				case "Event":
					SetupSyncEvent(relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Unsets the related entity from the relation using the field specified, should it be related.</summary>
		/// <param name="relatedEntity">The related entity to unset the relation with, specified as a IEntityCore. Can be null.</param>
		/// <param name="fieldName">Name of the field mapped onto the relation to unset a relation for.</param>
		/// <param name="signalRelatedEntityManyToOne">If set to <c>true</c>, the entity on the 'many' side (FK side) is signaled that the relation is removed. Otherwise the entity on the 'one' side is signaled. This is the default. This value is ignored if the relation entity doesn't have a relation of the specified type.</param>
		protected override void UnsetRelatedEntity(global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			// Releasing here passes false for signalling and true for resetting: the partner is
			// not called back, while the matching key field is reset.
			switch(fieldName)
			{
				case "AppTag":
					DesetupSyncAppTag(false, true);
					break;
				case "Event":
					DesetupSyncEvent(false, true);
					break;
				default:
					break;
			}
		}

	
		/// <summary> Retrieves all related entities of type 'EventTagEntity' which are DEPENDENT on this entity (the referenced entity is the PK side). They are all related through this entity. </summary>
		/// <returns>List with all related entities.</returns>
		protected override global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependingRelatedEntities()
		{
			// No entity is listed here, so the returned list is always empty.
			global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
			// __LLBLGENPRO_USER_CODE_REGION_START GetDependingRelatedEntities
			// __LLBLGENPRO_USER_CODE_REGION_END
			return toReturn;
		}

		/// <summary> Retrieves all related entities of type 'EventTagEntity' which are PEER to this entity, and of whom this entity is not DEPENDENT on (the referenced entity is the FK side). They are all related through this entity. </summary>
		/// <returns>List with all related entities.</returns>
		protected override global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependentRelatedEntities()
		{
			global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
			// Loaded partners are returned AppTag first, then Event; null navigators are skipped,
			// so with only Event loaded the list holds one entry and with neither loaded it is
			// empty.
			if(_appTag!=null)
			{
				toReturn.Add(_appTag);
			}
			if(_event!=null)
			{
				toReturn.Add(_event);
			}


			// __LLBLGENPRO_USER_CODE_REGION_START GetDependentRelatedEntities
			// __LLBLGENPRO_USER_CODE_REGION_END
			return toReturn;
		}

		/// <summary>Gets a list of all entity collections stored as member variables in this entity. </summary>
		/// <returns>List with all the entity collections objects in this entity.</returns>
		protected override global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> GetMemberEntityCollections()
		{			
			// This record has no collection navigators, so the list stays empty; the queue
			// overrides and HasPopulatedMemberEntityCollections likewise add nothing beyond the
			// base.
			global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> toReturn = new global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2>();
			// __LLBLGENPRO_USER_CODE_REGION_START GetMemberEntityCollections
			// __LLBLGENPRO_USER_CODE_REGION_END
			return toReturn;
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// This test must stay the same as the one in the deserialization constructor, since
			// one writes exactly what the other reads.
			if(SerializationHelper.Optimization != global::SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast)
			{
				// For an entity marked for deletion, both partners are written as null, so the
				// deserialized copy comes back without AppTag and Event.
				info.AddValue("_appTag", (!this.MarkedForDeletion?_appTag:null));
				info.AddValue("_event", (!this.MarkedForDeletion?_event:null));
			}
			// The base class serializes the fields themselves, including both key values, in every
			// mode.
			base.GetObjectData(info, context);
		}


		/// <summary>Gets the relations of this entity, using the relations factories. (Property: _LLBLGENProRelations)</summary>
		/// <returns>Projected collection of relations</returns>
		protected override global::System.Collections.Generic.List<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			// A new EventTagRelations is created on every call and its full list returned.
			return new EventTagRelations().GetAllRelations();
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entity of type 'AppTag' to this entity.</summary>
		/// <returns></returns>
		public virtual global::SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoAppTag()
		{
			global::SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket bucket = new global::SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
			// The filter compares AppTag.Id with the current AppTagId value, not with the loaded
			// _appTag. Example: with AppTagId 3 the bucket selects the AppTag whose Id is 3; no
			// relations are added because the predicate is on AppTag's own field.
			bucket.PredicateExpression.Add(new global::SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(AppTagFields.Id, null, global::SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, this.AppTagId));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entity of type 'Event' to this entity.</summary>
		/// <returns></returns>
		public virtual global::SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoEvent()
		{
			global::SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket bucket = new global::SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
			// Same pattern for the event: with EventId 7 the bucket selects the Event whose Id is
			// 7, whether or not _event is loaded.
			bucket.PredicateExpression.Add(new global::SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(EventFields.Id, null, global::SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, this.EventId));
			return bucket;
		}

		/// <summary>Adds the member collections to the collections queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(global::System.Collections.Generic.Queue<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue) 
		{
			// This and the two queue overrides below only pass through to the base, since there
			// are no member collections of its own to add or read back.
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
		}
		
		/// <summary>Gets the member collections queue from the queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(global::System.Collections.Generic.Queue<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
		}
		
		/// <summary>Determines whether the entity has populated member collections</summary>
		/// <returns>true if the entity has populated member collections.</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			// The local starts false because this record has no collections, so the result is
			// exactly the base class's answer.
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}
		
		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(global::System.Collections.Generic.Queue<global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue, global::System.Collections.Generic.Queue<bool> requiredQueue) 
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
		}

		/// <summary>Gets all related data objects, stored by name. The name is the field name mapped onto the relation for that particular data element.</summary>
		/// <returns>Dictionary with per name the related referenced data element, which can be an entity collection or an entity or null</returns>
		protected override global::System.Collections.Generic.Dictionary<string, object> GetRelatedData()
		{
			global::System.Collections.Generic.Dictionary<string, object> toReturn = new global::System.Collections.Generic.Dictionary<string, object>();
			toReturn.Add("AppTag", _appTag);
			toReturn.Add("Event", _event);
			return toReturn;
		}

		#region Custom Property Hashtable Setup

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			// Both tables are replaced rather than merged, so any entries already in them would be
			// dropped; the static constructor calls this once.
			_customProperties = new System.Collections.Generic.Dictionary<string, string>();
			_fieldsCustomProperties = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
			System.Collections.Generic.Dictionary<string, string> fieldHashtable;
			fieldHashtable = new System.Collections.Generic.Dictionary<string, string>();
			// Keys are the field names EventId and AppTagId; the inner tables receive no entries.
			_fieldsCustomProperties.Add("EventId", fieldHashtable);
			fieldHashtable = new System.Collections.Generic.Dictionary<string, string>();
			_fieldsCustomProperties.Add("AppTagId", fieldHashtable);
		}
		#endregion

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			// Dependency injection runs before OnInitClassMembersComplete, so that hook already
			// sees any injected members.
			PerformDependencyInjection();
			// __LLBLGENPRO_USER_CODE_REGION_START InitClassMembers
			// __LLBLGENPRO_USER_CODE_REGION_END	
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The custom validator object for this EventTagEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(global::SD.LLBLGen.Pro.ORMSupportClasses.IValidator validator, global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 fields)
		{
			// OnInitializing runs before anything is set; Fields is assigned before the validator
			// and member setup, so later steps and OnInitialized work on a complete field set.
			OnInitializing();
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			InitClassMembers();

			OnInitialized();
		}

		/// <summary>Creates a new entity factory instance of the type this entity collection has as a factory for its entities.</summary>
		/// <returns>A new IEntityFactory2 instance.</returns>
		protected override global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 CreateEntityFactory()
		{
			// The factory comes from the shared cache by type rather than being built here.
			return EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.EventTagEntityFactory));
		}


		#region Class Property Declarations

		/// <summary>Gets a new instance of the relations object containing all possible relations this entity has.</summary>
		public static RENLEZA.DataAccess.Entities.RelationClasses.EventTagRelations Relations
		{
			// Each read creates a new EventTagRelations object, so repeated reads give distinct
			// instances.
			get	{ return new RENLEZA.DataAccess.Entities.RelationClasses.EventTagRelations(); }
		}






		/// <summary>Gets the custom properties for this entity type.</summary>
		/// <value>The custom properties.</value>
		/// <remarks>Mainly used in the designer.</remarks>
		public static global::System.Collections.Generic.Dictionary<string, string> CustomProperties
		{
			// Shared static dictionary; a change made through it is seen by every instance and by
			// CustomPropertiesOfType.
			get { return _customProperties;}
		}




		/// <summary>Returns the prefetch path element which can be used to eagerly fetch the related entity(ies) of type 'AppTagEntity', using a relation of type 'n:1'.</summary>
		/// <returns>Prefetch path element object.</returns>
		public static global::SD.LLBLGen.Pro.ORMSupportClasses.IPrefetchPathElement2 PrefetchPathAppTag
		{
			get
			{
				// Index 0 relies on GetRelationsForField returning one relation for "AppTag"; a
				// name matching no case would leave the collection empty and nothing at index 0.
				global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation = EventTagEntity.GetRelationsForField("AppTag")[0];
				// Describes a many-to-one path from EventTagEntity to AppTagEntity; fetched rows
				// go into a new AppTag collection and are attached under the name "AppTag", the
				// name SetRelatedEntityProperty handles.
				return new PrefetchPathElement2(new global::RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection(global::SD.LLBLGen.Pro.ORMSupportClasses.EntityFactoryCache2.GetEntityFactory(typeof(global::RENLEZA.DataAccess.Entities.FactoryClasses.AppTagEntityFactory))), relation, (int)global::RENLEZA.DataAccess.Entities.EntityType.EventTagEntity, (int)global::RENLEZA.DataAccess.Entities.EntityType.AppTagEntity, 0, null, null, null, null, "AppTag", global::SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			}
		}

		/// <summary>Returns the prefetch path element which can be used to eagerly fetch the related entity(ies) of type 'EventEntity', using a relation of type 'n:1'.</summary>
		/// <returns>Prefetch path element object.</returns>
		public static global::SD.LLBLGen.Pro.ORMSupportClasses.IPrefetchPathElement2 PrefetchPathEvent
		{
			get
			{
				global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation = EventTagEntity.GetRelationsForField("Event")[0];
				// Same shape as PrefetchPathAppTag, with the "Event" relation, an Event collection
				// and the target type EventEntity.
				return new PrefetchPathElement2(new global::RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection(global::SD.LLBLGen.Pro.ORMSupportClasses.EntityFactoryCache2.GetEntityFactory(typeof(global::RENLEZA.DataAccess.Entities.FactoryClasses.EventEntityFactory))), relation, (int)global::RENLEZA.DataAccess.Entities.EntityType.EventTagEntity, (int)global::RENLEZA.DataAccess.Entities.EntityType.EventEntity, 0, null, null, null, null, "Event", global::SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			}
		}



		/// <summary>Returns the custom properties for this entity type.</summary>
		/// <value>The custom properties.</value>
		/// <remarks>Mainly used in the designer.</remarks>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		protected override global::System.Collections.Generic.Dictionary<string, string> CustomPropertiesOfType
		{
			// Instance access to the static table, so the base class can read type-level
			// properties without knowing this type.
			get { return CustomProperties; }
		}
		/// <summary>Gets the custom properties hashtable per field.</summary>
		/// <value>The fields custom properties.</value>
		/// <remarks>Mainly used in the designer.</remarks>
		public static global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}

		/// <summary>Returns the custom properties hashtable per field.</summary>
		/// <value>The fields custom properties.</value>
		/// <remarks>Mainly used in the designer.</remarks> 
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		protected override global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			// Instance access to the static per-field tables, the same dictionary
			// FieldsCustomProperties returns.
			get { return FieldsCustomProperties; }
		}
		/// <summary>Gets / sets the value of the EventId field.</summary>
		/// <remarks>Meaning of this field and its values:<br/>
		/// - Data type: System.Int32 <br/>
		/// - Type Name: int <br/>
		/// - Required: True, Primary key: True, Identity: False<br/> </remarks>
		public virtual System.Int32 EventId
		{
			// EventId is half of the composite key; together with AppTagId it identifies one tag
			// link.
			get { return (System.Int32)GetValue((int)EventTagFieldIndex.EventId, true); }
			set { SetValue((int)EventTagFieldIndex.EventId, value); }
		}
		/// <summary>Gets / sets the value of the AppTagId field.</summary>
		/// <remarks>Meaning of this field and its values:<br/>
		/// - Data type: System.Int32 <br/>
		/// - Type Name: int <br/>
		/// - Required: True, Primary key: True, Identity: False<br/> </remarks>
		public virtual System.Int32 AppTagId
		{
			get { return (System.Int32)GetValue((int)EventTagFieldIndex.AppTagId, true); }
			// AppTagId is the other half of the key; a change raised during deserialization is
			// routed to DesetupSyncAppTag by PerformDesyncSetupFKFieldChange.
			set { SetValue((int)EventTagFieldIndex.AppTagId, value); }
		}


		/// <summary>Gets / sets related entity of type 'AppTagEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned.</summary>
		[global::System.ComponentModel.Browsable(true)]
		public virtual RENLEZA.DataAccess.Entities.EntityClasses.AppTagEntity AppTag
		{
			get { return _appTag; }
			set
			{
				// During deserialization the sync is set up directly, since the partner is being
				// restored rather than changed.
				if(this.IsDeserializing)
				{
					SetupSyncAppTag(value);
				}
				else
				{
					// Outside deserialization the framework method gets the new value, "EventTag"
					// as the reverse navigator name on AppTagEntity, "AppTag" as this side's name,
					// the current _appTag as the old value, and true.
					SetSingleRelatedEntityNavigator(value, "EventTag", "AppTag", _appTag, true); 
				}
			}
		}


		/// <summary>Gets / sets related entity of type 'EventEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned.</summary>
		[global::System.ComponentModel.Browsable(true)]
		public virtual RENLEZA.DataAccess.Entities.EntityClasses.EventEntity Event
		{
			get { return _event; }
			set
			{
				if(this.IsDeserializing)
				{
					SetupSyncEvent(value);
				}
				else
				{
					// The reverse navigator name on EventEntity is "Tags", which must match the
					// property name on that class.
					SetSingleRelatedEntityNavigator(value, "Tags", "Event", _event, true); 
				}
			}
		}

		/// <summary> Removes the sync logic for member _appTag</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAppTag(bool signalRelatedEntity, bool resetFKFields)
		{
			// Unhooks OnAppTagPropertyChanged from the current partner; resetFKFields decides
			// whether AppTagId, given in the index array, is reset, and signalRelatedEntity
			// whether AppTag's "EventTag" side is told. The field is cleared only after the call,
			// so the framework still sees the old partner while unhooking.
			this.PerformDesetupSyncRelatedEntity( _appTag, new global::System.ComponentModel.PropertyChangedEventHandler( OnAppTagPropertyChanged ), "AppTag", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventTagRelations.AppTagEntityUsingAppTagIdStatic, true, signalRelatedEntity, "EventTag", resetFKFields, new int[] { (int)EventTagFieldIndex.AppTagId } );
			_appTag = null;
		}

		/// <summary>Sets the related entity of type 'AppTagEntity' to the entity passed as a parameter.</summary>
		/// <param name="relatedEntity">Related entity of type 'AppTagEntity'. Can be null to remove the relationship.</param>
		private void SetupSyncAppTag(global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore relatedEntity)
		{
			// This is a reference comparison: assigning the partner already held does nothing, so
			// handlers are never hooked twice and the key is not reset.
			if(_appTag!=relatedEntity)
			{		
				// The old link is torn down with signalling and reset before the new one is
				// hooked. Example: moving from AppTag A to AppTag B signals A, resets AppTagId,
				// then hooks B; passing null leaves _appTag null after the teardown.
				DesetupSyncAppTag(true, true);
				_appTag = (AppTagEntity)relatedEntity;
				PerformSetupSyncRelatedEntity( _appTag, new global::System.ComponentModel.PropertyChangedEventHandler( OnAppTagPropertyChanged ), "AppTag", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventTagRelations.AppTagEntityUsingAppTagIdStatic, true, new string[] {  } );
			}
		}

		/// <summary>Handles property change notifications which are sent from the related entity of type 'AppTagEntity'. This method is not intended to be used directly, use the Setup(Syncronize/Desyncronize) methods instead.</summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">event arguments</param>
		private void OnAppTagPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
		{
			// No AppTag property change is acted on; every name falls to the default case.
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary> Removes the sync logic for member _event</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncEvent(bool signalRelatedEntity, bool resetFKFields)
		{
			// Same teardown as for AppTag, using the EventId index and the reverse name "Tags";
			// _event is cleared only after the framework call.
			this.PerformDesetupSyncRelatedEntity( _event, new global::System.ComponentModel.PropertyChangedEventHandler( OnEventPropertyChanged ), "Event", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventTagRelations.EventEntityUsingEventIdStatic, true, signalRelatedEntity, "Tags", resetFKFields, new int[] { (int)EventTagFieldIndex.EventId } );
			_event = null;
		}

		/// <summary>Sets the related entity of type 'EventEntity' to the entity passed as a parameter.</summary>
		/// <param name="relatedEntity">Related entity of type 'EventEntity'. Can be null to remove the relationship.</param>
		private void SetupSyncEvent(global::SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore relatedEntity)
		{
			// Reference comparison again: reassigning the same Event is a no-op, so handlers are
			// not doubled.
			if(_event!=relatedEntity)
			{		
				// The previous Event is signalled and EventId reset before the new Event is
				// hooked; a null argument leaves _event null.
				DesetupSyncEvent(true, true);
				_event = (EventEntity)relatedEntity;
				PerformSetupSyncRelatedEntity( _event, new global::System.ComponentModel.PropertyChangedEventHandler( OnEventPropertyChanged ), "Event", RENLEZA.DataAccess.Entities.RelationClasses.StaticEventTagRelations.EventEntityUsingEventIdStatic, true, new string[] {  } );
			}
		}

		/// <summary>Handles property change notifications which are sent from the related entity of type 'EventEntity'. This method is not intended to be used directly, use the Setup(Syncronize/Desyncronize) methods instead.</summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">event arguments</param>
		private void OnEventPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
		{
			// No Event property change is acted on; every name falls to the default case.
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary>Gets a value indicating whether this entity is a subtype</summary>
		protected override global::SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			// Both branches give None, whatever LLBLGenProIsSubType returns, so this type takes
			// part in no inheritance hierarchy.
			get { return (LLBLGenProIsSubType ? global::SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType.None : global::SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType.None); }
		}
		
		/// <summary>Gets a value indicating whether this entity is a subtype</summary>
		protected override bool LLBLGenProIsSubType
		{
			get { return false; }
		}

		/// <summary>Returns the value of the hierarchy type discriminator field, which indicates this entity's type</summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		protected override int LLBLGenProEntityTypeValue
		{
			// The same EntityType value the prefetch paths pass as their source type.
			get { return (int)global::RENLEZA.DataAccess.Entities.EntityType.EventTagEntity; }
		}

		/// <summary>
		/// Whether or not the tag is implicit. Event tags cannot be implicit. THIS PROPERTY IS NOT PERSISTED.
		/// </summary>
		public bool IsImplicit
		{ get { return false; } set { throw new InvalidOperationException("An event cannot have implicit tags."); } }
		
		/// <summary>
		/// Gets the tagged entity, which is the event. THIS PROPERTY IS NOT PERSISTED.
		/// </summary>
		public ITaggableEntity TaggedEntity { get { return Event; } }

		/// <summary>
		/// Every property change is raised by the base first and then reported to the loaded Event
		/// through BubbleTagStatusChange, passing this link.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			// When only EventId is set and no Event was ever loaded, TaggedEntity is null and the
			// change is not reported to any event.
			if (this.TaggedEntity != null) TaggedEntity.BubbleTagStatusChange(this);
		}

		#endregion
		

		#region Custom Entity code
		
		// __LLBLGENPRO_USER_CODE_REGION_START CustomEntityCode
		// __LLBLGENPRO_USER_CODE_REGION_END
		




		#endregion

		/// <summary>Member name declarations for the EventTagEntity instances.</summary>
		public static class MemberNames
		{
			/// <summary>Member name AppTag.</summary>
			public static readonly string AppTag = "AppTag";
			/// <summary>Member name Event.</summary>
			public static readonly string Event = "Event";
		}
	}

}
