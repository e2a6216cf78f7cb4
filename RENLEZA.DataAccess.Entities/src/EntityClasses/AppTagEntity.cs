using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>Entity class which represents the entity 'AppTag'.<br/><br/></summary>
	[Serializable]
	public class AppTagEntity : CommonEntityBase
	{
		private EntityCollection<DataPointTagEntity>	_dataPointTag;
		private EntityCollection<EventTagEntity>	_eventTag;
		private EntityCollection<GroupTagEntity>	_groupTag;

		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;


#region Class Constructors

		/// <summary> Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class is constructed.</summary>
		static AppTagEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>Creates a new AppTagEntity.</summary>
		public AppTagEntity()
			: base("AppTagEntity")
		{
			this.InitClassEmpty(null, null);
		}

        /// <summary>Creates a new AppTagEntity.</summary>
        public AppTagEntity(IEntityFields2 fields)
			: base("AppTagEntity")
		{
			this.InitClassEmpty(null, fields);		
		}
		
		/// <summary>Creates a new AppTagEntity.</summary>
		/// <param name="validator">The custom validator object for this AppTagEntity</param>
		public AppTagEntity(IValidator validator)
			: base("AppTagEntity")
		{
			this.InitClassEmpty(validator, null);
		}

		/// <summary>Creates a new AppTagEntity.</summary>
		/// <param name="id">PK value for AppTag which data should be fetched into this AppTag object</param>
		public AppTagEntity(System.Int32 id) 
			: base("AppTagEntity")
		{
			this.InitClassEmpty(null, null);
			this.Id = id;
		}

		/// <summary>Creates a new AppTagEntity.</summary>
		/// <param name="id">PK value for AppTag which data should be fetched into this AppTag object</param>
		/// <param name="validator">The custom validator object for this AppTagEntity</param>
		public AppTagEntity(System.Int32 id, IValidator validator) 
			: base("AppTagEntity")
		{
			this.InitClassEmpty(validator, null);
			this.Id = id;
		}

		/// <summary>Protected constructor, for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected AppTagEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_dataPointTag = (EntityCollection<DataPointTagEntity>)info.GetValue("_dataPointTag", typeof(EntityCollection<DataPointTagEntity>));
				_eventTag = (EntityCollection<EventTagEntity>)info.GetValue("_eventTag", typeof(EntityCollection<EventTagEntity>));
				_groupTag = (EntityCollection<GroupTagEntity>)info.GetValue("_groupTag", typeof(EntityCollection<GroupTagEntity>));
				


				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

#endregion


		/// <inheritdoc/>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "DataPointTag":
					this.DataPointTag.Add((DataPointTagEntity)entity);
					break;
				case "EventTag":
					this.EventTag.Add((EventTagEntity)entity);
					break;
				case "GroupTag":
					this.GroupTag.Add((GroupTagEntity)entity);
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <inheritdoc/>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return AppTagEntity.GetRelationsForField(fieldName);
		}
		
		/// <summary>Returns all related entities of type 'AppTagEntity' using the relation the fieldname specified in fieldName.</summary>
		/// <param name="fieldName">Name of the property of AppTagEntity for which related entity's have to be returned.</param>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection relations = new RelationCollection();
			switch(fieldName)
			{
				case "DataPointTag": relations.Add(AppTagEntity.Relations.DataPointTagEntityUsingAppTagId); break;
				case "EventTag": relations.Add(AppTagEntity.Relations.EventTagEntityUsingAppTagId); break;
				case "GroupTag": relations.Add(AppTagEntity.Relations.GroupTagEntityUsingAppTagId); break;

				default: break;
			}
			return relations;
		}

		/// <inheritdoc />
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfOneWayRelations = 0;
			switch(propertyName)
			{
				case null:
					return ((numberOfOneWayRelations > 0) || base.CheckOneWayRelations(null));

				default: 
					return base.CheckOneWayRelations(propertyName);
			}
		}

		/// <inheritdoc />
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "DataPointTag":
					this.DataPointTag.Add((DataPointTagEntity)relatedEntity);
					break;
				case "EventTag":
					this.EventTag.Add((EventTagEntity)relatedEntity);
					break;
				case "GroupTag":
					this.GroupTag.Add((GroupTagEntity)relatedEntity);
					break;
				default:
					break;
			}
		}
		
						
		/// <inheritdoc />
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "DataPointTag":
					base.PerformRelatedEntityRemoval(this.DataPointTag, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "EventTag":
					base.PerformRelatedEntityRemoval(this.EventTag, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "GroupTag":
					base.PerformRelatedEntityRemoval(this.GroupTag, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}

		/// <inheritdoc />
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <inheritdoc />
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <inheritdoc />
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			toReturn.Add(DataPointTag);
			toReturn.Add(EventTag);
			toReturn.Add(GroupTag);
			return toReturn;
		}


		/// <summary>Adds the data of this entity to the serialization info.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_dataPointTag", ((_dataPointTag!=null) && (_dataPointTag.Count>0) && !this.MarkedForDeletion) ? _dataPointTag : null);
				info.AddValue("_eventTag", ((_eventTag!=null) && (_eventTag.Count>0) && !this.MarkedForDeletion) ? _eventTag : null);
				info.AddValue("_groupTag", ((_groupTag!=null) && (_groupTag.Count>0) && !this.MarkedForDeletion) ? _groupTag : null);
				

			}
			
			base.GetObjectData(info, context);

		}

		/// <summary>Creates a PredicateExpression which represents a filter on the uniquekey on field AppTag.TagName, using the current value of that field.</summary>
		public IPredicateExpression ConstructFilterForUCTagName()
		{
			IPredicateExpression filter = new PredicateExpression();
			filter.Add(new FieldCompareValuePredicate(this.Fields[(int)AppTagFieldIndex.TagName], null, ComparisonOperator.Equal));
			return filter;
		}


		#region Custom Entity code

		/// <summary>
		/// Gets all relations of the AppTagEntity, both the ones this entity has with his subtypes and super types
		/// </summary>
		/// <returns></returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new AppTagRelations().GetAllRelations();
		}
		
		#endregion

		/// <summary>Gets a predicateexpression which filters on this entity</summary>
		/// <returns>ready to use predicateexpression</returns>
		/// <remarks>Only useful in entity fetches.</remarks>
		public virtual IRelationPredicateBucket GetRelationInfoDataPointTag()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointTagFields.AppTagId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}

		/// <summary>Gets a predicateexpression which filters on this entity</summary>
		/// <returns>ready to use predicateexpression</returns>
		/// <remarks>Only useful in entity fetches.</remarks>
		public virtual IRelationPredicateBucket GetRelationInfoEventTag()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(EventTagFields.AppTagId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}

		/// <summary>Gets a predicateexpression which filters on this entity</summary>
		/// <returns>ready to use predicateexpression</returns>
		/// <remarks>Only useful in entity fetches.</remarks>
		public virtual IRelationPredicateBucket GetRelationInfoGroupTag()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(GroupTagFields.AppTagId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}



		/// <summary>
		/// Creates the entityfactory of the entity in a (subclassed) derived class. This ensures Entity classes which are databaseless are possible.
		/// </summary>
		/// <returns></returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(AppTagEntityFactory));
		}

		/// <summary>
		/// Adds to member entity collections queue.
		/// </summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			collectionsQueue.Enqueue(_dataPointTag);
			collectionsQueue.Enqueue(_eventTag);
			collectionsQueue.Enqueue(_groupTag);
		}

		/// <summary>
		/// Gets from the entity collections queue.
		/// </summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			_dataPointTag = (EntityCollection<DataPointTagEntity>)collectionsQueue.Dequeue();
			_eventTag = (EntityCollection<EventTagEntity>)collectionsQueue.Dequeue();
			_groupTag = (EntityCollection<GroupTagEntity>)collectionsQueue.Dequeue();
		}

		/// <summary>
		/// Determines whether this entity has populated member entity related entity collections, including fetched entities in embedded entities
		/// </summary>
		/// <returns></returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			toReturn |= (_dataPointTag != null);
			toReturn |= (_eventTag != null);
			toReturn |= (_groupTag != null);
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>
		/// Creates the member entity collections queue.
		/// </summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DataPointTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointTagEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<EventTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventTagEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<GroupTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupTagEntityFactory))) : null);
		}

		/// <inheritdoc />
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("DataPointTag", _dataPointTag);
			toReturn.Add("EventTag", _eventTag);
			toReturn.Add("GroupTag", _groupTag);
			return toReturn;
		}

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();

			OnInitClassMembersComplete();
		}


		/// <summary> Method which will construct the _customProperties and the _fieldsCustomProperties for this type.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("TagName", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("TagDescription", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Id", fieldHashtable);
		}

		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this AppTagEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			InitClassMembers();

			OnInitialized();
		}



		/// <summary>Returns the relations object which holds the relations of this entity</summary>
		public static RENLEZA.DataAccess.Entities.RelationClasses.AppTagRelations Relations
		{
			get	{ return new RENLEZA.DataAccess.Entities.RelationClasses.AppTagRelations(); }
		}

		/// <summary>The custom properties for this entity type.</summary>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties;}
		}

		/// <summary> Returns a prefetch path element which can be used for eager loading</summary>
		public static IPrefetchPathElement2 PrefetchPathDataPointTag
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection<DataPointTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointTagEntityFactory))), (IEntityRelation)GetRelationsForField("DataPointTag")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppTagEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointTagEntity, 0, null, null, null, null, "DataPointTag", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}

		/// <summary> Returns a prefetch path element which can be used for eager loading</summary>
		public static IPrefetchPathElement2 PrefetchPathEventTag
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection<EventTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EventTagEntityFactory))), (IEntityRelation)GetRelationsForField("EventTag")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppTagEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EventTagEntity, 0, null, null, null, null, "EventTag", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}

		/// <summary> Returns a prefetch path element which can be used for eager loading</summary>
		public static IPrefetchPathElement2 PrefetchPathGroupTag
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection<GroupTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupTagEntityFactory))), (IEntityRelation)GetRelationsForField("GroupTag")[0], (int)RENLEZA.DataAccess.Entities.EntityType.AppTagEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupTagEntity, 0, null, null, null, null, "GroupTag", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
			}
		}

		/// <summary>The custom properties for this entity type.</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			get { return AppTagEntity.CustomProperties;}
		}

		/// <summary>The custom properties for the fields of this entity type.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties;}
		}

		/// <summary>The custom properties for the fields of the type of this entity instance.</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get { return AppTagEntity.FieldsCustomProperties;}
		}

		/// <summary> The TagName property of the Entity AppTag<br/><br/></summary>
		/// <remarks>Mapped on  table field: "AppTag"."TagName"<br/>Table field type characteristics (type, precision, scale, length): NVarChar, 0, 0, 200<br/>Table field behavior characteristics (is nullable, is readonly): Not Nullable, Not ReadOnly<br/></remarks>
		public virtual System.String TagName
		{
			get { return (System.String)GetValue((int)AppTagFieldIndex.TagName, true); }
			set	{ SetValue((int)AppTagFieldIndex.TagName, value); }
		}

		/// <summary> The TagDescription property of the Entity AppTag<br/><br/></summary>
		/// <remarks>Mapped on  table field: "AppTag"."TagDescription"<br/>Table field type characteristics (type, precision, scale, length): NVarChar, 0, 0, 2147483647<br/>Table field behavior characteristics (is nullable, is readonly): Not Nullable, Not ReadOnly<br/></remarks>
		public virtual System.String TagDescription
		{
			get { return (System.String)GetValue((int)AppTagFieldIndex.TagDescription, true); }
			set	{ SetValue((int)AppTagFieldIndex.TagDescription, value); }
		}

		/// <summary> The Id property of the Entity AppTag<br/><br/></summary>
		/// <remarks>Mapped on  table field: "AppTag"."Id"<br/>Table field type characteristics (type, precision, scale, length): Int, 10, 0, 0<br/>Table field behavior characteristics (is nullable, is readonly, is PK, is identity): Not Nullable, Not ReadOnly, Is PK, Is Identity<br/></remarks>
		public virtual System.Int32 Id
		{
			get { return (System.Int32)GetValue((int)AppTagFieldIndex.Id, true); }
			set	{ SetValue((int)AppTagFieldIndex.Id, value); }
		}

		/// <summary> Gets the EntityCollection with the related entities of type 'DataPointTagEntity' which are related to this entity via a relation of type '1:n'.<br/><br/></summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(DataPointTagEntity))]
		public virtual EntityCollection<DataPointTagEntity> DataPointTag
		{
			get	{ return GetOrCreateEntityCollection<DataPointTagEntity, DataPointTagEntityFactory>("AppTag", true, false, ref _dataPointTag);	}
		}

		/// <summary> Gets the EntityCollection with the related entities of type 'EventTagEntity' which are related to this entity via a relation of type '1:n'.<br/><br/></summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(EventTagEntity))]
		public virtual EntityCollection<EventTagEntity> EventTag
		{
			get	{ return GetOrCreateEntityCollection<EventTagEntity, EventTagEntityFactory>("AppTag", true, false, ref _eventTag);	}
		}

		/// <summary> Gets the EntityCollection with the related entities of type 'GroupTagEntity' which are related to this entity via a relation of type '1:n'.<br/><br/></summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(GroupTagEntity))]
		public virtual EntityCollection<GroupTagEntity> GroupTag
		{
			get	{ return GetOrCreateEntityCollection<GroupTagEntity, GroupTagEntityFactory>("AppTag", true, false, ref _groupTag);	}
		}


		/// <summary>Gets the type of the hierarchy this entity is in.</summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			get { return InheritanceHierarchyType.None;}
		}

		/// <summary>Gets whether this entity is a subtype.</summary>
		protected override bool LLBLGenProIsSubType
		{
			get { return false;}
		}

		/// <summary>Gets the EntityType of this entity.</summary>
		[Browsable(false), XmlIgnore]
		protected override int LLBLGenProEntityTypeValue
		{
			get { return (int)RENLEZA.DataAccess.Entities.EntityType.AppTagEntity; }
		}

		/// <summary>Member names class for this entity. Can be used for convenient resolving of member names (as string) instead of using literals</summary>
		/// <remarks>Uses .NET 2.0 constructs.</remarks>
		public static class MemberNames
		{
			/// <summary>Member name DataPointTag</summary>
			public static readonly string DataPointTag = "DataPointTag";
			/// <summary>Member name EventTag</summary>
			public static readonly string EventTag = "EventTag";
			/// <summary>Member name GroupTag</summary>
			public static readonly string GroupTag = "GroupTag";
		}
	}
}
