using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;
using SD.LLBLGen.Pro.ORMSupportClasses;

using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'DpBitFieldLocalized'.<br/><br/>
	/// 
	/// </summary>
	[Serializable]
	public class DpBitFieldLocalizedEntity : CommonEntityBase, IEntityLocalization
	{
		private AppLocaleEntity _appLocale;
		private DpBitFieldEntity _dpBitField;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary> Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class or derived classes is constructed. </summary>
		static DpBitFieldLocalizedEntity()
		{
			SetupCustomPropertyHashtables();
		}
		
		/// <summary> CTor</summary>
		public DpBitFieldLocalizedEntity() : base("DpBitFieldLocalizedEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary> CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public DpBitFieldLocalizedEntity(IEntityFields2 fields) : base("DpBitFieldLocalizedEntity")
		{
			InitClassEmpty(null, fields);
		}
		
		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this DpBitFieldLocalizedEntity</param>
		public DpBitFieldLocalizedEntity(IValidator validator) : base("DpBitFieldLocalizedEntity")
		{
			InitClassEmpty(validator, null);
		}

		/// <summary> CTor</summary>
		/// <param name="dpBfId">PK value for DpBitFieldLocalized which data should be fetched into this DpBitFieldLocalized object</param>
		/// <param name="locale">PK value for DpBitFieldLocalized which data should be fetched into this DpBitFieldLocalized object</param>
		public DpBitFieldLocalizedEntity(System.Int32 dpBfId, System.String locale) : base("DpBitFieldLocalizedEntity")
		{
			InitClassEmpty(null, null);
			this.DpBfId = dpBfId;
			this.Locale = locale;
		}

		/// <summary> CTor</summary>
		/// <param name="dpBfId">PK value for DpBitFieldLocalized which data should be fetched into this DpBitFieldLocalized object</param>
		/// <param name="locale">PK value for DpBitFieldLocalized which data should be fetched into this DpBitFieldLocalized object</param>
		/// <param name="validator">The custom validator object for this DpBitFieldLocalizedEntity</param>
		public DpBitFieldLocalizedEntity(System.Int32 dpBfId, System.String locale, IValidator validator) : base("DpBitFieldLocalizedEntity")
		{
			InitClassEmpty(validator, null);
			this.DpBfId = dpBfId;
			this.Locale = locale;
		}
				
		/// <summary> Protected CTor, for binary serialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected DpBitFieldLocalizedEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization == SerializationOptimization.Fast)
			{
				return;
			}

			_appLocale = (AppLocaleEntity)info.GetValue("_appLocale", typeof(AppLocaleEntity));
			if(_appLocale!=null)
			{
				_appLocale.AfterSave+=new EventHandler(OnEntityAfterSave);
			}
			_dpBitField = (DpBitFieldEntity)info.GetValue("_dpBitField", typeof(DpBitFieldEntity));
			if(_dpBitField!=null)
			{
				_dpBitField.AfterSave+=new EventHandler(OnEntityAfterSave);
			}


			// __LLBLGENPRO_USER_CODE_REGION_START DeserializationConstructor
			// __LLBLGENPRO_USER_CODE_REGION_END

			base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			// __LLBLGENPRO_USER_CODE_REGION_START DeserializationConstructorEnd
			// __LLBLGENPRO_USER_CODE_REGION_END
		}

		/// <summary> Performs the desync setup when a FK field component of the PK is set.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((DpBitFieldLocalizedFieldIndex)fieldIndex)
			{
				case DpBitFieldLocalizedFieldIndex.DpBfId:
					DesetupSyncDpBitField(true, false);
					break;
				case DpBitFieldLocalizedFieldIndex.Locale:
					DesetupSyncAppLocale(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary> Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "AppLocale":
					this.AppLocale = (AppLocaleEntity)entity;
					break;
				case "DpBitField":
					this.DpBitField = (DpBitFieldEntity)entity;
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}
		
		/// <summary>Gets the relations the entity has for the field with the specified name.</summary>
		/// <param name="fieldName">Name of the field to get the relations for.</param>
		/// <returns>The relations the entity has for the field with the specified name.</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return DpBitFieldLocalizedEntity.GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relations the entity has for the field with the specified name.</summary>
		/// <param name="fieldName">Name of the field to get the relations for.</param>
		/// <returns>The relations the entity has for the field with the specified name.</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "AppLocale":
					toReturn.Add(Relations.AppLocaleEntityUsingLocale);
					break;
				case "DpBitField":
					toReturn.Add(Relations.DpBitFieldEntityUsingDpBfId);
					break;
				default:
					break;
			}
			return toReturn;
		}

		/// <summary> Checks the relations for this entity if any of the passed in relations is a one-way and adjusts for CascadeOnDelete behavior</summary>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numActiveOneWayRelations = 0;
			switch(propertyName)
			{
				default:
					return (numActiveOneWayRelations > 0) || base.CheckOneWayRelations(propertyName);
			}
		}

		/// <summary> Sets the related entity.</summary>
		/// <param name="relatedEntity">IEntityCore to set</param>
		/// <param name="fieldName">FieldName of the field the relation belongs to</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppLocale":
					SetupSyncAppLocale(relatedEntity);
					break;
				case "DpBitField":
					SetupSyncDpBitField(relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary> Unsets the related entity.</summary>
		/// <param name="relatedEntity">IEntityCore to unset</param>
		/// <param name="fieldName">FieldName of the field the relation belongs to</param>
		/// <remarks>It will unset the related entity by it's value or reference, depending on the context</remarks>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AppLocale":
					DesetupSyncAppLocale(false, true);
					break;
				case "DpBitField":
					DesetupSyncDpBitField(false, true);
					break;
				default:
					break;
			}
		}

		/// <summary> Gets a list with related entities with an outgoing but no incoming dependency.</summary>
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependingRelatedEntities()
		{
			List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();

			return toReturn;
		}
		
		/// <summary> Gets a list with related entities with an incoming but no outgoing dependency.</summary>
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependentRelatedEntities()
		{
			List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
			if(_appLocale!=null)
			{
				toReturn.Add(_appLocale);
			}
			if(_dpBitField!=null)
			{
				toReturn.Add(_dpBitField);
			}

			return toReturn;
		}

		/// <summary>Gets a list of all entity collections stored as member variables in this entity. </summary>
		/// <returns> </returns>
 		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> GetMemberEntityCollections() 
		{
			List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> toReturn = new List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2>();

			return toReturn;
		}

		/// <summary>ISerializable member. Stores the related entities unless this entity is marked for deletion.</summary>
		/// <param name="info">The SerializationInfo to fill.</param>
		/// <param name="context">The streaming context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_appLocale", (!this.MarkedForDeletion ? _appLocale : null));
				info.AddValue("_dpBitField", (!this.MarkedForDeletion ? _dpBitField : null));
			}
			base.GetObjectData(info, context);
		}
		
		/// <summary> Gets the relation objects for related entities not of the type of this entity.</summary>
		/// <returns></returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new DpBitFieldLocalizedRelations().GetAllRelations();
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the filter to fetch the related entity of type 'AppLocale'.
		/// </summary>
		/// <returns>The bucket with the filter on the related entity</returns>
		public virtual IRelationPredicateBucket GetRelationInfoAppLocale()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppLocaleFields.LocaleId, null, ComparisonOperator.Equal, this.Locale));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the filter to fetch the related entity of type 'DpBitField'.
		/// </summary>
		/// <returns>The bucket with the filter on the related entity</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDpBitField()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DpBitFieldFields.Id, null, ComparisonOperator.Equal, this.DpBfId));
			return bucket;
		}

		/// <summary>Creates a new IEntityFactory2 instance which is capable of constructing new entities of the type 'DpBitFieldLocalizedEntity'</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(DpBitFieldLocalizedEntityFactory));
		}

		/// <summary>Adds the member collections of this entity to the passed in collectionsQueue, for deep fetch operations.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
		{			
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary>Gets the member collections of this entity in the passed in collectionsQueue, for deep fetch operations.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
		{			
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary>Determines whether this entity has populated member collections, called from TransactionalRelatedSave.</summary>
		/// <returns>true if there are populated member collections</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool hasPopulatedMemberCollections = false;
			return hasPopulatedMemberCollections || base.HasPopulatedMemberEntityCollections();
		}
		
		/// <summary>Adds the member collections which are marked as dirty to the collectionQueue.</summary>
		/// <param name="collectionsQueue">The queue to add the dirty member collections queue to.</param>
		/// <param name="requiredQueue">The queue which contains 'required' bools per added queue if the add was marked recursive</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{			
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
		}

		/// <summary>Gets a Dictionary with any directly related entities, mapped on the fieldname used in the relation. Used for recursive Refetch.</summary>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();

			toReturn.Add("AppLocale", _appLocale);
			toReturn.Add("DpBitField", _dpBitField);
			return toReturn;
		}

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();
			
			// __LLBLGENPRO_USER_CODE_REGION_START InitClassMembers
			// __LLBLGENPRO_USER_CODE_REGION_END

			OnInitClassMembersComplete();
		}

		/// <summary>Method which initializes the hashtables for holding the CustomProperty strings for the entity and for the fields</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Description", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("DpBfId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("FileLink", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Locale", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Name", fieldHashtable);
		}

		/// <summary>Removes the sync logic for member _appLocale</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAppLocale(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity(_appLocale, new PropertyChangedEventHandler( OnAppLocalePropertyChanged ), "AppLocale", StaticDpBitFieldLocalizedRelations.AppLocaleEntityUsingLocaleStatic, true, signalRelatedEntity, "DpBitFieldsLocalized", resetFKFields, new int[] {  (int)DpBitFieldLocalizedFieldIndex.Locale } );		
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
				base.PerformSetupSyncRelatedEntity(_appLocale, new PropertyChangedEventHandler( OnAppLocalePropertyChanged ), "AppLocale", StaticDpBitFieldLocalizedRelations.AppLocaleEntityUsingLocaleStatic, true, new string[] {  } );
			}
		}

		/// <summary>Handles property change notifications which are sent from _appLocale</summary>
		/// <param name="sender">Who sent the notification, the member property _appLocale</param>
		/// <param name="e">Event args object containing info about the actual notification. PropertyChanged passes the name of the changed property along in PropertyName</param>
		private void OnAppLocalePropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}

		/// <summary>Removes the sync logic for member _dpBitField</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncDpBitField(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity(_dpBitField, new PropertyChangedEventHandler( OnDpBitFieldPropertyChanged ), "DpBitField", StaticDpBitFieldLocalizedRelations.DpBitFieldEntityUsingDpBfIdStatic, true, signalRelatedEntity, "DpBitFieldsLocalized", resetFKFields, new int[] {  (int)DpBitFieldLocalizedFieldIndex.DpBfId } );		
			_dpBitField = null;
		}
		
		/// <summary> setups the sync logic for member _dpBitField</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncDpBitField(IEntityCore relatedEntity)
		{
			if(_dpBitField!=relatedEntity)
			{		
				DesetupSyncDpBitField(true, true);
				_dpBitField = (DpBitFieldEntity)relatedEntity;
				base.PerformSetupSyncRelatedEntity(_dpBitField, new PropertyChangedEventHandler( OnDpBitFieldPropertyChanged ), "DpBitField", StaticDpBitFieldLocalizedRelations.DpBitFieldEntityUsingDpBfIdStatic, true, new string[] {  } );
			}
		}

		/// <summary>Handles property change notifications which are sent from _dpBitField</summary>
		/// <param name="sender">Who sent the notification, the member property _dpBitField</param>
		/// <param name="e">Event args object containing info about the actual notification. PropertyChanged passes the name of the changed property along in PropertyName</param>
		private void OnDpBitFieldPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}
		
		/// <summary>Initializes the class with empty data</summary>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();

			this.Fields = fields ?? CreateFields();
			this.Validator = validator;

			// __LLBLGENPRO_USER_CODE_REGION_START InitClassEmpty
			// __LLBLGENPRO_USER_CODE_REGION_END	
			InitClassMembers();

			// __LLBLGENPRO_USER_CODE_REGION_START PostInitClassEmpty
			// __LLBLGENPRO_USER_CODE_REGION_END

			OnInitialized();
		}


		/// <summary>Gets the relations objects, needed to create a predicateexpression which filters on the related entities indicated with the collection validSorters. Pass in null to get all relations.</summary>
		/// <returns>RelationCollection with the relation objects to use in an predicate expression</returns>
		public static DpBitFieldLocalizedRelations Relations
		{
			get	{ return new DpBitFieldLocalizedRelations(); }
		}

		/// <summary>Returns a new IPrefetchPathElement2 object which contains all information to prefetch the related entities of type 'AppLocale', using the relations specified in this object. The related entities are put in the ResultsetFields and/or fetched into entity collections added to the IBucket objects through ExecutePrefetch.</summary>
		/// <returns>IPrefetchPathElement2 instance</returns>
		public static IPrefetchPathElement2 PrefetchPathAppLocale
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppLocaleEntityFactory))), (IEntityRelation)GetRelationsForField("AppLocale")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldLocalizedEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, 0, null, null, null, null, "AppLocale", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			}
		}
		
		/// <summary>Returns a new IPrefetchPathElement2 object which contains all information to prefetch the related entities of type 'DpBitField', using the relations specified in this object. The related entities are put in the ResultsetFields and/or fetched into entity collections added to the IBucket objects through ExecutePrefetch.</summary>
		/// <returns>IPrefetchPathElement2 instance</returns>
		public static IPrefetchPathElement2 PrefetchPathDpBitField
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DpBitFieldEntityFactory))), (IEntityRelation)GetRelationsForField("DpBitField")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldLocalizedEntity, (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldEntity, 0, null, null, null, null, "DpBitField", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne);
			}
		}

		/// <summary> The custom properties for this entity type.</summary>
		/// <remarks> The data returned from this property should be considered read-only: it is not thread safe to alter this data at runtime.</remarks>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			get { return CustomProperties; }
		}

		/// <summary> The custom properties for the type of this entity instance.</summary>
		/// <remarks> The data returned from this property should be considered read-only: it is not thread safe to alter this data at runtime.</remarks>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties; }
		}

		/// <summary> The custom properties for the fields of this entity type. The returned Hashtable contains per fieldname a hashtable of name-value pairs. </summary>
		/// <remarks> The data returned from this property should be considered read-only: it is not thread safe to alter this data at runtime.</remarks>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get { return FieldsCustomProperties; }
		}

		/// <summary> The custom properties for the fields of the type of this entity instance. The returned Hashtable contains per fieldname a hashtable of name-value pairs. </summary>
		/// <remarks> The data returned from this property should be considered read-only: it is not thread safe to alter this data at runtime.</remarks>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}

		/// <summary> The Description property of the Entity DpBitFieldLocalized</summary>
		public virtual System.String Description
		{
			get { return (System.String)GetValue((int)DpBitFieldLocalizedFieldIndex.Description, true); }
			set	{ SetValue((int)DpBitFieldLocalizedFieldIndex.Description, value); }
		}

		/// <summary> The DpBfId property of the Entity DpBitFieldLocalized</summary>
		public virtual System.Int32 DpBfId
		{
			get { return (System.Int32)GetValue((int)DpBitFieldLocalizedFieldIndex.DpBfId, true); }
			set	{ SetValue((int)DpBitFieldLocalizedFieldIndex.DpBfId, value); }
		}

		/// <summary> The FileLink property of the Entity DpBitFieldLocalized</summary>
		public virtual System.String FileLink
		{
			get { return (System.String)GetValue((int)DpBitFieldLocalizedFieldIndex.FileLink, true); }
			set	{ SetValue((int)DpBitFieldLocalizedFieldIndex.FileLink, value); }
		}

		/// <summary> The Locale property of the Entity DpBitFieldLocalized</summary>
		public virtual System.String Locale
		{
			get { return (System.String)GetValue((int)DpBitFieldLocalizedFieldIndex.Locale, true); }
			set	{ SetValue((int)DpBitFieldLocalizedFieldIndex.Locale, value); }
		}

		/// <summary> The Name property of the Entity DpBitFieldLocalized</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)DpBitFieldLocalizedFieldIndex.Name, true); }
			set	{ SetValue((int)DpBitFieldLocalizedFieldIndex.Name, value); }
		}

		/// <summary>Gets the id of the parent entity this localized entity belongs to</summary>
		public int LocalizedParentId
		{
			get { return (int)DpBfId; }
		}
		
		/// <summary>Gets the related entity of type 'DpBitField'</summary>
		public ILocalizableEntity ParentEntity
		{
			get { return (DpBitFieldEntity)this.DpBitField; }
		}

		/// <summary>Gets the culture object of this localized entity</summary>
		public System.Globalization.CultureInfo Culture
		{
			get { return new System.Globalization.CultureInfo(this.Locale); }
		}

		/// <summary>Gets / sets the Name field of this localized entity</summary>
		public string LocalizedName
		{
			get { return this.Name; }
			set { this.Name = value; }
		}

		/// <summary>Gets / sets the Description field of this localized entity</summary>
		public string LocalizedDescription
		{
			get { return this.Description; }
			set { this.Description = value; }
		}
		


		/// <summary> Represents the navigator which is mapped onto the association 'DpBitFieldLocalized.AppLocale - AppLocale.DpBitFieldsLocalized (m:1)'</summary>
		[System.ComponentModel.Browsable(true)]
		public virtual AppLocaleEntity AppLocale
		{
			get	{ return _appLocale; }
			set
			{
				if(base.IsDeserializing)
				{
					SetupSyncAppLocale(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "DpBitFieldsLocalized", "AppLocale", _appLocale, true);
				}
			}
		}
		
		/// <summary> Represents the navigator which is mapped onto the association 'DpBitFieldLocalized.DpBitField - DpBitField.DpBitFieldsLocalized (m:1)'</summary>
		[System.ComponentModel.Browsable(true)]
		public virtual DpBitFieldEntity DpBitField
		{
			get	{ return _dpBitField; }
			set
			{
				if(base.IsDeserializing)
				{
					SetupSyncDpBitField(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "DpBitFieldsLocalized", "DpBitField", _dpBitField, true);
				}
			}
		}

		/// <summary>Indicates whether this entity is in a hierarchy of any type</summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType 
		{ 
			get { return InheritanceHierarchyType.None;}
		}

		/// <summary>Indicates whether this entity is a subtype in any entity inheritance structure</summary>
		protected override bool LLBLGenProIsSubType 
		{ 
			get {return false;}
		}

		/// <summary>Wrapper for _entityTypeValue field, supporting LLBLGenProEntityTypeValue property.</summary>
        [Browsable(false), XmlIgnore]
		protected override int LLBLGenProEntityTypeValue
		{
			get { return (int)RENLEZA.DataAccess.Entities.EntityType.DpBitFieldLocalizedEntity; }
		}


		// __LLBLGENPRO_USER_CODE_REGION_START CustomEntityCode
		// __LLBLGENPRO_USER_CODE_REGION_END
		
		#region Custom Entity code

		// __LLBLGENPRO_USER_CODE_REGION_START CustomEntityCode2
		// __LLBLGENPRO_USER_CODE_REGION_END
		#endregion

		/// <summary>Container class for metadata constants for this class, mainly to be used for databinding. For the actual model field name constants, see the other region in this file.</summary>
		public static class MemberNames
		{
			/// <summary>Member name AppLocale.</summary>
			public static readonly string AppLocale = "AppLocale";
			
			/// <summary>Member name DpBitField.</summary>
			public static readonly string DpBitField = "DpBitField";

		}
	}
}

// __LLBLGENPRO_USER_CODE_REGION_START AdditionalNamespaces
// __LLBLGENPRO_USER_CODE_REGION_END
