using System;
using System.Collections.Generic;
using System.ComponentModel;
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
	/// Entity class which represents the entity 'DataPoint'.
	/// </summary>
	[Serializable]
	public class DataPointEntity : CommonEntityBase, IGroupedEntity, ILocalizableEntity, ITaggableEntity, IRolableEntity
	, IWriteableEntity, IEntity2, IEntityCore, IEditableObject, IActiveContextParticipant, ITransactionalElement, IQualifiedEntity
	{
		private EntityCollection<DataPointLocalizationEntity> _localizations;
		private EntityCollection<DataPointTagEntity> _tags;
		private EntityCollection<DpBitFieldEntity> _dpBitFields;
		private EntityCollection<RelationDpRoleEntity> _relationDpRole;
		private EntityCollection<RoleEntity> _roles;
		private AppAccessRightEntity _accessRight;
		private DataTypeEntity _assignedDataType;
		private EnumEntity _enum;
		private GroupEntity _parentGroup;
		private UnitEntity _unit;
		static Dictionary<string, string> _customProperties;
		static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>All names of navigators as defined in the entity model. Can be used for example for sorting.</summary>
		public static class MemberNames
		{
			/// <summary>Member name AccessRight</summary>
			public static readonly string AccessRight = "AccessRight";
			/// <summary>Member name AssignedDataType</summary>
			public static readonly string AssignedDataType = "AssignedDataType";
			/// <summary>Member name Enum</summary>
			public static readonly string Enum = "Enum";
			/// <summary>Member name ParentGroup</summary>
			public static readonly string ParentGroup = "ParentGroup";
			/// <summary>Member name Unit</summary>
			public static readonly string Unit = "Unit";
			/// <summary>Member name Localizations</summary>
			public static readonly string Localizations = "Localizations";
			/// <summary>Member name Tags</summary>
			public static readonly string Tags = "Tags";
			/// <summary>Member name DpBitFields</summary>
			public static readonly string DpBitFields = "DpBitFields";
			/// <summary>Member name RelationDpRole</summary>
			public static readonly string RelationDpRole = "RelationDpRole";
			/// <summary>Member name Roles</summary>
			public static readonly string Roles = "Roles";
		}

		IEnumerable<IEntityLocalization> ILocalizableEntity.Localizations
		{
			get { return Localizations; }
		}

		public DataPointLocalizationEntity TryGetLocalizedContent(System.Globalization.CultureInfo culture)
		{
			if (culture == null)
			{
				throw new ArgumentNullException("culture");
			}

			return TryGetLocalizedContent(culture.Name);
		}
		public DataPointLocalizationEntity TryGetLocalizedContent(string cultureName)
		{
			return Localizations.FirstOrDefault(localization => localization.Locale == cultureName);
		}
		public IEntityLocalization this[string cultureName]
		{
			get { return TryGetLocalizedContent(cultureName); }
		}
		public IEntityLocalization this[System.Globalization.CultureInfo culture]
		{
			get { return TryGetLocalizedContent(culture); }
		}

		public GroupEntity GetRootGroup()
		{
			return ParentGroup == null ? null : ParentGroup.GetRootGroup();
		}

		public EntityCollection<DPEnumerationEntity> Enumerations
		{
			get
			{
				return Enum == null
				       	? new EntityCollection<DPEnumerationEntity>()
				       	: Enum.DPEnumeration;
			}
		}

		public bool IsChildOf(GroupEntity parent)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent");
			}

			if (ParentGroup == null)
			{
				return false;
			}

			if (parent == ParentGroup)
			{
				return true;
			}

			return ParentGroup.IsChildOf(parent);
		}

		System.Collections.IEnumerable ITaggableEntity.Tags
		{
			get { return Tags; }
		}
		public IEntityTag TryGetTag(AppTagEntity tagName)
		{
			return Tags.FirstOrDefault(t => t.AppTag == tagName);
		}
		public IEntityTag TryGetTag(string tagName)
		{
			return Tags.FirstOrDefault(t => t.AppTag.TagName == tagName);
		}
		public bool HasExplicitTag(AppTagEntity tagName)
		{
			var tag = TryGetTag(tagName);
			return tag != null && (tag.IsDeleted == false) && (tag.IsImplicit == false);
		}
		public bool HasImplicitTag(AppTagEntity tagName)
		{
			return false;
		}
		public bool HasTag(AppTagEntity tagName)
		{
			var tag = TryGetTag(tagName);
			return tag != null && (tag.IsDeleted == false);
		}
		public void BubbleTagStatusChange(IEntityTag tag)
		{
			OnPropertyChanged("Tags");
		}

		public IEnumerable<RoleEntity> ReletedRoles
		{
			get { return RelationDpRole.Where(z => !z.IsDeleted).Select(r => r.Role); }
		}

		public void AddRole(RoleEntity roleEntity)
		{

			RelationDpRoleEntity existingEntity = RelationDpRole.SingleOrDefault(r => r.Role == roleEntity);

			if (existingEntity == null)
			{
				new RelationDpRoleEntity
				{
					DataPoint = this,
					Role = roleEntity
				};
			}
			else
			{
				existingEntity.IsDeleted = false;
			}

			OnPropertyChanged(null);
		}

		public void RemoveRole(RoleEntity roleEntity)
		{
			RelationDpRoleEntity relatione = RelationDpRole.SingleOrDefault(z => z.Role == roleEntity);

			if (relatione != null)
			{
				relatione.IsDeleted = true;
				OnPropertyChanged("");
			}
		}


		static DataPointEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary> CTor</summary>
		public DataPointEntity()
			: base("DataPointEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary> CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public DataPointEntity(IEntityFields2 fields)
			: base("DataPointEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this DataPointEntity</param>
		public DataPointEntity(IValidator validator)
			: base("DataPointEntity")
		{
			InitClassEmpty(validator, null);
		}
				
		/// <summary> CTor</summary>
		/// <param name="id">The Id value of this entity.</param>
		public DataPointEntity(System.Int32 id)
			: base("DataPointEntity")
		{
			InitClassEmpty(null, null);
			Id = id;
		}
		
		/// <summary> CTor</summary>
		/// <param name="id">The Id value of this entity.</param>
		/// <param name="validator">The custom validator object for this DataPointEntity</param>
		public DataPointEntity(System.Int32 id, IValidator validator)
			: base("DataPointEntity")
		{
			InitClassEmpty(validator, null);
			Id = id;
		}		

		/// <summary>Required for Serialization, use by .NET Framework.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected DataPointEntity(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_localizations = (EntityCollection<DataPointLocalizationEntity>)info.GetValue("_localizations", typeof(EntityCollection<DataPointLocalizationEntity>));
				_tags = (EntityCollection<DataPointTagEntity>)info.GetValue("_tags", typeof(EntityCollection<DataPointTagEntity>));
				_dpBitFields = (EntityCollection<DpBitFieldEntity>)info.GetValue("_dpBitFields", typeof(EntityCollection<DpBitFieldEntity>));
				_relationDpRole = (EntityCollection<RelationDpRoleEntity>)info.GetValue("_relationDpRole", typeof(EntityCollection<RelationDpRoleEntity>));
				_roles = (EntityCollection<RoleEntity>)info.GetValue("_roles", typeof(EntityCollection<RoleEntity>));
				_accessRight = (AppAccessRightEntity)info.GetValue("_accessRight", typeof(AppAccessRightEntity));
				if(_accessRight!=null)
				{
					_accessRight.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				_assignedDataType = (DataTypeEntity)info.GetValue("_assignedDataType", typeof(DataTypeEntity));
				if(_assignedDataType!=null)
				{
					_assignedDataType.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				_enum = (EnumEntity)info.GetValue("_enum", typeof(EnumEntity));
				if(_enum!=null)
				{
					_enum.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				_parentGroup = (GroupEntity)info.GetValue("_parentGroup", typeof(GroupEntity));
				if(_parentGroup!=null)
				{
					_parentGroup.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				_unit = (UnitEntity)info.GetValue("_unit", typeof(UnitEntity));
				if(_unit!=null)
				{
					_unit.AfterSave += new EventHandler(OnEntityAfterSave);
				}

				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when a property backing field of this entity is changed, for a IEntityRelation being a FK field on this entity and of an entity being referenced by the FK. This method is called from the generated code, and will perform cleanup / take appropriate action which has to be taken when a property field is changed which value is used in an IEntityRelation object and represents the value of a FK field of this entity which represents the PK value of a related entity.</summary>
		/// <param name="fieldIndex">Index of the field which represents the property backing field which is participating in a relation property.</param>
		protected override void PerformDesyncSetupFKFieldChange(Int32 fieldIndex)
		{
			switch((DataPointFieldIndex)fieldIndex)
			{
				case DataPointFieldIndex.ParentGroupId:
					DesetupSyncParentGroup(true, false);
					break;
				case DataPointFieldIndex.AccessId:
					DesetupSyncAccessRight(true, false);
					break;
				case DataPointFieldIndex.DataTypeId:
					DesetupSyncAssignedDataType(true, false);
					break;
				case DataPointFieldIndex.UnitId:
					DesetupSyncUnit(true, false);
					break;
				case DataPointFieldIndex.EnumId:
					DesetupSyncEnum(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <remarks>Used by databinding, using reflection. Normally this method isn't called in code, however for specific scenario's can be used to set an entity related to 'this' entity.</remarks>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "AccessRight":
					AccessRight = (AppAccessRightEntity)entity;
					break;
				case "AssignedDataType":
					AssignedDataType = (DataTypeEntity)entity;
					break;
				case "Enum":
					Enum = (EnumEntity)entity;
					break;
				case "ParentGroup":
					ParentGroup = (GroupEntity)entity;
					break;
				case "Unit":
					Unit = (UnitEntity)entity;
					break;
				case "Localizations":
					Localizations.Add((DataPointLocalizationEntity)entity);
					break;
				case "Tags":
					Tags.Add((DataPointTagEntity)entity);
					break;
				case "DpBitFields":
					DpBitFields.Add((DpBitFieldEntity)entity);
					break;
				case "RelationDpRole":
					RelationDpRole.Add((RelationDpRoleEntity)entity);
					break;
				case "Roles":
					Roles.IsReadOnly = false;
					Roles.Add((RoleEntity)entity);
					Roles.IsReadOnly = true;
					break;
				default:
					OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}
		
		/// <summary>Gets the relations needed to reach the related entities of the field specified.</summary>
		/// <param name="fieldName">Name of the navigator field.</param>
		/// <returns>Relations collection for the navigator specified.</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return DataPointEntity.GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relations needed to reach the related entities of the field specified. Static implementation.</summary>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			var toReturn = new RelationCollection();

			switch(fieldName)
			{
				case "AccessRight":
					toReturn.Add(Relations.AppAccessRightEntityUsingAccessId);
					break;
				case "AssignedDataType":
					toReturn.Add(Relations.DataTypeEntityUsingDataTypeId);
					break;
				case "Enum":
					toReturn.Add(Relations.EnumEntityUsingEnumId);
					break;
				case "ParentGroup":
					toReturn.Add(Relations.GroupEntityUsingParentGroupId);
					break;
				case "Unit":
					toReturn.Add(Relations.UnitEntityUsingUnitId);
					break;
				case "Localizations":
					toReturn.Add(Relations.DataPointLocalizationEntityUsingLocalizedParentId);
					break;
				case "Tags":
					toReturn.Add(Relations.DataPointTagEntityUsingDataPointId);
					break;
				case "DpBitFields":
					toReturn.Add(Relations.DpBitFieldEntityUsingDpId);
					break;
				case "RelationDpRole":
					toReturn.Add(Relations.RelationDpRoleEntityUsingDpId);
					break;
				case "Roles":
					toReturn.Add(Relations.RelationDpRoleEntityUsingDpId, "DataPointEntity__", "RelationDpRole_", JoinHint.None);
					toReturn.Add(RelationDpRoleEntity.Relations.RoleEntityUsingRoleId, "RelationDpRole_", string.Empty, JoinHint.None);
					break;
			}
			return toReturn;
		}

		/// <summary>Determines whether the dependencies of the related entity have to be followed as well when evaluating if the entity
		/// can be deleted. This is analogue to the deletion rules set in the designer. This method is used by the method VerifyDeletionPossibleValidator.</summary>
		/// <returns>true if the dependencies of the related entity have to be followed when verifying if the entity can be deleted.</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			switch (propertyName)
			{
				case null:
					return false || base.CheckOneWayRelations(null);
				default:
					return base.CheckOneWayRelations(propertyName);
			}
		}

		/// <summary>Sets the entity passed in as a navigator on this entity. Depending on the RelatedEntity passed in, it will be set to the right
		/// navigator. The fieldName is the entity field mapping fieldname of the member variable which maps to the property referenced. The field
		/// name is obtained by :ClassName+.MemberNames.+Property name, e.g. CustomerEntity.MemberNames.Orders. </summary>
		/// <param name="relatedEntity">The related entity.</param>
		/// <param name="fieldName">Name of the field.</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AccessRight":
					SetupSyncAccessRight(relatedEntity);
					break;
				case "AssignedDataType":
					SetupSyncAssignedDataType(relatedEntity);
					break;
				case "Enum":
					SetupSyncEnum(relatedEntity);
					break;
				case "ParentGroup":
					SetupSyncParentGroup(relatedEntity);
					break;
				case "Unit":
					SetupSyncUnit(relatedEntity);
					break;
				case "Localizations":
					Localizations.Add((DataPointLocalizationEntity)relatedEntity);
					break;
				case "Tags":
					Tags.Add((DataPointTagEntity)relatedEntity);
					break;
				case "DpBitFields":
					DpBitFields.Add((DpBitFieldEntity)relatedEntity);
					break;
				case "RelationDpRole":
					RelationDpRole.Add((RelationDpRoleEntity)relatedEntity);
					break;
				default:
					break;
			}
		}
	
		/// <summary>Unsets the related entity. The entity passed in will be removed from the collection it was in. if the collection isn't present /
		/// available, an exception is thrown. The fieldName is the entity field mapping fieldname of the field which maps to the
		/// foreign key in the database. The field name is obtained by using the static fieldname field offered by every entity in its generated code.</summary>
		/// <param name="relatedEntity">Entity to unset.</param>
		/// <param name="fieldName">Name of the field which signals the foreign key to this entity. If this field is a field of a subtype, the name of the subtype
		/// field has to be specified.</param>
		/// <param name="signalRelatedEntityManyToOne">true if the property in otherside is a OneToMany or a OneToOne</param>
		/// <exception cref="ORMQueryExecutionException">When there was a problem while removing the entity from the collections. The actual exception
		/// is contained inside the InnerException. The type of exception depends on the datasource and entity type and action. </exception>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AccessRight":
					DesetupSyncAccessRight(false, true);
					break;
				case "AssignedDataType":
					DesetupSyncAssignedDataType(false, true);
					break;
				case "Enum":
					DesetupSyncEnum(false, true);
					break;
				case "ParentGroup":
					DesetupSyncParentGroup(false, true);
					break;
				case "Unit":
					DesetupSyncUnit(false, true);
					break;
				case "Localizations":
					PerformRelatedEntityRemoval(Localizations, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Tags":
					PerformRelatedEntityRemoval(Tags, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "DpBitFields":
					PerformRelatedEntityRemoval(DpBitFields, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "RelationDpRole":
					PerformRelatedEntityRemoval(RelationDpRole, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}
		

		/// <summary>Gets the depending related entities, which means all entities which have to be saved after 'this' entity has been saved.
		/// (the entities returned by these references will be saved automatically IF NEW when the save routine
		/// is executed.).</summary>
		/// <returns>A list of all depending related entities, or an empty list if there are none.</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			var toReturn = new List<IEntity2>();

			return toReturn;
		}
	
		/// <summary>Gets the dependent related entities, which means all entities which have to be saved first before 'this' entity can be saved.
		/// (the entities returned by these references will be saved automatically IF NEW when the save routine
		/// is executed.).</summary>
		/// <remarks>Only entities of type ManyToOne and OneToOne should return an entity.</remarks>
		/// <returns>A list of all dependent related entities, or an empty list if there are none.</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			var toReturn = new List<IEntity2>();
			if(_accessRight!=null)
			{
				toReturn.Add(_accessRight);
			}
			if(_assignedDataType!=null)
			{
				toReturn.Add(_assignedDataType);
			}
			if(_enum!=null)
			{
				toReturn.Add(_enum);
			}
			if(_parentGroup!=null)
			{
				toReturn.Add(_parentGroup);
			}
			if(_unit!=null)
			{
				toReturn.Add(_unit);
			}

			return toReturn;
		}

		/// <summary>Gets a list of all entity collections stored as member variables in this entity. This means that all
		/// entity collections which are related to this single entity are returned, for example 1:n relationships and m:n relationships.
		/// (An N:1 is seen as a single entity reference and is therefore NOT returned!).</summary>
		/// <returns>A list with 0 or more EntityCollectionBase references, referenced by this entity</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			return new List<IEntityCollection2> {
				Localizations,
				Tags,
				DpBitFields,
				RelationDpRole
			};
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_localizations", ((_localizations!=null) && (_localizations.Count>0) && !this.MarkedForDeletion)?_localizations:null);
				info.AddValue("_tags", ((_tags!=null) && (_tags.Count>0) && !this.MarkedForDeletion)?_tags:null);
				info.AddValue("_dpBitFields", ((_dpBitFields!=null) && (_dpBitFields.Count>0) && !this.MarkedForDeletion)?_dpBitFields:null);
				info.AddValue("_relationDpRole", ((_relationDpRole!=null) && (_relationDpRole.Count>0) && !this.MarkedForDeletion)?_relationDpRole:null);
				info.AddValue("_roles", ((_roles!=null) && (_roles.Count>0) && !this.MarkedForDeletion)?_roles:null);
				info.AddValue("_accessRight", (!this.MarkedForDeletion?_accessRight:null));
				info.AddValue("_assignedDataType", (!this.MarkedForDeletion?_assignedDataType:null));
				info.AddValue("_enum", (!this.MarkedForDeletion?_enum:null));
				info.AddValue("_parentGroup", (!this.MarkedForDeletion?_parentGroup:null));
				info.AddValue("_unit", (!this.MarkedForDeletion?_unit:null));
			}
			base.GetObjectData(info, context);
		}
		
		/// <summary>Adds the member collections to queue specified to enhance deserialization performance.</summary>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			collectionsQueue.Enqueue(_localizations);
			collectionsQueue.Enqueue(_tags);
			collectionsQueue.Enqueue(_dpBitFields);
			collectionsQueue.Enqueue(_relationDpRole);
			collectionsQueue.Enqueue(_roles);
		}

		/// <summary>Gets from the queue the member collections to enhance deserialization performance.</summary>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			_localizations = (EntityCollection<DataPointLocalizationEntity>)collectionsQueue.Dequeue();
			_tags = (EntityCollection<DataPointTagEntity>)collectionsQueue.Dequeue();
			_dpBitFields = (EntityCollection<DpBitFieldEntity>)collectionsQueue.Dequeue();
			_relationDpRole = (EntityCollection<RelationDpRoleEntity>)collectionsQueue.Dequeue();
			_roles = (EntityCollection<RoleEntity>)collectionsQueue.Dequeue();
		}

		/// <summary>Returns true if this entity currently has any of its member entity collections populated</summary>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			toReturn |= (_localizations != null);
			toReturn |= (_tags != null);
			toReturn |= (_dpBitFields != null);
			toReturn |= (_relationDpRole != null);
			toReturn |= (_roles != null);
			return toReturn | base.HasPopulatedMemberEntityCollections();
		}
		
		/// <summary>Creates the member collections queue to enhance deserialization performance.</summary>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DataPointLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointLocalizationEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DataPointTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointTagEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<DpBitFieldEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DpBitFieldEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<RelationDpRoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RelationDpRoleEntityFactory))) : null);
			collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new EntityCollection<RoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RoleEntityFactory))) : null);
		}

		/// <summary>Gets a list with all the properties in this class which represent a child entity.</summary>
		/// <returns>Dictionary with per name the sibling entity or entity collection, for use in the OnSerializing event.</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			var toReturn = new Dictionary<string, object>();
			toReturn.Add("AccessRight", _accessRight);
			toReturn.Add("AssignedDataType", _assignedDataType);
			toReturn.Add("Enum", _enum);
			toReturn.Add("ParentGroup", _parentGroup);
			toReturn.Add("Unit", _unit);
			toReturn.Add("Localizations", _localizations);
			toReturn.Add("Tags", _tags);
			toReturn.Add("DpBitFields", _dpBitFields);
			toReturn.Add("RelationDpRole", _relationDpRole);
			toReturn.Add("Roles", _roles);
			return toReturn;
		}

		#region Class Property Declarations


		
		/// <summary>Gets a predicateexpression which filters on the UniqueConstraint unique constraint UCHash, using the value(s) of its uniquifier field(s).</summary>
		/// <returns>IPredicateExpression which can be used as a filter in a FetchEntityUsingUniqueConstraint() method call.</returns>
		public IPredicateExpression ConstructFilterForUCHash()
		{
			IPredicateExpression toReturn = new PredicateExpression();
			toReturn.Add(new FieldCompareValuePredicate(Fields[(int)Entities.DataPointFieldIndex.Hash], null, ComparisonOperator.Equal));
			return toReturn;
		}
		
		/// <summary>Gets a predicateexpression which filters on the UniqueConstraint unique constraint UCQualifiedName, using the value(s) of its uniquifier field(s).</summary>
		/// <returns>IPredicateExpression which can be used as a filter in a FetchEntityUsingUniqueConstraint() method call.</returns>
		public IPredicateExpression ConstructFilterForUCQualifiedName()
		{
			IPredicateExpression toReturn = new PredicateExpression();
			toReturn.Add(new FieldCompareValuePredicate(Fields[(int)Entities.DataPointFieldIndex.QualifiedName], null, ComparisonOperator.Equal));
			return toReturn;
		}

		/// <summary>Gets all relations of the DataPointEntity.</summary>
		/// <returns>A list of all relations of this entity.</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new DataPointRelations().GetAllRelations();
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'DataPointLocalization' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entities.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoLocalizations()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointLocalizationFields.LocalizedParentId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'DataPointTag' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entities.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoTags()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointTagFields.DataPointId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'DpBitField' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entities.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpBitFields()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DpBitFieldFields.DpId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'RelationDpRole' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entities.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoRelationDpRole()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(RelationDpRoleFields.DpId, null, ComparisonOperator.Equal, this.Id));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'Role' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entities.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoRoles()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.AddRange((System.Collections.ICollection)GetRelationsForFieldOfType("Roles"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointFields.Id, null, ComparisonOperator.Equal, this.Id, "DataPointEntity__"));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entity of type 'AppAccessRight' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entity.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoAccessRight()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppAccessRightFields.AccessId, null, ComparisonOperator.Equal, this.AccessId));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entity of type 'DataType' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entity.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoAssignedDataType()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataTypeFields.DatatypeId, null, ComparisonOperator.Equal, this.DataTypeId));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entity of type 'Enum' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entity.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoEnum()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(EnumFields.EnumId, null, ComparisonOperator.Equal, this.EnumId));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entity of type 'Group' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entity.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoParentGroup()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(GroupFields.GroupId, null, ComparisonOperator.Equal, this.ParentGroupId));
			return bucket;
		}

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entity of type 'Unit' to this entity.</summary>
		/// <returns>A bucket to use in a fetch of the related entity.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoUnit()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(UnitFields.UnitId, null, ComparisonOperator.Equal, this.UnitId));
			return bucket;
		}

		/// <summary>Creates entity fields object for this entity. Used in constructor to setup this entity in a polymorphic scenario.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory));
		}

		/// <summary>Returns a new instance of the relations class of this entity.</summary>
		public static DataPointRelations Relations
		{
			get { return new DataPointRelations(); }
		}

		/// <summary>The custom properties for this entity type.</summary>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties; }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DataPointLocalization' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathLocalizations
		{
			get { return new PrefetchPathElement2(new EntityCollection<DataPointLocalizationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointLocalizationEntityFactory))), (IEntityRelation)GetRelationsForField("Localizations")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointLocalizationEntity, 0, null, null, null, null, "Localizations", RelationType.OneToMany); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DataPointTag' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathTags
		{
			get { return new PrefetchPathElement2(new EntityCollection<DataPointTagEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DataPointTagEntityFactory))), (IEntityRelation)GetRelationsForField("Tags")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointTagEntity, 0, null, null, null, null, "Tags", RelationType.OneToMany); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DpBitField' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDpBitFields
		{
			get { return new PrefetchPathElement2(new EntityCollection<DpBitFieldEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DpBitFieldEntityFactory))), (IEntityRelation)GetRelationsForField("DpBitFields")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldEntity, 0, null, null, null, null, "DpBitFields", RelationType.OneToMany); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'RelationDpRole' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathRelationDpRole
		{
			get { return new PrefetchPathElement2(new EntityCollection<RelationDpRoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RelationDpRoleEntityFactory))), (IEntityRelation)GetRelationsForField("RelationDpRole")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.RelationDpRoleEntity, 0, null, null, null, null, "RelationDpRole", RelationType.OneToMany); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'Role' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathRoles
		{
			get
			{
				IEntityRelation intermediateRelation = Relations.RelationDpRoleEntityUsingDpId;
				intermediateRelation.SetAliases(string.Empty, "RelationDpRole_");
				return new PrefetchPathElement2(new EntityCollection<RoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RoleEntityFactory))), intermediateRelation, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.RoleEntity, 0, null, null, GetRelationsForField("Roles"), null, "Roles", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entity of type 'AppAccessRight' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathAccessRight
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppAccessRightEntityFactory))), (IEntityRelation)GetRelationsForField("AccessRight")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppAccessRightEntity, 0, null, null, null, null, "AccessRight", RelationType.ManyToOne); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entity of type 'DataType' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathAssignedDataType
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DataTypeEntityFactory))), (IEntityRelation)GetRelationsForField("AssignedDataType")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataTypeEntity, 0, null, null, null, null, "AssignedDataType", RelationType.ManyToOne); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entity of type 'Enum' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathEnum
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(EnumEntityFactory))), (IEntityRelation)GetRelationsForField("Enum")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EnumEntity, 0, null, null, null, null, "Enum", RelationType.ManyToOne); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entity of type 'Group' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathParentGroup
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory))), (IEntityRelation)GetRelationsForField("ParentGroup")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.GroupEntity, 0, null, null, null, null, "ParentGroup", RelationType.ManyToOne); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entity of type 'Unit' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUnit
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UnitEntityFactory))), (IEntityRelation)GetRelationsForField("Unit")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, (int)RENLEZA.DataAccess.Entities.EntityType.UnitEntity, 0, null, null, null, null, "Unit", RelationType.ManyToOne); }
		}

		/// <summary>The custom properties for the fields of this entity type, per field name.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}


		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.Id field.</summary>
		public virtual System.Int32 Id
		{
			get { return (System.Int32)GetValue((int)DataPointFieldIndex.Id, true); }
			set	{ SetValue((int)DataPointFieldIndex.Id, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.ParentGroupId field.</summary>
		public virtual System.Int32 ParentGroupId
		{
			get { return (System.Int32)GetValue((int)DataPointFieldIndex.ParentGroupId, true); }
			set	{ SetValue((int)DataPointFieldIndex.ParentGroupId, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.QualifiedName field.</summary>
		public virtual System.String QualifiedName
		{
			get { return (System.String)GetValue((int)DataPointFieldIndex.QualifiedName, true); }
			set	{ SetValue((int)DataPointFieldIndex.QualifiedName, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.MinValue field.</summary>
		public virtual System.Nullable<System.Double> MinValue
		{
			get { return (System.Nullable<System.Double>)GetValue((int)DataPointFieldIndex.MinValue, false); }
			set	{ SetValue((int)DataPointFieldIndex.MinValue, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.MaxValue field.</summary>
		public virtual System.Nullable<System.Double> MaxValue
		{
			get { return (System.Nullable<System.Double>)GetValue((int)DataPointFieldIndex.MaxValue, false); }
			set	{ SetValue((int)DataPointFieldIndex.MaxValue, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.AccessId field.</summary>
		public virtual System.Int16 AccessId
		{
			get { return (System.Int16)GetValue((int)DataPointFieldIndex.AccessId, true); }
			set	{ SetValue((int)DataPointFieldIndex.AccessId, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.DataTypeId field.</summary>
		public virtual System.Int16 DataTypeId
		{
			get { return (System.Int16)GetValue((int)DataPointFieldIndex.DataTypeId, true); }
			set	{ SetValue((int)DataPointFieldIndex.DataTypeId, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.UnitId field.</summary>
		public virtual System.Nullable<System.Int16> UnitId
		{
			get { return (System.Nullable<System.Int16>)GetValue((int)DataPointFieldIndex.UnitId, false); }
			set	{ SetValue((int)DataPointFieldIndex.UnitId, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.FormatExpression field.</summary>
		public virtual System.String FormatExpression
		{
			get { return (System.String)GetValue((int)DataPointFieldIndex.FormatExpression, true); }
			set	{ SetValue((int)DataPointFieldIndex.FormatExpression, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.DefaultValue field.</summary>
		public virtual System.Nullable<System.Double> DefaultValue
		{
			get { return (System.Nullable<System.Double>)GetValue((int)DataPointFieldIndex.DefaultValue, false); }
			set	{ SetValue((int)DataPointFieldIndex.DefaultValue, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.IsBitField field.</summary>
		public virtual System.Boolean IsBitField
		{
			get { return (System.Boolean)GetValue((int)DataPointFieldIndex.IsBitField, true); }
			set	{ SetValue((int)DataPointFieldIndex.IsBitField, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.Hash field.</summary>
		public virtual System.Int32 Hash
		{
			get { return (System.Int32)GetValue((int)DataPointFieldIndex.Hash, true); }
			set	{ SetValue((int)DataPointFieldIndex.Hash, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.UserDefinedColumns field.</summary>
		public virtual System.String UserDefinedColumns
		{
			get { return (System.String)GetValue((int)DataPointFieldIndex.UserDefinedColumns, true); }
			set	{ SetValue((int)DataPointFieldIndex.UserDefinedColumns, value); }
		}

		/// <summary> Gets / sets the value of the RENLEZA.DataAccess.Entities.DataPointFieldIndex.EnumId field.</summary>
		public virtual System.Nullable<System.Int32> EnumId
		{
			get { return (System.Nullable<System.Int32>)GetValue((int)DataPointFieldIndex.EnumId, false); }
			set	{ SetValue((int)DataPointFieldIndex.EnumId, value); }
		}
		/// <summary> Gets the EntityCollection with the related entities of type 'DataPointLocalizationEntity' which are related to this entity.</summary>
		[TypeContainedAttribute(typeof(DataPointLocalizationEntity))]
		public virtual EntityCollection<DataPointLocalizationEntity> Localizations
		{
			get { return GetOrCreateEntityCollection<DataPointLocalizationEntity, DataPointLocalizationEntityFactory>("ParentDataPoint", true, false, ref _localizations); }
		}

		/// <summary> Gets the EntityCollection with the related entities of type 'DataPointTagEntity' which are related to this entity.</summary>
		[TypeContainedAttribute(typeof(DataPointTagEntity))]
		public virtual EntityCollection<DataPointTagEntity> Tags
		{
			get { return GetOrCreateEntityCollection<DataPointTagEntity, DataPointTagEntityFactory>("DataPoint", true, false, ref _tags); }
		}

		/// <summary> Gets the EntityCollection with the related entities of type 'DpBitFieldEntity' which are related to this entity.</summary>
		[TypeContainedAttribute(typeof(DpBitFieldEntity))]
		public virtual EntityCollection<DpBitFieldEntity> DpBitFields
		{
			get { return GetOrCreateEntityCollection<DpBitFieldEntity, DpBitFieldEntityFactory>("DataPoint", true, false, ref _dpBitFields); }
		}

		/// <summary> Gets the EntityCollection with the related entities of type 'RelationDpRoleEntity' which are related to this entity.</summary>
		[TypeContainedAttribute(typeof(RelationDpRoleEntity))]
		public virtual EntityCollection<RelationDpRoleEntity> RelationDpRole
		{
			get { return GetOrCreateEntityCollection<RelationDpRoleEntity, RelationDpRoleEntityFactory>("DataPoint", true, false, ref _relationDpRole); }
		}

		/// <summary> Gets the read-only EntityCollection with the related entities of type 'RoleEntity' which are related to this entity via 'RelationDpRole'.</summary>
		[TypeContainedAttribute(typeof(RoleEntity))]
		public virtual EntityCollection<RoleEntity> Roles
		{
			get { return GetOrCreateEntityCollection<RoleEntity, RoleEntityFactory>("DataPoints", false, true, ref _roles); }
		}

		/// <summary> Gets / sets related entity of type 'AppAccessRightEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned..</summary>
		[Browsable(true)]
		public virtual AppAccessRightEntity AccessRight
		{
			get { return _accessRight; }
			set
			{
				if(IsDeserializing)
				{
					SetupSyncAccessRight(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "DpdataPoint", "AccessRight", _accessRight, true);
				}
			}
		}

		/// <summary> Gets / sets related entity of type 'DataTypeEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned..</summary>
		[Browsable(true)]
		public virtual DataTypeEntity AssignedDataType
		{
			get { return _assignedDataType; }
			set
			{
				if(IsDeserializing)
				{
					SetupSyncAssignedDataType(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "DataPoints", "AssignedDataType", _assignedDataType, true);
				}
			}
		}

		/// <summary> Gets / sets related entity of type 'EnumEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned..</summary>
		[Browsable(true)]
		public virtual EnumEntity Enum
		{
			get { return _enum; }
			set
			{
				if(IsDeserializing)
				{
					SetupSyncEnum(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "DataPoint", "Enum", _enum, true);
				}
			}
		}

		/// <summary> Gets / sets related entity of type 'GroupEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned..</summary>
		[Browsable(true)]
		public virtual GroupEntity ParentGroup
		{
			get { return _parentGroup; }
			set
			{
				if(IsDeserializing)
				{
					SetupSyncParentGroup(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "DataPoints", "ParentGroup", _parentGroup, true);
				}
			}
		}

		/// <summary> Gets / sets related entity of type 'UnitEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned..</summary>
		[Browsable(true)]
		public virtual UnitEntity Unit
		{
			get { return _unit; }
			set
			{
				if(IsDeserializing)
				{
					SetupSyncUnit(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "DataPoints", "Unit", _unit, true);
				}
			}
		}

	
		/// <summary>Gets a value indicating what kind of inheritance this entity is involved in.</summary>
		/// <value>The type of the LLBLGenProIsInHierarchy.</value>
		/// <remarks>This property is read-only.</remarks>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			get { return InheritanceHierarchyType.None;}
		}

		/// <summary>Returns true if this entity is a subtype.</summary>
		/// <value><c>true</c> if this instance is subtype; otherwise, <c>false</c>.</value>
		/// <remarks>This property is read-only.</remarks>
		protected override bool LLBLGenProIsSubType
		{
			get { return false;}
		}

		/// <summary>Gets the value of the entity type enum. Is not of interest to the user, only to retrieve
		/// the actual type of the entity.</summary>
		/// <value>The type of the LLBLGenProEntityTypeValue.</value>
		[XmlIgnore]
		[Browsable(false)]
		protected override int LLBLGenProEntityTypeValue
		{
			get { return (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity; }
		}

		/// <summary>Gets a dictionary with custom properties per fieldname for the entity of type DataPointEntity</summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			get { return CustomProperties;}
		}

		/// <summary> Gets / sets the property hashtable, mapped per field on fieldname with another string to string hashtable with name value pairs of custom properties
		/// for the entity of type DataPointEntity</summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get { return FieldsCustomProperties; }
		}

		#endregion

		#region Custom Entity code

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();

			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Id", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("ParentGroupId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("QualifiedName", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("MinValue", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("MaxValue", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("AccessId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("DataTypeId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("UnitId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("FormatExpression", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("DefaultValue", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("IsBitField", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Hash", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("UserDefinedColumns", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("EnumId", fieldHashtable);
		}
		
		/// <summary>Removes the sync logic for member _accessRight</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAccessRight(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_accessRight, new PropertyChangedEventHandler(OnAccessRightPropertyChanged), "AccessRight", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.AppAccessRightEntityUsingAccessIdStatic, true, signalRelatedEntity, "DpdataPoint", resetFKFields, new int[] { (int)DataPointFieldIndex.AccessId } );		
			_accessRight = null;
		}

		/// <summary>setups the sync logic for member _accessRight</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncAccessRight(IEntityCore relatedEntity)
		{
			if(_accessRight==relatedEntity)
			{
				return;
			}
			DesetupSyncAccessRight(true, true);
			_accessRight = (AppAccessRightEntity)relatedEntity;
			PerformSetupSyncRelatedEntity(_accessRight, new PropertyChangedEventHandler(OnAccessRightPropertyChanged), "AccessRight", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.AppAccessRightEntityUsingAccessIdStatic, true, new string[] { } );
		}

		/// <summary>Handles property change notifications which are forwarded by a related entity of type AppAccessRightEntity.</summary>
		/// <param name="sender">The object which fired this event, and for which this entity has to act.</param>
		/// <param name="e">PropertyChangedEvent parameter, containing event data as the name of the property which changed.</param>
		private void OnAccessRightPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}
		/// <summary>Removes the sync logic for member _assignedDataType</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAssignedDataType(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_assignedDataType, new PropertyChangedEventHandler(OnAssignedDataTypePropertyChanged), "AssignedDataType", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.DataTypeEntityUsingDataTypeIdStatic, true, signalRelatedEntity, "DataPoints", resetFKFields, new int[] { (int)DataPointFieldIndex.DataTypeId } );		
			_assignedDataType = null;
		}

		/// <summary>setups the sync logic for member _assignedDataType</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncAssignedDataType(IEntityCore relatedEntity)
		{
			if(_assignedDataType==relatedEntity)
			{
				return;
			}
			DesetupSyncAssignedDataType(true, true);
			_assignedDataType = (DataTypeEntity)relatedEntity;
			PerformSetupSyncRelatedEntity(_assignedDataType, new PropertyChangedEventHandler(OnAssignedDataTypePropertyChanged), "AssignedDataType", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.DataTypeEntityUsingDataTypeIdStatic, true, new string[] { } );
		}

		/// <summary>Handles property change notifications which are forwarded by a related entity of type DataTypeEntity.</summary>
		/// <param name="sender">The object which fired this event, and for which this entity has to act.</param>
		/// <param name="e">PropertyChangedEvent parameter, containing event data as the name of the property which changed.</param>
		private void OnAssignedDataTypePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}
		/// <summary>Removes the sync logic for member _enum</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncEnum(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_enum, new PropertyChangedEventHandler(OnEnumPropertyChanged), "Enum", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.EnumEntityUsingEnumIdStatic, true, signalRelatedEntity, "DataPoint", resetFKFields, new int[] { (int)DataPointFieldIndex.EnumId } );		
			_enum = null;
		}

		/// <summary>setups the sync logic for member _enum</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncEnum(IEntityCore relatedEntity)
		{
			if(_enum==relatedEntity)
			{
				return;
			}
			DesetupSyncEnum(true, true);
			_enum = (EnumEntity)relatedEntity;
			PerformSetupSyncRelatedEntity(_enum, new PropertyChangedEventHandler(OnEnumPropertyChanged), "Enum", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.EnumEntityUsingEnumIdStatic, true, new string[] { } );
		}

		/// <summary>Handles property change notifications which are forwarded by a related entity of type EnumEntity.</summary>
		/// <param name="sender">The object which fired this event, and for which this entity has to act.</param>
		/// <param name="e">PropertyChangedEvent parameter, containing event data as the name of the property which changed.</param>
		private void OnEnumPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}
		/// <summary>Removes the sync logic for member _parentGroup</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncParentGroup(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_parentGroup, new PropertyChangedEventHandler(OnParentGroupPropertyChanged), "ParentGroup", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.GroupEntityUsingParentGroupIdStatic, true, signalRelatedEntity, "DataPoints", resetFKFields, new int[] { (int)DataPointFieldIndex.ParentGroupId } );		
			_parentGroup = null;
		}

		/// <summary>setups the sync logic for member _parentGroup</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncParentGroup(IEntityCore relatedEntity)
		{
			if(_parentGroup==relatedEntity)
			{
				return;
			}
			DesetupSyncParentGroup(true, true);
			_parentGroup = (GroupEntity)relatedEntity;
			PerformSetupSyncRelatedEntity(_parentGroup, new PropertyChangedEventHandler(OnParentGroupPropertyChanged), "ParentGroup", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.GroupEntityUsingParentGroupIdStatic, true, new string[] { } );
		}

		/// <summary>Handles property change notifications which are forwarded by a related entity of type GroupEntity.</summary>
		/// <param name="sender">The object which fired this event, and for which this entity has to act.</param>
		/// <param name="e">PropertyChangedEvent parameter, containing event data as the name of the property which changed.</param>
		private void OnParentGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}
		/// <summary>Removes the sync logic for member _unit</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncUnit(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_unit, new PropertyChangedEventHandler(OnUnitPropertyChanged), "Unit", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.UnitEntityUsingUnitIdStatic, true, signalRelatedEntity, "DataPoints", resetFKFields, new int[] { (int)DataPointFieldIndex.UnitId } );		
			_unit = null;
		}

		/// <summary>setups the sync logic for member _unit</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncUnit(IEntityCore relatedEntity)
		{
			if(_unit==relatedEntity)
			{
				return;
			}
			DesetupSyncUnit(true, true);
			_unit = (UnitEntity)relatedEntity;
			PerformSetupSyncRelatedEntity(_unit, new PropertyChangedEventHandler(OnUnitPropertyChanged), "Unit", RENLEZA.DataAccess.Entities.RelationClasses.StaticDataPointRelations.UnitEntityUsingUnitIdStatic, true, new string[] { } );
		}

		/// <summary>Handles property change notifications which are forwarded by a related entity of type UnitEntity.</summary>
		/// <param name="sender">The object which fired this event, and for which this entity has to act.</param>
		/// <param name="e">PropertyChangedEvent parameter, containing event data as the name of the property which changed.</param>
		private void OnUnitPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}
		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this DataPointEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			Fields = fields ?? CreateFields();
			Validator = validator;			
			InitClassMembers();
			OnInitialized();
		}

		#endregion
	}
}
