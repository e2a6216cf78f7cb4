using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;


namespace RENLEZA.DataAccess.Entities.EntityClasses 
{
	/// <summary>Entity class which represents the entity 'GroupTag'.<br/><br/></summary>
	[Serializable]
	public class GroupTagEntity : CommonEntityBase
		, IEntityTag		, IWriteableEntity
		, SD.LLBLGen.Pro.ORMSupportClasses.IEntity2
	{
		private AppTagEntity _appTag;
		private GroupEntity _group;

		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>All names of fields mapped onto a relation. Usable for in-memory filtering</summary>
		public static partial class MemberNames
		{
			/// <summary>Member name AppTag</summary>
			public static readonly string AppTag = "AppTag";
			/// <summary>Member name Group</summary>
			public static readonly string Group = "Group";
		}

        #region Class Constructors

		static GroupTagEntity()
		{
			SetupCustomPropertyHashtables();
		}


		/// <summary>Initializes a new instance of the <see cref="GroupTagEntity"/> class.</summary>
		public GroupTagEntity()
			: base("GroupTagEntity")
		{
			InitClassEmpty(null, null);
		}


		/// <summary>Initializes a new instance of the <see cref="GroupTagEntity"/> class.</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public GroupTagEntity(IEntityFields2 fields)
			: base("GroupTagEntity")
		{
			InitClassEmpty(null, fields);
		}


		/// <summary>Initializes a new instance of the <see cref="GroupTagEntity"/> class.</summary>
		/// <param name="validator">The custom validator object for this GroupTagEntity</param>
		public GroupTagEntity(IValidator validator)
			: base("GroupTagEntity")
		{
			InitClassEmpty(validator, null);
		}


		/// <summary>Initializes a new instance of the <see cref="GroupTagEntity"/> class.</summary>
		/// <param name="groupId">PK value for GroupTag which data should be fetched into this GroupTag object</param>
		/// <param name="appTagId">PK value for GroupTag which data should be fetched into this GroupTag object</param>
		public GroupTagEntity(System.Int32 groupId, System.Int32 appTagId)
			: base("GroupTagEntity")
		{
			InitClassEmpty(null, null);
			this.GroupId = groupId;
			this.AppTagId = appTagId;
		}


		/// <summary>Initializes a new instance of the <see cref="GroupTagEntity"/> class.</summary>
		/// <param name="groupId">PK value for GroupTag which data should be fetched into this GroupTag object</param>
		/// <param name="appTagId">PK value for GroupTag which data should be fetched into this GroupTag object</param>
		/// <param name="validator">The custom validator object for this GroupTagEntity</param>
		public GroupTagEntity(System.Int32 groupId, System.Int32 appTagId, IValidator validator)
			: base("GroupTagEntity")
		{
			InitClassEmpty(validator, null);
			this.GroupId = groupId;
			this.AppTagId = appTagId;
		}

		/// <summary>Private constructor, for uses by constructors in this class *and* sub-classes.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]		// hide from intellisense
		protected GroupTagEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization == SerializationOptimization.Fast)
			{
				return;
			}
			_appTag = (AppTagEntity)info.GetValue("_appTag", typeof(AppTagEntity));
			if (_appTag!= null)
			{
				_appTag.AfterSave+=new EventHandler(OnEntityAfterSave);
			}
			_group = (GroupEntity)info.GetValue("_group", typeof(GroupEntity));
			if (_group!= null)
			{
				_group.AfterSave+=new EventHandler(OnEntityAfterSave);
			}

			base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
		}

		#endregion





		/// <summary>Performs the desync setup when a FK field value is set.</summary>
		/// <param name="fieldIndex">Index of the field.</param>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((GroupTagFieldIndex)fieldIndex)
			{
				case GroupTagFieldIndex.GroupId:
					DesetupSyncGroup(true, false);
					break;
				case GroupTagFieldIndex.AppTagId:
					DesetupSyncAppTag(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}


		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "AppTag":
					this.AppTag = (AppTagEntity)entity;
					break;
				case "Group":
					this.Group = (GroupEntity)entity;
					break;
				default:
					OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <summary>Gets the relations this type of entity has for the field which relates the entity with entities of the passed in type.</summary>
		/// <param name="fieldName">The relation of the field name to search the relation type for</param>
		/// <returns>A RelationCollection with zero or more relations</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relations this type of entity has for the field with the name specified.</summary>
		/// <param name="fieldName">Name of the field mapped onto the relation</param>
		/// <returns>A RelationCollection with zero or more relations</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "AppTag":
					toReturn.Add(Relations.AppTagEntityUsingAppTagId);
					break;
				case "Group":
					toReturn.Add(Relations.GroupEntityUsingGroupId);
					break;
			}

			return toReturn;
		}

		/// <summary>Returns true if the property is a relation one-way</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>true if the property is a relation one-way</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfOneWayRelations = 0;
			switch(propertyName)
			{
				default:		// property is not relevant.
					break;
			}
			return (numberOfOneWayRelations > 0) || base.CheckOneWayRelations(propertyName);
		}



		/// <summary>Sets the passed in entity as the related entity Group to this entity. Only 1:1 relations and N:1/1:N relations are processed, all other relations are ignored.</summary>
		/// <remarks>Used by prefetch path logic.</remarks>
		/// <param name="relatedEntity">Entity to set as the related entity of type 'Group'</param>
		/// <param name="fieldName">Name of the field mapped onto the relation the referenced relatedEntity represents</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppTag":
					SetupSyncAppTag(relatedEntity);
					break;
				case "Group":
					SetupSyncGroup(relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Unsets the related entity of the property with the name specified. If it's a 1:1 or N:1, it will set the FK fields to null as well. Will not set the related entity property to null if that property is a collection!</summary>
		/// <param name="relatedEntity">Entity to unset as the related entity of type 'Group'</param>
		/// <param name="fieldName">Name of the field mapped onto the relation the referenced relatedEntity represents</param>
		/// <param name="signalRelatedEntityManyToOne">if set to true it will notify the (contained in relatedEntity) related entity of type 'Group' that it should unset it's relation to this entity.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch (fieldName)
			{
				case "AppTag":
					DesetupSyncAppTag(false, true);
					break;
				case "Group":
					DesetupSyncGroup(false, true);
					break;
				default:
					break;
			}
		}


		/// <summary>Creates a list with all the entities which have to be saved before saving this entity.</summary>
		/// <returns>IList with entity objects which have to be saved before saving this entity</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}


		/// <summary>Creates a list with all the entities which have to be saved after this entity.</summary>
		/// <returns>IList with entity objects which have to be saved after saving this entity</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_appTag!=null)
			{
				toReturn.Add(_appTag);
			}
			if(_group!=null)
			{
				toReturn.Add(_group);
			}

			return toReturn;
		}


		/// <summary>Creates a list with all member entity collections which have to be saved after saving this entity. Used for recursive saving</summary>
		/// <returns>IList with IEntityCollection2 objects, which have to be saved after saving this entity</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			return toReturn;
		}


		/// <summary>Gets the custom properties (the ones set in the designer for the given type rather than a field in the given type), of the type of this entity. keys are name of the property, value is the value of the property. </summary>
		/// <remarks>Used by DataBinding.Overview to determine if custom properties were present in the data model</remarks>
		[System.Xml.Serialization.XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{ 
			get { return GroupTagEntity.CustomProperties;}
		}

		/// <summary>Gets the custom properties of a field (the ones set in the designer on a field), of the type of this entity. Keys are name of field, value is hashtable with custom properties keyed on their names with their values as value. </summary>
		/// <returns>Name of the field to get the hashtable for, or string.empty for the custom properties for the entity.</returns>
		/// <remarks>Used by DataBinding.Overview to determine if custom properties were present in the data model</remarks>
		[System.Xml.Serialization.XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{ 
			get { return GroupTagEntity.FieldsCustomProperties;}
		}


		/// <summary>Gets the serialization information for this entity</summary>
		/// <param name="info">The information.</param>
		/// <param name="context">The context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]		// hide from intellisense
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_appTag", (!this.MarkedForDeletion?_appTag:null));
				info.AddValue("_group", (!this.MarkedForDeletion?_group:null));
			}
			base.GetObjectData(info, context);
		}


		/// <inheritdoc/>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new GroupTagRelations().GetAllRelations();
		}




		/// <summary>Creates a new relation predicate bucket which filters on the related entity of type 'AppTag'.</summary>
		/// <returns>Ready to use IRelationPredicateBucket.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoAppTag()
		{
			IRelationPredicateBucket toReturn = new RelationPredicateBucket();

			toReturn.PredicateExpression.Add(new FieldCompareValuePredicate(AppTagFields.Id, null, ComparisonOperator.Equal, this.AppTagId));

			return toReturn;
		}


		/// <summary>Creates a new relation predicate bucket which filters on the related entity of type 'Group'.</summary>
		/// <returns>Ready to use IRelationPredicateBucket.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoGroup()
		{
			IRelationPredicateBucket toReturn = new RelationPredicateBucket();

			toReturn.PredicateExpression.Add(new FieldCompareValuePredicate(GroupFields.GroupId, null, ComparisonOperator.Equal, this.GroupId));

			return toReturn;
		}




		/// <summary>Creates a new IEntityFactory2 instance which is capable of creating new entity objects for the type of this entity.</summary>
		/// <returns>Entity factory to use by this entity</returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(GroupTagEntityFactory));
		}




		#region Custom Property Hashtable Setup

		/// <summary> Initializes the hashtables for the entity type and entity field custom properties. </summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("GroupId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("IsImplicit", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("AppTagId", fieldHashtable);
		}
		#endregion


		/// <summary>Adds the member entity collections to queue added by other (derived) classes.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary>Gets the member entity collections from the queue added by other (derived) classes</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary>Determines whether this entity has populated member entity collections</summary>
		/// <returns>true if this entity has populated member entity collections; otherwise, false.</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool result = false;
			return result || base.HasPopulatedMemberEntityCollections();
		}


		/// <summary>Creates and adds the member entity collections to a queue for recursive fetches.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue, which indicates which collections are required.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
		}


		/// <summary>Gets a dictionary with related entities for recursive entity persistence actions.</summary>
		/// <returns>Related entities with property name as key and related entity as value</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("AppTag", _appTag);
			toReturn.Add("Group", _group);
			return toReturn;
		}

		#region Custom Methods
		/// <summary> Initializes class with empty data, as if it is a new Entity.</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();
			OnInitClassMembersComplete();
		}


		/// <summary> Initializes this Entity instance with empty values.</summary>
		/// <param name="validator">The validator object for this GroupTagEntity</param>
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



		/// <summary>Removes the sync logic for member _appTag</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAppTag(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity( _appTag, new PropertyChangedEventHandler( OnAppTagPropertyChanged ), "AppTag", StaticGroupTagRelations.AppTagEntityUsingAppTagIdStatic, true, signalRelatedEntity, "GroupTag", resetFKFields, new int[] { (int)GroupTagFieldIndex.AppTagId } );		
			_appTag = null;
		}


		/// <summary>setups the sync logic for member _appTag </summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncAppTag(IEntityCore relatedEntity)
		{
			if(_appTag == relatedEntity)
			{
				return;
			}
			DesetupSyncAppTag(true, true);
			_appTag = (AppTagEntity)relatedEntity;
			base.PerformSetupSyncRelatedEntity( _appTag, new PropertyChangedEventHandler( OnAppTagPropertyChanged ), "AppTag", StaticGroupTagRelations.AppTagEntityUsingAppTagIdStatic, true, new string[] {  } );
		}








		/// <summary>Handles property change notifications which are used to detect changes made to a property of an entity which is related to this entity through a relation. This handler is assigned to related entities when they're fetched through this entity. </summary>
		/// <param name="sender">The object which raised the event</param>
		/// <param name="e">The PropertyChangedEventArgs instance containing event data</param>
		private void OnAppTagPropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}
		/// <summary>Removes the sync logic for member _group</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncGroup(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity( _group, new PropertyChangedEventHandler( OnGroupPropertyChanged ), "Group", StaticGroupTagRelations.GroupEntityUsingGroupIdStatic, true, signalRelatedEntity, "Tags", resetFKFields, new int[] { (int)GroupTagFieldIndex.GroupId } );		
			_group = null;
		}


		/// <summary>setups the sync logic for member _group </summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncGroup(IEntityCore relatedEntity)
		{
			if(_group == relatedEntity)
			{
				return;
			}
			DesetupSyncGroup(true, true);
			_group = (GroupEntity)relatedEntity;
			base.PerformSetupSyncRelatedEntity( _group, new PropertyChangedEventHandler( OnGroupPropertyChanged ), "Group", StaticGroupTagRelations.GroupEntityUsingGroupIdStatic, true, new string[] {  } );
		}








		/// <summary>Handles property change notifications which are used to detect changes made to a property of an entity which is related to this entity through a relation. This handler is assigned to related entities when they're fetched through this entity. </summary>
		/// <param name="sender">The object which raised the event</param>
		/// <param name="e">The PropertyChangedEventArgs instance containing event data</param>
		private void OnGroupPropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}


		#region Class Property Declarations

		
		/// <summary> Gets the FactoryClasses.GroupTagRelations object to use for retrieving related entities.</summary>
		/// <returns></returns>
		public static GroupTagRelations Relations
		{
			get	{ return new GroupTagRelations(); }
		}


		/// <summary>Gets the custom properties for this entity type</summary>
		/// <remarks>Only useful if no fields are available and only for custom programming purposes</remarks>
        public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties;}
		}

		/// <summary> Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'AppTag' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathAppTag
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppTagEntityFactory))), (IEntityRelation)GetRelationsForField("AppTag")[0], (int)RENLEZA.DataAccess.Entities.EntityType.GroupTagEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppTagEntity, 0, null, null, null, null, "AppTag", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			}
		}

		/// <summary> Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'Group' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathGroup
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory))), (IEntityRelation)GetRelationsForField("Group")[0], (int)RENLEZA.DataAccess.Entities.EntityType.GroupTagEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, 0, null, null, null, null, "Group", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			}
		}


		/// <summary>Gets the custom properties for the fields of this entity type</summary>
		/// <remarks>Only useful if no fields are available and only for custom programming purposes</remarks>
        public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties;}
		}


		/// <summary> The GroupId property of the Entity GroupTag<br/><br/></summary>
		/// <remarks>Mapped on  table field: "GroupTag"."GroupId"<br/>Table field type characteristics (type, precision, scale, length): INT, 10, 0, 0</remarks>
		public virtual System.Int32 GroupId
		{
			get
			{
				return (System.Int32)GetValue((int)GroupTagFieldIndex.GroupId, true);
			}
			set	
			{ 
				SetValue((int)GroupTagFieldIndex.GroupId, value);
			}
		}

		
		/// <summary> The IsImplicit property of the Entity GroupTag<br/><br/></summary>
		/// <remarks>Mapped on  table field: "GroupTag"."IsImplicit"<br/>Table field type characteristics (type, precision, scale, length): BIT, 1, 0, 0</remarks>
		public virtual System.Boolean IsImplicit
		{
			get
			{
				return (System.Boolean)GetValue((int)GroupTagFieldIndex.IsImplicit, true);
			}
			set	
			{ 
				SetValue((int)GroupTagFieldIndex.IsImplicit, value);
			}
		}


		/// <summary> The AppTagId property of the Entity GroupTag<br/><br/></summary>
		/// <remarks>Mapped on  table field: "GroupTag"."AppTagId"<br/>Table field type characteristics (type, precision, scale, length): INT, 10, 0, 0<br/>Table foreign key information: Is Foreign key. Principal table: Table 'AppTag' (see RelatedEntity property). PK field(s): Id.</remarks>
		public virtual System.Int32 AppTagId
		{
			get
			{
				return (System.Int32)GetValue((int)GroupTagFieldIndex.AppTagId, true);
			}
			set	
			{ 
				SetValue((int)GroupTagFieldIndex.AppTagId, value);
			}
		}

		/// <summary> Gets / sets the related entity of type 'AppTagEntity' which has to be set using a fetch action earlier.</summary>
		[Browsable(true)]
		public virtual AppTagEntity AppTag
		{
			get { return _appTag; }
			set
			{
				if(this.IsDeserializing)
				{
					SetupSyncAppTag(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "GroupTag", "AppTag", _appTag, true); 
				}
			}
		}

		/// <summary> Gets / sets the related entity of type 'GroupEntity' which has to be set using a fetch action earlier.</summary>
		[Browsable(true)]
		public virtual GroupEntity Group
		{
			get { return _group; }
			set
			{
				if(this.IsDeserializing)
				{
					SetupSyncGroup(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "Tags", "Group", _group, true); 
				}
			}
		}
		
		#endregion




		
		#region Custom Entity code

		/// <summary>Gets a value indicating whether the entity this instance is referring to is actually a
        /// subtype in an entity inheritance structure. Is always false for this entity.</summary>
        protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
        { 
            get { return InheritanceHierarchyType.None;}
        }

		/// <summary>Gets a value indicating whether the entity this instance is referring to is actually an
        /// entity in an entity inheritance structure and is considered to be a subType</summary>
        protected override bool LLBLGenProIsSubType
        { 
            get { return false;}
        }

        /// <summary>Gets a value indicating what type of entity this instance is actually representing in a
        /// entity hierarchy</summary>
		[System.Xml.Serialization.XmlIgnore]
		[Browsable(false)]
		protected override int LLBLGenProEntityTypeValue
        { 
            get { return (int)RENLEZA.DataAccess.Entities.EntityType.GroupTagEntity;}
        }
	
		#endregion

        public ITaggableEntity TaggedEntity => this.Group;
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			this.TaggedEntity?.BubbleTagStatusChange(this);
		}
    }
}
