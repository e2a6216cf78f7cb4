using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'Group'.<br/><br/>
	/// 
	/// </summary>
	[Serializable]
	public class GroupEntity : CommonEntityBase, IGroupedEntity, ILocalizableEntity, ITaggableEntity, IQualifiedEntity
	{
		/// <summary></summary>
		public static class MemberNames
		{
			/// <summary>Member name AppSource</summary>
			public static readonly string AppSource = "AppSource";
			/// <summary>Member name ParentGroup</summary>
			public static readonly string ParentGroup = "ParentGroup";
			/// <summary>Member name DataPoints</summary>
			public static readonly string DataPoints = "DataPoints";
			/// <summary>Member name ChildGroups</summary>
			public static readonly string ChildGroups = "ChildGroups";
			/// <summary>Member name Localizations</summary>
			public static readonly string Localizations = "Localizations";
			/// <summary>Member name Tags</summary>
			public static readonly string Tags = "Tags";
		}

		#region Explicit ILocalizableEntity Members

		/// <summary>
		/// Explicit implementation of ILocalizable.Localizations which provides generically typed access
		/// to the set of localizations from the parent.
		/// </summary>
		IEnumerable<IEntityLocalization> ILocalizableEntity.Localizations
		{
			get
			{
				return Localizations;
			}
		}

		/// <summary>
		/// Gets the <see cref="GroupLocalizationEntity"/> (with a given culture name) associated with this localizable entity.
		/// </summary>
		public GroupLocalizationEntity TryGetLocalizedContent(CultureInfo culture)
		{
			if (culture == null) throw new ArgumentNullException("culture");
			return TryGetLocalizedContent(culture.Name);
		}

		/// <summary>
		/// Gets the <see cref="GroupLocalizationEntity"/> (with a given culture name) associated with this localizable entity.
		/// </summary>
		public GroupLocalizationEntity TryGetLocalizedContent(string cultureName)
		{
			foreach (var loc in Localizations)
			{
				if (loc.Locale == cultureName) return loc;	
			}
			return null;
		}

		/// <summary>
		/// Gets the <see cref="GroupLocalizationEntity"/> (with a given culture name) associated with this localizable entity.
		/// </summary>
		public IEntityLocalization this[string cultureName]
		{
			get { return TryGetLocalizedContent(cultureName); }
		}

		/// <summary>
		/// Gets the <see cref="GroupLocalizationEntity"/> (with a given culture info) associated with this localizable entity.
		/// </summary>
		public IEntityLocalization this[CultureInfo culture]
		{
			get { return TryGetLocalizedContent(culture); }
		}

		#endregion

		#region Explicit ITaggableEntity Members

		/// <summary>
		/// Explicit implementation of ITaggableEntity.Tags which provides access
		/// to the set of tags from the parent.
		/// </summary>
		System.Collections.IEnumerable ITaggableEntity.Tags
		{
			get
			{
				return Tags;
			}
		}

		/// <summary>
		/// Gets the <see cref="GroupTagEntity"/> which refers to the named tag. Returns null if
		/// no tag with the provided tagname is associated with the parent. This tag can be implicit
		/// or explicit.
		/// </summary>
		public IEntityTag TryGetTag(AppTagEntity tagName)
		{
			return Tags.FirstOrDefault(t => t.AppTag == tagName);
		}

		/// <summary>
		/// Gets the <see cref="GroupTagEntity"/> which refers to the named tag. Returns null if
		/// no tag with the provided tagname is associated with the parent. This tag can be implicit
		/// or explicit.
		/// </summary>
		public IEntityTag TryGetTag(string tagName)
		{
			return Tags.FirstOrDefault(t => t.AppTag.TagName == tagName);
		}

		/// <summary>
		/// Determines wether or a not an explicit tag with the provided name exists on the local entity.
		/// IGNORES implicit tag status.
		/// </summary>
		public bool HasExplicitTag(AppTagEntity tagName)
		{
			var tag = TryGetTag(tagName);
			return tag != null && tag.IsDeleted == false && tag.IsImplicit == false;
		}

		/// <summary>
		/// Determines wether or a not an implicit tag with the provided name exists on the local entity.
		/// If there is no tag at all, returns false.
		/// </summary>
		public bool HasImplicitTag(AppTagEntity tagName)
		{
			var tag = TryGetTag(tagName);
			return tag != null && tag.IsDeleted == false && tag.IsImplicit == true;
		}

		/// <summary>
		/// Determines wether or a not a tag (implicit or explicit) with the provided name 
		/// exists on the local entity.
		/// </summary>
		public bool HasTag(AppTagEntity tagName)
		{
			var tag = TryGetTag(tagName);
			return tag != null && tag.IsDeleted == false;
		}

		/// <summary>
		/// Tells the parent taggable entity that a tag's state has changed. This enables us to 
		/// indirectly recursively check children for if the parent was (implicitly) tagged.
		/// </summary>
		/// <param name="tag"></param>
		public void BubbleTagStatusChange(IEntityTag tag)
		{
			OnPropertyChanged("Tags");
		}

		/// <summary>
		/// Looks at each child group and data point to determine if it has the
		/// provided tag either implicitly or explicitly. Returns false if no child has the given tag.
		/// </summary>
		public bool HasChildWithTag(AppTagEntity tagName)
		{
			foreach (GroupEntity child in ChildGroups)
			{
				if (child.HasTag(tagName)) return true;
			}

			foreach (DataPointEntity dp in DataPoints)
			{
				if (dp.HasTag(tagName)) return true;
			}

			return false;
		}

		#endregion

		public GroupEntity GetRootGroup()
		{
			if(ParentGroup == null) return this;

			return ParentGroup.GetRootGroup();
		}

		/// <summary>
		/// Returns true if a particular parent group is the parent of this item.
		/// </summary>
		public bool IsChildOf( GroupEntity parent )
		{
			if(parent == null) throw new ArgumentNullException("parent");
			return IsChildOf( this, parent );
		}

		/// <summary> Recursively calls Group.IsChildOf. </summary>
		public static bool IsChildOf(GroupEntity child, GroupEntity parent)
		{
			if(child.ParentGroup == null) return false;
			if(child.ParentGroup == parent) return true;

			return IsChildOf(child.ParentGroup, parent);
		}


		#region Class Member Declarations
		private EntityCollection<DataPointEntity> _dataPoints;
		private EntityCollection<GroupEntity> _childGroups;
		private EntityCollection<GroupLocalizationEntity> _localizations;
		private EntityCollection<GroupTagEntity> _tags;
		private AppSourceEntity _appSource;
		private GroupEntity _parentGroup;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		
		#endregion
		/// <summary> Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class or derived classes is constructed. </summary>
		static GroupEntity()
		{
			SetupCustomPropertyHashtables();
		}

		
		/// <summary> CTor</summary>
		public GroupEntity():base("GroupEntity")
		{
			InitClassEmpty(null, null);
		}


		/// <summary> CTor</summary>
		public GroupEntity(IEntityFields2 fields):base("GroupEntity")
		{
			InitClassEmpty(null, fields);
		}


		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this GroupEntity</param>
		public GroupEntity(IValidator validator):base("GroupEntity")
		{
			InitClassEmpty(validator, null);
		}
				

		/// <summary> CTor</summary>
		/// <param name="groupId">PK value for Group which data should be fetched into this Group object</param>
		public GroupEntity(System.Int32 groupId):base("GroupEntity")
		{
			InitClassEmpty(null, null);
			this.GroupId = groupId;
		}

		/// <summary> CTor</summary>
		/// <param name="groupId">PK value for Group which data should be fetched into this Group object</param>
		/// <param name="validator">The custom validator object for this GroupEntity</param>
		public GroupEntity(System.Int32 groupId, IValidator validator):base("GroupEntity")
		{
			InitClassEmpty(validator, null);
			this.GroupId = groupId;
		}

		/// <summary> Protected CTor, for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected GroupEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				this._dataPoints = (EntityCollection<DataPointEntity>)info.GetValue("_dataPoints", typeof(EntityCollection<DataPointEntity>));
				this._childGroups = (EntityCollection<GroupEntity>)info.GetValue("_childGroups", typeof(EntityCollection<GroupEntity>));
				this._localizations = (EntityCollection<GroupLocalizationEntity>)info.GetValue("_localizations", typeof(EntityCollection<GroupLocalizationEntity>));
				this._tags = (EntityCollection<GroupTagEntity>)info.GetValue("_tags", typeof(EntityCollection<GroupTagEntity>));
				this._appSource = (AppSourceEntity)info.GetValue("_appSource", typeof(AppSourceEntity));
				if(this._appSource!=null)
				{
					this._appSource.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this._parentGroup = (GroupEntity)info.GetValue("_parentGroup", typeof(GroupEntity));
				if(this._parentGroup!=null)
				{
					this._parentGroup.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}








		
		
		/// <summary> Performs the desync setup when an FK field changes.</summary>
		/// <param name="fieldIndex">The fieldIndex.</param>
		protected override void PerformDesyncSetupFKFieldChange(Int32 fieldIndex)
		{
			switch((GroupFieldIndex)fieldIndex)
			{
				case GroupFieldIndex.ParentGroupId:
					DesetupSyncParentGroup(true, false);
					break;
				case GroupFieldIndex.SourceId:
					DesetupSyncAppSource(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary> Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "AppSource":
					this.AppSource = (AppSourceEntity)entity;
					break;
				case "ParentGroup":
					this.ParentGroup = (GroupEntity)entity;
					break;
				case "DataPoints":
					this.DataPoints.Add((DataPointEntity)entity);
					break;
				case "ChildGroups":
					this.ChildGroups.Add((GroupEntity)entity);
					break;
				case "Localizations":
					this.Localizations.Add((GroupLocalizationEntity)entity);
					break;
				case "Tags":
					this.Tags.Add((GroupTagEntity)entity);
					break;
				default:
					OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <summary> Gets the relations collection which belong to the property with the name specified, which should be of the type EntityCollection. If there are no relations for this property, an empty collection is returned.</summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>the relations collection belonging to the property which represents a collection.</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return GetRelationsForField(fieldName);
		}

		/// <summary> Gets the relations collection which belong to the property with the name specified. If there are no relations for this property, an empty collection is returned.</summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>the relations collection belonging to the property.</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			var toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "AppSource":
					toReturn.Add(Relations.AppSourceEntityUsingSourceId);
					break;
				case "ParentGroup":
					toReturn.Add(Relations.GroupEntityUsingGroupIdParentGroupId);
					break;
				case "DataPoints":
					toReturn.Add(Relations.DataPointEntityUsingParentGroupId);
					break;
				case "ChildGroups":
					toReturn.Add(Relations.GroupEntityUsingParentGroupId);
					break;
				case "Localizations":
					toReturn.Add(Relations.GroupLocalizationEntityUsingLocalizedParentId);
					break;
				case "Tags":
					toReturn.Add(Relations.GroupTagEntityUsingGroupId);
					break;
				default:
					break;
			}
			return toReturn;
		}

		/// <summary> Performs a check if the one-way relation represented by the parameter propertyName is a one way relation which is represented as a 1:1 relation. This can only yield true for SelfServicing scenario's.</summary>
		/// <param name="propertyName">Name of the property which is contained in a one-way relation. If the passed in value isn't a fieldname of a field which is part of a one-way relation, it will return always false.</param>
		/// <returns>true if the one-way relation to which the passed in argument refers is a OneToOne relation</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfOneToOneRelations = 0;
			switch(propertyName)
			{
				default:
					return (numberOfOneToOneRelations>0) || base.CheckOneWayRelations(propertyName);
			}
		}

		/// <summary>
		/// Sets the related entity with the name specified to the entity passed in. For collections, the entity is added to the collection.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <remarks>Used by EntityCollection.RemoveAndCascadeDelete()</remarks>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppSource":
					SetupSyncAppSource(relatedEntity);
					break;
				case "ParentGroup":
					SetupSyncParentGroup(relatedEntity);
					break;
				case "DataPoints":
					this.DataPoints.Add((DataPointEntity)relatedEntity);
					break;
				case "ChildGroups":
					this.ChildGroups.Add((GroupEntity)relatedEntity);
					break;
				case "Localizations":
					this.Localizations.Add((GroupLocalizationEntity)relatedEntity);
					break;
				case "Tags":
					this.Tags.Add((GroupTagEntity)relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Unsets the related entity property to NULL, where the property has the name specified. For 1:n collections, the entity is removed from the collection. 
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AppSource":
					DesetupSyncAppSource(false, true);
					break;
				case "ParentGroup":
					DesetupSyncParentGroup(false, true);
					break;
				case "DataPoints":
					PerformRelatedEntityRemoval(this.DataPoints, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "ChildGroups":
					PerformRelatedEntityRemoval(this.ChildGroups, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Localizations":
					PerformRelatedEntityRemoval(this.Localizations, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Tags":
					PerformRelatedEntityRemoval(this.Tags, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}


		/// <summary> Gets a list of all entities, referenced by relations from the current entity. Entities which are returned differ from GetDependentRelatedEntities that it only returns entities
		/// which are depending on the current entity, not vice-versa.</summary>
		/// <returns> List with referenced IEntity2 instances.</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}
	
		/// <summary> Gets a list of all entities, referenced by relations from the current entity. Entities which are returned differ from GetDependingRelatedEntities that it only returns entities
		/// which the current entity is depending on, not vice-versa.</summary>
		/// <returns> List with referenced IEntity2 instances.</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_appSource!=null)
			{
				toReturn.Add(_appSource);
			}
			if(_parentGroup!=null)
			{
				toReturn.Add(_parentGroup);
			}

			return toReturn;
		}
	
		/// <summary> Gets a list with all the EntityCollection objects in this entity instance which act as a container for the entity.</summary>
		/// <returns>List with EntityCollection references</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			toReturn.Add(DataPoints);
			toReturn.Add(ChildGroups);
			toReturn.Add(Localizations);
			toReturn.Add(Tags);

			return toReturn;
		}


		/// <summary>
		/// Serializes the related entities and collections of this instance to the passed in SerializationInfo instance,
		/// then lets the base class serialize the rest.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_dataPoints", ((this._dataPoints!=null) && (this._dataPoints.Count>0) && !this.MarkedForDeletion)?this._dataPoints:null);
				info.AddValue("_childGroups", ((this._childGroups!=null) && (this._childGroups.Count>0) && !this.MarkedForDeletion)?this._childGroups:null);
				info.AddValue("_localizations", ((this._localizations!=null) && (this._localizations.Count>0) && !this.MarkedForDeletion)?this._localizations:null);
				info.AddValue("_tags", ((this._tags!=null) && (this._tags.Count>0) && !this.MarkedForDeletion)?this._tags:null);
				info.AddValue("_appSource", (!this.MarkedForDeletion?_appSource:null));
				info.AddValue("_parentGroup", (!this.MarkedForDeletion?_parentGroup:null));
			
			}

			base.GetObjectData(info, context);
		}
		
		/// <summary> Constructs a filter on alle key fields defined in the contraint named UC_QualifiedName_SourceId on the table with name: Group. </summary>
		/// <returns>A ready to use IPredicateExpression</returns>
		/// <remarks>Only useful for entity fetches and inheritance hierarchies. </remarks>
		public IPredicateExpression ConstructFilterForUCQualifiedNameSourceId()
		{
			IPredicateExpression toReturn = new PredicateExpression();
			toReturn.Add(new FieldCompareValuePredicate(this.Fields[2], null,  ComparisonOperator.Equal));
			toReturn.Add(new FieldCompareValuePredicate(this.Fields[3], null,  ComparisonOperator.Equal));
			return toReturn;
		}		

		/// <summary>Gets all relations of the GroupEntity.</summary>
		/// <returns>List with all relations of this entity</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new GroupRelations().GetAllRelations();
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'DataPoint' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoDataPoints()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointFields.ParentGroupId, null, ComparisonOperator.Equal, this.GroupId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'Group' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoChildGroups()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(GroupFields.ParentGroupId, null, ComparisonOperator.Equal, this.GroupId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'GroupLocalization' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoLocalizations()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(GroupLocalizationFields.LocalizedParentId, null, ComparisonOperator.Equal, this.GroupId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'GroupTag' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoTags()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(GroupTagFields.GroupId, null, ComparisonOperator.Equal, this.GroupId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entity of type 'AppSource' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoAppSource()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppSourceFields.SourceName, null, ComparisonOperator.Equal, this.SourceId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entity of type 'Group' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoParentGroup()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(GroupFields.GroupId, null, ComparisonOperator.Equal, this.ParentGroupId));
			return bucket;
		}

		/// <summary>Creates a new instance of the factory related to this entity</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory));
		}

		/// <summary>Adds the member collections to the collections queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue) 
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			collectionsQueue.Enqueue(this._dataPoints);
			collectionsQueue.Enqueue(this._childGroups);
			collectionsQueue.Enqueue(this._localizations);
			collectionsQueue.Enqueue(this._tags);
		}

		/// <summary>Gets the member collections queue from the queue (base first)</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			this._dataPoints = (EntityCollection<DataPointEntity>) collectionsQueue.Dequeue();
			this._childGroups = (EntityCollection<GroupEntity>) collectionsQueue.Dequeue();
			this._localizations = (EntityCollection<GroupLocalizationEntity>) collectionsQueue.Dequeue();
			this._tags = (EntityCollection<GroupTagEntity>) collectionsQueue.Dequeue();
		}

		/// <summary>Determines whether the entity has populated member collections</summary>
		/// <returns>true if the entity has populated member collections.</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			toReturn |= (this._dataPoints != null);
			toReturn |= (this._childGroups != null);
			toReturn |= (this._localizations != null);
			toReturn |= (this._tags != null);
			return toReturn ? true : base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue) 
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<GroupEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<GroupLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupLocalizationEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<GroupTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupTagEntityFactory))) : null);
		}

		/// <summary>Gets all related data objects, stored by name. The name is the field name mapped onto the relation for that particular data element.</summary>
		/// <returns>Dictionary with per name the related referenced data element, which can be an entity collection or an entity or null</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("AppSource", _appSource);
			toReturn.Add("ParentGroup", _parentGroup);
			toReturn.Add("DataPoints", _dataPoints);
			toReturn.Add("ChildGroups", _childGroups);
			toReturn.Add("Localizations", _localizations);
			toReturn.Add("Tags", _tags);
			return toReturn;
		}
			
		/// <summary> Initializes the class members.</summary>
		private void InitClassMembers()
		{

			PerformDependencyInjection();
			
			OnInitClassMembersComplete();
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
			_fieldsCustomProperties.Add("ParentGroupId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("QualifiedName", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("SourceId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("UserDefinedColumns", fieldHashtable);
		}
		#endregion
		
		/// <summary> Removes the sync logic for member _appSource</summary>
		private void DesetupSyncAppSource(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity(_appSource, new PropertyChangedEventHandler( OnAppSourcePropertyChanged ), "AppSource", RENLEZA.DataAccess.Entities.RelationClasses.StaticGroupRelations.AppSourceEntityUsingSourceIdStatic, true, signalRelatedEntity, "SourceGroups", resetFKFields, new int[] { (int)GroupFieldIndex.SourceId } );
			_appSource = null;
		}

		/// <summary> setups the sync logic for member _appSource </summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncAppSource(IEntityCore relatedEntity)
		{
			if(_appSource!=relatedEntity)
			{
				DesetupSyncAppSource(true, true);
				_appSource = (AppSourceEntity)relatedEntity;
				base.PerformSetupSyncRelatedEntity( _appSource, new PropertyChangedEventHandler( OnAppSourcePropertyChanged ), "AppSource", RENLEZA.DataAccess.Entities.RelationClasses.StaticGroupRelations.AppSourceEntityUsingSourceIdStatic, true, new string[] {  } );
			}
		}
		/// <summary>Handles property change notifications on relation properties</summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void OnAppSourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary> Removes the sync logic for member _parentGroup</summary>
		private void DesetupSyncParentGroup(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity(_parentGroup, new PropertyChangedEventHandler( OnParentGroupPropertyChanged ), "ParentGroup", RENLEZA.DataAccess.Entities.RelationClasses.StaticGroupRelations.GroupEntityUsingGroupIdParentGroupIdStatic, true, signalRelatedEntity, "ChildGroups", resetFKFields, new int[] { (int)GroupFieldIndex.ParentGroupId } );
			_parentGroup = null;
		}

		/// <summary> setups the sync logic for member _parentGroup </summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncParentGroup(IEntityCore relatedEntity)
		{
			if(_parentGroup!=relatedEntity)
			{
				DesetupSyncParentGroup(true, true);
				_parentGroup = (GroupEntity)relatedEntity;
				base.PerformSetupSyncRelatedEntity( _parentGroup, new PropertyChangedEventHandler( OnParentGroupPropertyChanged ), "ParentGroup", RENLEZA.DataAccess.Entities.RelationClasses.StaticGroupRelations.GroupEntityUsingGroupIdParentGroupIdStatic, true, new string[] {  } );
			}
		}
		/// <summary>Handles property change notifications on relation properties</summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void OnParentGroupPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary> Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this GroupEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			InitClassMembers();
			


			
			OnInitialized();
		}


		
		/// <summary> Returns the relations factory for the relations this entity has. The Relations factory is used to create IRelation objects which are used to construct queries on the persistence storage </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static GroupRelations Relations
		{
			get	{ return new GroupRelations(); }
		}







		
		/// <summary> Returns a prefetch path element object, which you can add sub xxx prefetch path elements to, in case you want to prefetch more related entities into
		/// the resultset which are two levels or deeper away from this entity.</summary>
		/// <returns>IPrefetchPathElement2 instance, ready to be used in a PrefetchPath. IPrefetchPathElement2 instances can be reused; they're lightweight.</returns>
		public static IPrefetchPathElement2 PrefetchPathDataPoints { get { return new PrefetchPathElement2(new EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))), (IEntityRelation)GetRelationsForField("DataPoints")[0], (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, 0, null, null, null, null, "DataPoints", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany); } }
		
		/// <summary> Returns a prefetch path element object, which you can add sub xxx prefetch path elements to, in case you want to prefetch more related entities into
		/// the resultset which are two levels or deeper away from this entity.</summary>
		/// <returns>IPrefetchPathElement2 instance, ready to be used in a PrefetchPath. IPrefetchPathElement2 instances can be reused; they're lightweight.</returns>
		public static IPrefetchPathElement2 PrefetchPathChildGroups { get { return new PrefetchPathElement2(new EntityCollection<GroupEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory))), (IEntityRelation)GetRelationsForField("ChildGroups")[0], (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, 0, null, null, null, null, "ChildGroups", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany); } }
		
		/// <summary> Returns a prefetch path element object, which you can add sub xxx prefetch path elements to, in case you want to prefetch more related entities into
		/// the resultset which are two levels or deeper away from this entity.</summary>
		/// <returns>IPrefetchPathElement2 instance, ready to be used in a PrefetchPath. IPrefetchPathElement2 instances can be reused; they're lightweight.</returns>
		public static IPrefetchPathElement2 PrefetchPathLocalizations { get { return new PrefetchPathElement2(new EntityCollection<GroupLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupLocalizationEntityFactory))), (IEntityRelation)GetRelationsForField("Localizations")[0], (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupLocalizationEntity, 0, null, null, null, null, "Localizations", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany); } }
		
		/// <summary> Returns a prefetch path element object, which you can add sub xxx prefetch path elements to, in case you want to prefetch more related entities into
		/// the resultset which are two levels or deeper away from this entity.</summary>
		/// <returns>IPrefetchPathElement2 instance, ready to be used in a PrefetchPath. IPrefetchPathElement2 instances can be reused; they're lightweight.</returns>
		public static IPrefetchPathElement2 PrefetchPathTags { get { return new PrefetchPathElement2(new EntityCollection<GroupTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(GroupTagEntityFactory))), (IEntityRelation)GetRelationsForField("Tags")[0], (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupTagEntity, 0, null, null, null, null, "Tags", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany); } }
		
		/// <summary> Returns a prefetch path element object, which you can add sub xxx prefetch path elements to, in case you want to prefetch more related entities into
		/// the resultset which are two levels or deeper away from this entity.</summary>
		/// <returns>IPrefetchPathElement2 instance, ready to be used in a PrefetchPath. IPrefetchPathElement2 instances can be reused; they're lightweight.</returns>
		public static IPrefetchPathElement2 PrefetchPathAppSource { get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppSourceEntityFactory))), (IEntityRelation)GetRelationsForField("AppSource")[0], (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppSourceEntity, 0, null, null, null, null, "AppSource", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne); } }
		
		/// <summary> Returns a prefetch path element object, which you can add sub xxx prefetch path elements to, in case you want to prefetch more related entities into
		/// the resultset which are two levels or deeper away from this entity.</summary>
		/// <returns>IPrefetchPathElement2 instance, ready to be used in a PrefetchPath. IPrefetchPathElement2 instances can be reused; they're lightweight.</returns>
		public static IPrefetchPathElement2 PrefetchPathParentGroup { get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory))), (IEntityRelation)GetRelationsForField("ParentGroup")[0], (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, 0, null, null, null, null, "ParentGroup", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne); } }
		
		/// <summary>Gets the custom properties hashtable per field which isn't in the field hashtable. Is only initialized when properties are added to the entity.</summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			get { return CustomProperties; }
		}

		/// <summary>Gets the custom properties hashtable with as key the field name and as value the field level hashtable which has as key a custom property name and as value the value of the custom property. Only initialized when properties are added.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties { get { return _fieldsCustomProperties; } }

		/// <summary>Gets the custom properties hashtable with as key the field name and as value the field level hashtable which has as key a custom property name and as value the value of the custom property. Only initialized when properties are added.</summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get {return FieldsCustomProperties;}
		}

		/// <summary>Gets the custom properties hashtable which isn't in the field hashtable. Is only initialized when properties are added to the entity type / entity field.</summary>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties; }
		}

		
		/// <summary> The GroupId property of the Entity Group<br/><br/></summary>
		public virtual System.Int32 GroupId
		{
			get { return (System.Int32)GetValue((int)GroupFieldIndex.GroupId, true); }
			set	{ SetValue((int)GroupFieldIndex.GroupId, value); }
		}

		/// <summary> The ParentGroupId property of the Entity Group<br/><br/></summary>
		public virtual Nullable<System.Int32> ParentGroupId
		{
			get { return (Nullable<System.Int32>)GetValue((int)GroupFieldIndex.ParentGroupId, false); }
			set	{ SetValue((int)GroupFieldIndex.ParentGroupId, value); }
		}

		/// <summary> The QualifiedName property of the Entity Group<br/><br/></summary>
		public virtual System.String QualifiedName
		{
			get { return (System.String)GetValue((int)GroupFieldIndex.QualifiedName, true); }
			set	{ SetValue((int)GroupFieldIndex.QualifiedName, value); }
		}

		/// <summary> The SourceId property of the Entity Group<br/><br/></summary>
		public virtual System.String SourceId
		{
			get { return (System.String)GetValue((int)GroupFieldIndex.SourceId, true); }
			set	{ SetValue((int)GroupFieldIndex.SourceId, value); }
		}

		/// <summary> The UserDefinedColumns property of the Entity Group<br/><br/></summary>
		public virtual System.String UserDefinedColumns
		{
			get { return (System.String)GetValue((int)GroupFieldIndex.UserDefinedColumns, true); }
			set	{ SetValue((int)GroupFieldIndex.UserDefinedColumns, value); }
		}

		/// <summary> Gets the EntityCollection with the related entities of type DataPointEntity which are related to this entity via a relation of type 1:n. If the EntityCollection has not yet been fetched, this property retrieves the related entities from the persistent medium. Otherwise it returns the loaded EntityCollection</summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(DataPointEntity))]
		public virtual EntityCollection<DataPointEntity> DataPoints
		{
			get { return GetOrCreateEntityCollection<DataPointEntity, DataPointEntityFactory>("ParentGroup", true, false, ref _dataPoints); }
		}

		/// <summary> Gets the EntityCollection with the related entities of type GroupEntity which are related to this entity via a relation of type 1:n. If the EntityCollection has not yet been fetched, this property retrieves the related entities from the persistent medium. Otherwise it returns the loaded EntityCollection</summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(GroupEntity))]
		public virtual EntityCollection<GroupEntity> ChildGroups
		{
			get { return GetOrCreateEntityCollection<GroupEntity, GroupEntityFactory>("ParentGroup", true, false, ref _childGroups); }
		}

		/// <summary> Gets the EntityCollection with the related entities of type GroupLocalizationEntity which are related to this entity via a relation of type 1:n. If the EntityCollection has not yet been fetched, this property retrieves the related entities from the persistent medium. Otherwise it returns the loaded EntityCollection</summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(GroupLocalizationEntity))]
		public virtual EntityCollection<GroupLocalizationEntity> Localizations
		{
			get { return GetOrCreateEntityCollection<GroupLocalizationEntity, GroupLocalizationEntityFactory>("ParentGroup", true, false, ref _localizations); }
		}

		/// <summary> Gets the EntityCollection with the related entities of type GroupTagEntity which are related to this entity via a relation of type 1:n. If the EntityCollection has not yet been fetched, this property retrieves the related entities from the persistent medium. Otherwise it returns the loaded EntityCollection</summary>
		[SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(GroupTagEntity))]
		public virtual EntityCollection<GroupTagEntity> Tags
		{
			get { return GetOrCreateEntityCollection<GroupTagEntity, GroupTagEntityFactory>("Group", true, false, ref _tags); }
		}

		/// <summary> Gets / sets related entity of type 'AppSourceEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned.<br/><br/></summary>
		[Browsable(true)]
		public virtual AppSourceEntity AppSource
		{
			get	{ return _appSource; }
			set	
			{
				if(this.IsDeserializing)
				{
					this.SetupSyncAppSource(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "SourceGroups", "AppSource", _appSource, true); 
				}
			}
		}

		/// <summary> Gets / sets related entity of type 'GroupEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned.<br/><br/></summary>
		[Browsable(true)]
		public virtual GroupEntity ParentGroup
		{
			get	{ return _parentGroup; }
			set	
			{
				if(this.IsDeserializing)
				{
					this.SetupSyncParentGroup(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "ChildGroups", "ParentGroup", _parentGroup, true); 
				}
			}
		}
		
		/// <summary>Gets a value indicating the type of the hierarchy this entity instance is in (read-only).</summary>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType LLBLGenProIsInHierarchyOfType { get { return SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType.None;}}

		/// <summary>Gets a value indicating whether the entity is a subtype (read-only).</summary>
		protected override bool LLBLGenProIsSubType { get { return false;}}
		
		/// <summary>Gets the type of the entity</summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override Int32 LLBLGenProEntityTypeValue { get {return (Int32)RENLEZA.DataAccess.Entities.EntityType.GroupEntity; } }


	}
}
