using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'DataPointLocalization'.<br/><br/>
	/// 
	/// </summary>
	[Serializable]
	public class DataPointLocalizationEntity : CommonEntityBase, IEntityLocalization
	{
		private AppLocaleEntity _appLocale;
		private DataPointEntity _parentDataPoint;

		// __LLBLGENPRO_USER_CODE_REGION_START PrivateMembers
        // __LLBLGENPRO_USER_CODE_REGION_END

		#region Statics
#pragma warning disable 1574 // unresolvable cref to constructor defined in a later file

		// __LLBLGENPRO_USER_CODE_REGION_START StaticFields
        // __LLBLGENPRO_USER_CODE_REGION_END

		/// <summary>All names of fields mapped onto a relation. Usable for in-memory filtering</summary>
		public static class MemberNames
		{
			/// <summary>Member name AppLocale</summary>
			public static readonly string AppLocale = "AppLocale";
			/// <summary>Member name ParentDataPoint</summary>
			public static readonly string ParentDataPoint = "ParentDataPoint";
		}

		/// <summary>Returns a new instance of the relations class for this entity type.</summary>
		public static DataPointLocalizationRelations Relations
		{
			get { return new DataPointLocalizationRelations(); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'AppLocale' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathAppLocale
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppLocaleEntityFactory))), (IEntityRelation)GetRelationsForField("AppLocale")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointLocalizationEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, 0, null, null, null, null, "AppLocale", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DataPoint' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathParentDataPoint
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))), (IEntityRelation)GetRelationsForField("ParentDataPoint")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DataPointLocalizationEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DataPointEntity, 0, null, null, null, null, "ParentDataPoint", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			}
		}

		#region Custom Property Hashtables Setup

		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

        /// <summary>The custom properties for this entity type.</summary>
		public static Dictionary<string, string> CustomProperties { get { return _customProperties; } }

        /// <summary>The custom properties per field for this entity type.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties { get { return _fieldsCustomProperties; } }

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		static DataPointLocalizationEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable = null;
            fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocalizedParentId", fieldHashtable);
            fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Locale", fieldHashtable);
            fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocalizedName", fieldHashtable);
            fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocalizedDescription", fieldHashtable);
		}
		#endregion
		#endregion

		#region Added LLBLGen Pro default constructors

		/// <summary>CTor</summary>
		public DataPointLocalizationEntity():base("DataPointLocalizationEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public DataPointLocalizationEntity(IEntityFields2 fields):base("DataPointLocalizationEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this DataPointLocalizationEntity</param>
		public DataPointLocalizationEntity(IValidator validator):base("DataPointLocalizationEntity")
		{
			InitClassEmpty(validator, null);
		}

		#endregion
		
		#region Added PK initialization constructor
		/// <summary>Initializing constructor.</summary>
		/// <param name="localizedParentId">PK value for DataPointLocalization which data should be fetched into this DataPointLocalization object</param>
		/// <param name="locale">PK value for DataPointLocalization which data should be fetched into this DataPointLocalization object</param>
        public DataPointLocalizationEntity(System.Int32 localizedParentId, System.String locale):base("DataPointLocalizationEntity")
		{
			InitClassEmpty(null, null);
			this.LocalizedParentId = localizedParentId;
			this.Locale = locale;
		}

		/// <summary>Initializing constructor.</summary>
		/// <param name="localizedParentId">PK value for DataPointLocalization which data should be fetched into this DataPointLocalization object</param>
		/// <param name="locale">PK value for DataPointLocalization which data should be fetched into this DataPointLocalization object</param>
		/// <param name="validator">The custom validator object for this DataPointLocalizationEntity</param>
        public DataPointLocalizationEntity(System.Int32 localizedParentId, System.String locale, IValidator validator):base("DataPointLocalizationEntity")
		{
			InitClassEmpty(validator, null);
			this.LocalizedParentId = localizedParentId;
			this.Locale = locale;
		}
		#endregion

		#region Constructor for SelfServicing, only for framework usage!

        /// <summary>Protected constructor for deserialization.</summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected DataPointLocalizationEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_appLocale = (AppLocaleEntity)info.GetValue("_appLocale", typeof(AppLocaleEntity));
				if(_appLocale!=null)
				{
					_appLocale.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				_parentDataPoint = (DataPointEntity)info.GetValue("_parentDataPoint", typeof(DataPointEntity));
				if(_parentDataPoint!=null)
				{
					_parentDataPoint.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				// __LLBLGENPRO_USER_CODE_REGION_START DeserializationConstructor
                // __LLBLGENPRO_USER_CODE_REGION_END
				
				
				FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
				// __LLBLGENPRO_USER_CODE_REGION_START AfterDeserializationConstructor
                // __LLBLGENPRO_USER_CODE_REGION_END
			}
		}
		#endregion

		#region Localization

		/// <summary>Gets the entity this localization belongs to.</summary>
		public ILocalizableEntity ParentEntity
		{
			get { return this.ParentDataPoint; }
		}

		/// <summary>Gets the culture of this localization.</summary>
		public CultureInfo Culture
		{
			get { return new CultureInfo(this.Locale); }
		}

		#endregion


		#region ObjectReferenceManagement code
		/// <summary> ResetFKFields which point to this entity. Resets both the contents of the fields as well as the sync state to dirty (out of sync).</summary>
		/// <param name="fieldIndex">Index of the field to reset. If not specified, all faulty fields will be reset.</param>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((DataPointLocalizationFieldIndex)fieldIndex)
			{
				case DataPointLocalizationFieldIndex.LocalizedParentId:
					DesetupSyncParentDataPoint(true, false);
					break;
				case DataPointLocalizationFieldIndex.Locale:
					DesetupSyncAppLocale(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary>Sets the related entity property to the entity specified.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">The entity.</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity) 
		{
			switch(propertyName) 
			{
				case "AppLocale":
					this.AppLocale = (AppLocaleEntity)entity;
					break;
				case "ParentDataPoint":
					this.ParentDataPoint = (DataPointEntity)entity;
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <summary>Gets the relations of the corresponding entity and fieldname, if it has any. If the entity fieldname pair does not have any relations, an empty collection is returned.</summary>
		/// <remarks>With this method, relations of subtypes which have declared a relation on a common base type are also returned in the resultset.</remarks>
		/// <param name="fieldName">Name of the field of which the relations have to be retrieved.</param>
		/// <returns>the relations of the corresponding entity and fieldname.</returns>
        protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
            return GetRelationsForField(fieldName);
        }
        
        /// <summary>Gets the relations of the corresponding entity and fieldname, if it has any. If the entity fieldname pair does not have any relations, an empty collection is returned.</summary>
        /// <remarks>With this method, relations of subtypes which have declared a relation on a common base type are also returned in the resultset.</remarks>
        /// <param name="fieldName">Name of the field of which the relations have to be retrieved.</param>
        /// <returns>the relations of the corresponding entity and fieldname.</returns>
        internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "AppLocale":
					toReturn.Add(DataPointLocalizationEntity.Relations.AppLocaleEntityUsingLocale);
					break;
				case "ParentDataPoint":
					toReturn.Add(DataPointLocalizationEntity.Relations.DataPointEntityUsingLocalizedParentId);
					break;
			
				default:
					break;
			}
			return toReturn;
		}
		
		/// <summary>Returns true if the member entity collection is to be checked for existing entities.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>true if the nav prop refetch is required.</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfOneWayRelations = 0;
			switch(propertyName)
			{
				case null:
					return (numberOfOneWayRelations > 0 || base.CheckOneWayRelations(null));
				default:
					return base.CheckOneWayRelations(propertyName);
			}
		}
        
        /// <summary>Sets the related entity property for all one way relations to this entity.</summary>
		/// <param name="relatedEntity">The related entity.</param>
		/// <param name="fieldName">Name of fieldname to set the relatedEntity to.</param>
        protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppLocale":
					SetupSyncAppLocale(relatedEntity);
					break;
				case "ParentDataPoint":
					SetupSyncParentDataPoint(relatedEntity);
					break;
			
				default:
					break;
			}
		}

		/// <summary>Unsets / UnAssigns the related entity property for all one way relations to this entity.</summary>
		/// <param name="relatedEntity">The related entity to unset.</param>
		/// <param name="fieldName">Name of the field of which a relation has to be unset. </param>
		/// <param name="signalRelatedEntityManyToOne">Flag to signal the related entity if it's a many to one reference</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AppLocale":
					DesetupSyncAppLocale(false, true);
					break;
				case "ParentDataPoint":
					DesetupSyncParentDataPoint(false, true);
					break;
			
				default:
					break;
			}
		}
		
		/// <summary>Gets a list of all the dependent entities of this entity. These are entities in which FK's live which point to this entity.</summary>
		/// <returns>Entity Collection with the entities that are depending on this entity. I.e. if this entity is deleted, these entities have to be deleted first due to referential integrity constraints.</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
            List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn; 
		}

		/// <summary>Gets a list of all the entities on which this entity is dependent. These are entities to which this entity has an FK relation set which points to those entities.</summary>
		/// <returns>Entity collection with the entities that this entity is depending on. I.e. if these entities are not saved, saving this entity will fail due to referential integrity constraints.</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_appLocale!=null)
			{
				toReturn.Add(_appLocale);
			}
			if(_parentDataPoint!=null)
			{
				toReturn.Add(_parentDataPoint);
			}
			return toReturn; 
		}

		/// <summary>Gets a list of all member entity collections of this Entity object. These are entity collections in which entities are stored which are related to this entity.</summary>
		/// <returns>Dictionary with ActiveLLBL.HelperClasses.EntityCollection instances mapped on their 'field name', where the PropertyDescriptor's Value points to a collection which contains the entities related to this entity. Elements are removed from this dictionary when the member entity collection members are refetched from the database</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			return toReturn; 
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized. Serializes members of this entity class and uses the base class' implementation to serialize the rest.</summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_appLocale", (!this.MarkedForDeletion?_appLocale:null));
				info.AddValue("_parentDataPoint", (!this.MarkedForDeletion?_parentDataPoint:null));
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Gets a list of all the EntityRelation objects the type of this instance has.</summary>
		/// <returns>A list of all the EntityRelation objects the type of this instance has. Hierarchy relations are excluded.</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new DataPointLocalizationRelations().GetAllRelations();
		}

		/// <summary>Gets the data of all (related) navigators in a Dictionary which has the name of the navigator as the key, and as a value the navigator itself. null references are allowed. </summary>
		/// <returns>IDictionary instance with all the related entities of this entity instance related to this instance</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("AppLocale", _appLocale);
			toReturn.Add("ParentDataPoint", _parentDataPoint);
			return toReturn;
		}

		/// <summary>Gets the inheritance hierarchy type of this entity.</summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			get { return InheritanceHierarchyType.None; }
		}

		/// <summary>Gets a value indicating whether this instance is subtype.</summary>
		protected override bool LLBLGenProIsSubType { get { return false;}}

		/// <summary>Gets the type of this entity instance.</summary>
		[Browsable(false), XmlIgnore]
		protected override int LLBLGenProEntityTypeValue { get { return (int)RENLEZA.DataAccess.Entities.EntityType.DataPointLocalizationEntity; } }

		#endregion


		#region LLBLGen Pro QuerySpec Custom Functionality
		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the entity this entity
		/// represents, e.g. for an Order instance it will return the predicate and relation collection to fetch the current Order instance from the database. </summary>
		/// <returns>Created IRelationPredicateBucket instance</returns>
		public virtual IRelationPredicateBucket GetRelationInfoAppLocale()
		{
			IRelationPredicateBucket toReturn = new RelationPredicateBucket();

			toReturn.PredicateExpression.Add(new FieldCompareValuePredicate(AppLocaleFields.LocaleId, null, ComparisonOperator.Equal, this.Locale));

			return toReturn;
		}				

		/// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the entity this entity
		/// represents, e.g. for an Order instance it will return the predicate and relation collection to fetch the current Order instance from the database. </summary>
		/// <returns>Created IRelationPredicateBucket instance</returns>
		public virtual IRelationPredicateBucket GetRelationInfoParentDataPoint()
		{
			IRelationPredicateBucket toReturn = new RelationPredicateBucket();

			toReturn.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointFields.Id, null, ComparisonOperator.Equal, this.LocalizedParentId));

			return toReturn;
		}				
		#endregion
					
		/// <summary>Creates the entity factory object this entity will use.</summary>
		/// <returns>The entity factory related to this entity.</returns>
		protected override IEntityFactory2 CreateEntityFactory() 
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.DataPointLocalizationEntityFactory));
		}
				
			
		/// <summary> 
		/// Adds the member entity collections queue, which is used to recursively fetch sub graphs i.e. related entities to fetch.
		/// </summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary> 
		/// Gets from member entity collections queue, which is used to recursively fetch sub graphs i.e. related entities to fetch.
		/// </summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
		}
		/// <summary>
		/// Returns true if the entity has populated member entity collections. Used by LoadAllRelatedData()
		/// </summary>
		/// <returns></returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>
		/// Creates the member entity collections queue, which is used to recursively fetch subgraphs i.e. related entities to fetch.
		/// </summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The queue indicating the required setting</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
		}

		/// <summary> Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();
			OnInitClassMembersComplete();
		}

		/// <summary> Removes the sync logic for member _appLocale</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAppLocale(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_appLocale, new PropertyChangedEventHandler(OnAppLocalePropertyChanged), "AppLocale", StaticDataPointLocalizationRelations.AppLocaleEntityUsingLocaleStatic, true, signalRelatedEntity, "DataPointLocalizations", resetFKFields, new int[] { (int)DataPointLocalizationFieldIndex.Locale });
			_appLocale = null;
		}

		/// <summary> setups the sync logic for member _appLocale</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncAppLocale(IEntityCore relatedEntity)
		{
			if(_appLocale!=relatedEntity)
			{
				DesetupSyncAppLocale(true, true);
				_appLocale = (AppLocaleEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_appLocale, new PropertyChangedEventHandler(OnAppLocalePropertyChanged), "AppLocale", StaticDataPointLocalizationRelations.AppLocaleEntityUsingLocaleStatic, true, new string[] { });
			}
		}

		/// <summary>Handles property change events of properties in a related entity.</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnAppLocalePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary> Removes the sync logic for member _parentDataPoint</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncParentDataPoint(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_parentDataPoint, new PropertyChangedEventHandler(OnParentDataPointPropertyChanged), "ParentDataPoint", StaticDataPointLocalizationRelations.DataPointEntityUsingLocalizedParentIdStatic, true, signalRelatedEntity, "Localizations", resetFKFields, new int[] { (int)DataPointLocalizationFieldIndex.LocalizedParentId });
			_parentDataPoint = null;
		}

		/// <summary> setups the sync logic for member _parentDataPoint</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncParentDataPoint(IEntityCore relatedEntity)
		{
			if(_parentDataPoint!=relatedEntity)
			{
				DesetupSyncParentDataPoint(true, true);
				_parentDataPoint = (DataPointEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_parentDataPoint, new PropertyChangedEventHandler(OnParentDataPointPropertyChanged), "ParentDataPoint", StaticDataPointLocalizationRelations.DataPointEntityUsingLocalizedParentIdStatic, true, new string[] { });
			}
		}

		/// <summary>Handles property change events of properties in a related entity.</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnParentDataPointPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary> Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this DataPointLocalizationEntity</param>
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

		/// <summary>The custom properties for the type of this entity instance.</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			get { return CustomProperties;}
		}

		/// <summary>The custom properties for the fields of the type of this entity instance.</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get { return FieldsCustomProperties;}
		}

		/// <summary>The LocalizedParentId property of the Entity DataPointLocalization</summary>
		public virtual System.Int32 LocalizedParentId
		{
			get { return (System.Int32)GetValue((int)DataPointLocalizationFieldIndex.LocalizedParentId, true); }
			set	{ SetValue((int)DataPointLocalizationFieldIndex.LocalizedParentId, value); }
		}

		/// <summary>The Locale property of the Entity DataPointLocalization</summary>
		public virtual System.String Locale
		{
			get { return (System.String)GetValue((int)DataPointLocalizationFieldIndex.Locale, true); }
			set	{ SetValue((int)DataPointLocalizationFieldIndex.Locale, value); }
		}

		/// <summary>The LocalizedName property of the Entity DataPointLocalization</summary>
		public virtual System.String LocalizedName
		{
			get { return (System.String)GetValue((int)DataPointLocalizationFieldIndex.LocalizedName, true); }
			set	{ SetValue((int)DataPointLocalizationFieldIndex.LocalizedName, value); }
		}

		/// <summary>The LocalizedDescription property of the Entity DataPointLocalization</summary>
		public virtual System.String LocalizedDescription
		{
			get { return (System.String)GetValue((int)DataPointLocalizationFieldIndex.LocalizedDescription, true); }
			set	{ SetValue((int)DataPointLocalizationFieldIndex.LocalizedDescription, value); }
		}

		/// <summary>Gets / sets related entity of type 'AppLocaleEntity' which has to be set using a fetch action earlier.</summary>
		[Browsable(true)]
		public virtual AppLocaleEntity AppLocale
		{
			get { return _appLocale; }
			set
			{
				if(this.IsDeserializing)
				{
					SetupSyncAppLocale(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "DataPointLocalizations", "AppLocale", _appLocale, true); 
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'DataPointEntity' which has to be set using a fetch action earlier.</summary>
		[Browsable(true)]
		public virtual DataPointEntity ParentDataPoint
		{
			get { return _parentDataPoint; }
			set
			{
				if(this.IsDeserializing)
				{
					SetupSyncParentDataPoint(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "Localizations", "ParentDataPoint", _parentDataPoint, true); 
				}
			}
		}

		#endregion

		#region Included Code
        #endregion
	}
}
