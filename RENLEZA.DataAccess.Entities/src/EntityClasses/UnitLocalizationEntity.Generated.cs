using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

using SD.LLBLGen.Pro.ORMSupportClasses;


// __LLBLGENPRO_USER_CODE_REGION_START AdditionalNamespaces
// __LLBLGENPRO_USER_CODE_REGION_END
namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>Entity class which represents the entity 'UnitLocalization'.<br/><br/></summary>
	[Serializable]
	public class UnitLocalizationEntity : CommonEntityBase
		, IEntityLocalization
		, SD.LLBLGen.Pro.ORMSupportClasses.IEntity2
		
	{
		private AppLocaleEntity _appLocale;
		private UnitEntity _parentUnit;

		// __LLBLGENPRO_USER_CODE_REGION_START PrivateMembers
		// __LLBLGENPRO_USER_CODE_REGION_END

		/// <summary> Initializes the class members</summary>
		private void InitClassMembers()
		{
			// __LLBLGENPRO_USER_CODE_REGION_START InitClassMembers
			// __LLBLGENPRO_USER_CODE_REGION_END
		
			PerformDependencyInjection();
		
			OnInitClassMembersComplete();
		}


		// __LLBLGENPRO_USER_CODE_REGION_START MISC

		int IEntityLocalization.LocalizedParentId
		{
			get { return LocalizedParentId; }
		}

		public ILocalizableEntity ParentEntity
		{
			get { return ParentUnit; }
		}

		/// <summary>
		/// Gets the System.Globalization.CultureInfo that corresponds to this <see cref="UnitLocalizationEntity"/>'s <see cref="Locale"/> value.
		/// </summary>
		public System.Globalization.CultureInfo Culture
		{
			get { return new System.Globalization.CultureInfo(Locale); }
		}

        /// <summary>
        /// A string with no value (Unit entities currently don't provide a description).
        /// If any value is set, a <see cref="NotSupportedException"/> is thrown.
        /// </summary>
        public string LocalizedDescription
        {
            get { return string.Empty; }
            set { throw new NotSupportedException("Unit entities currently don't provide a description."); }
        }

		// __LLBLGENPRO_USER_CODE_REGION_END

		/// <summary>Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class or derived classes is constructed. </summary>
		static UnitLocalizationEntity()
		{
			SetupCustomPropertyHashtables();
		}

        /// <summary> CTor</summary>
		public UnitLocalizationEntity():base("UnitLocalizationEntity")
		{
			InitClassEmpty(null, null);
		}
		
		/// <summary> CTor</summary>
		/// <param name="fields">Fields object. The new entity will use this object as its Fields objects.</param>
		public UnitLocalizationEntity(IEntityFields2 fields):base("UnitLocalizationEntity")
		{
			InitClassEmpty(null, fields);
		}
		
		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this UnitLocalizationEntity</param>
		public UnitLocalizationEntity(IValidator validator):base("UnitLocalizationEntity")
		{
			InitClassEmpty(validator, null);
		}

		/// <summary> CTor</summary>
		/// <param name="localizedParentId">PK value for UnitLocalization which data should be fetched into this UnitLocalization object</param>
		/// <param name="locale">PK value for UnitLocalization which data should be fetched into this UnitLocalization object</param>
		public UnitLocalizationEntity(System.Int16 localizedParentId, System.String locale):base("UnitLocalizationEntity")
		{
			InitClassEmpty(null, null);
			this.LocalizedParentId = localizedParentId;
			this.Locale = locale;
		}

		/// <summary> CTor</summary>
		/// <param name="localizedParentId">PK value for UnitLocalization which data should be fetched into this UnitLocalization object</param>
		/// <param name="locale">PK value for UnitLocalization which data should be fetched into this UnitLocalization object</param>
		/// <param name="validator">The custom validator object for this UnitLocalizationEntity</param>
		public UnitLocalizationEntity(System.Int16 localizedParentId, System.String locale, IValidator validator):base("UnitLocalizationEntity")
		{
			InitClassEmpty(validator, null);
			this.LocalizedParentId = localizedParentId;
			this.Locale = locale;
		}
		
		/// <summary> CTor for deserialization</summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2230:UseProperSerializationConstructorAccessibility", Justification="This since the framework is only calling this constructor")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected UnitLocalizationEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast)
			{
				this._appLocale = (AppLocaleEntity)info.GetValue("_appLocale", typeof(AppLocaleEntity));
				if(this._appLocale!=null)
				{
					this._appLocale.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this._parentUnit = (UnitEntity)info.GetValue("_parentUnit", typeof(UnitEntity));
				if(this._parentUnit!=null)
				{
					this._parentUnit.AfterSave+=new EventHandler(OnEntityAfterSave);
				}

				// __LLBLGENPRO_USER_CODE_REGION_START DeserializationConstructor

				// __LLBLGENPRO_USER_CODE_REGION_END
				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}



		/// <summary>Performs the desync setup when a FK field changed value. This method will look up all FK fields mapped to the related entity through this relation (if set) and will reset them</summary>
		/// <param name="fieldIndex">Index of the field which was modified.</param>
		protected override void PerformDesyncSetupFKFieldChange(Int32 fieldIndex)
		{
			switch((UnitLocalizationFieldIndex)fieldIndex)
			{
				case UnitLocalizationFieldIndex.LocalizedParentId:
					DesetupSyncParentUnit(true, false);
					break;
				case UnitLocalizationFieldIndex.Locale:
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
					{
						this.AppLocale = (AppLocaleEntity)entity;
						break;
					}
				case "ParentUnit":
					{
						this.ParentUnit = (UnitEntity)entity;
						break;
					}
				default:
					{
						this.OnSetRelatedEntityProperty(propertyName, entity);
						break;
					}
			}
		}
		
		/// <summary>Gets the relations of this entity for the field specified.</summary>
		/// <param name="fieldName">Name of the field of this entity to get the relations for</param>
		/// <returns>RelationCollection with the relations for the field specified.</returns>
		protected override RelationCollection GetRelationsForFieldOfType(String fieldName)
		{
			return UnitLocalizationEntity.GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relations this entity has for the field specified.</summary>
		/// <param name="fieldName">Name of the field of this entity to get the relations for</param>
		/// <returns>RelationCollection with the relations for the field specified.</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "AppLocale":
					toReturn.Add(UnitLocalizationEntity.Relations.AppLocaleEntityUsingLocale);
					break;
				case "ParentUnit":
					toReturn.Add(UnitLocalizationEntity.Relations.UnitEntityUsingLocalizedParentId);
					break;
				default:
					break;
			}
			return toReturn;
		}

#if !CF
		/// <summary> Determines whether the relations collection contains one-way relations with the name specified.</summary>
		/// <returns>true if the one way relations collection contains relation(s) with the name specified, otherwise false</returns>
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
#endif

		/// <summary> Sets the related entity property to the entity specified.</summary>
		/// <param name="relatedEntity">Entity to set as an related entity</param>
		/// <param name="fieldName">Name of the property.</param>
		/// <remarks>Used by EntityCollection.RemovedEntitiesTracker only. Use SetRelatedEntityProperty for all other purposes</remarks>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppLocale":
					SetupSyncAppLocale(relatedEntity);
					break;
				case "ParentUnit":
					SetupSyncParentUnit(relatedEntity);
					break;
				default:
					break;
			}
		}
		
		/// <summary>Unsets the related entity property to the entity specified. If the property is a collection, it will remove the entity specified from that collection</summary>
		/// <param name="relatedEntity">Entity to unset</param>
		/// <param name="fieldName">Name of the property.</param>
		/// <param name="signalRelatedEntityManyToOne">if set to true it will notify the manytoone related entity</param>
		/// <remarks>Used by EntityCollection.RemovedEntitiesTracker only. Use SetRelatedEntityProperty for all other purposes</remarks>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AppLocale":
					DesetupSyncAppLocale(false, true);
					break;
				case "ParentUnit":
					DesetupSyncParentUnit(false, true);
					break;
				default:
					break;
			}
		}

		/// <summary> Gets a list of all entities this entity references natively. May contain double entities if the references are mapped on different fields.</summary>
		/// <returns>List with referenced entities (many to one).</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification="Considered unfeasible due to the amount of code which will break. Check with architecture for impact of code.")]
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependingRelatedEntities()
		{
			List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
			return toReturn;
		}
		
		/// <summary> Gets a list of all entities this entity is referenced by. Includes 1:1/m:1 and 1:n reflexive related entities</summary>
		/// <returns>List with entities this entity is referenced by (1:1/m:1 and 1:n).</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification="Considered unfeasible due to the amount of code which will break. Check with architecture for impact of code.")]
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependentRelatedEntities()
		{
			List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
			if(this._appLocale!=null)
			{
				toReturn.Add(this._appLocale);
			}
			if(this._parentUnit!=null)
			{
				toReturn.Add(this._parentUnit);
			}
			return toReturn;
		}
		
		/// <summary> Gets a list of all entity collections stored as member variables in this entity. </summary>
		/// <returns>List with member entity collections.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification="Considered unfeasible due to the amount of code which will break. Check with architecture for impact of code.")]
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> GetMemberEntityCollections()
		{
			List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> toReturn = new List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2>();
			return toReturn;
		}
		
		/// <summary> Adds the related entities of this entity instance to the serialization info.</summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast)
			{
				info.AddValue("_appLocale", (!this.MarkedForDeletion?_appLocale:null));
				info.AddValue("_parentUnit", (!this.MarkedForDeletion?_parentUnit:null));
			
				// __LLBLGENPRO_USER_CODE_REGION_START GetObjectInfo
				// __LLBLGENPRO_USER_CODE_REGION_END
			}
			base.GetObjectData(info, context);
		}
		
		/// <summary> Gets all the relations this entity type has to other entities.</summary>
		/// <returns>List with all the relations of this entity type.</returns>
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			return new UnitLocalizationRelations().GetAllRelations();
		}


		/// <summary> Gets an instance of the RelationPredicateBucket type which represents the filter for this entity's relation to AppLocaleEntity ('AppLocale'), which could be used to construct a variety of query constructs.</summary>
		/// <returns>A valid IRelationPredicateBucket instance.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoAppLocale()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppLocaleFields.LocaleId, null,  SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, (Object)this.Locale));
			return bucket;
		}

		/// <summary> Gets an instance of the RelationPredicateBucket type which represents the filter for this entity's relation to UnitEntity ('ParentUnit'), which could be used to construct a variety of query constructs.</summary>
		/// <returns>A valid IRelationPredicateBucket instance.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoParentUnit()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(UnitFields.UnitId, null,  SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, (Object)this.LocalizedParentId));
			return bucket;
		}

		
		/// <summary> Creates a new IEntityFactory2 instance which is capable of producing instances of EntityBase implementations of this type.</summary>
		/// <returns>new IEntityFactory2 instance</returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(UnitLocalizationEntityFactory));
		}

		/// <summary>Adds all member entity collections which should be persisted to the queue passed</summary>
		/// <param name="collectionsQueue">The queue to add the member entity collections to</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
		}
		
		/// <summary>Processes the entity collections in the queue specified as member entity collections of this entity</summary>
		/// <param name="collectionsQueue">The queue to process the member entity collections from</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
		}
		
		/// <summary>Determines whether there are populated member entity collections</summary>
		/// <returns>true if there are member entity collections holding entities inside them, otherwise false</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}
		
		/// <summary>Creates all member entity collections which are available, and puts them in the queue as specified by the parameters</summary>
		/// <param name="collectionsQueue">The queue to put the member entity collections in</param>
		/// <param name="requiredQueue">A queue of boolean which indicates per collection in collectionsQueue what the value for required has to be after construction. Doesn't take the current value of required in a collection as input.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
		}
		
		/// <summary> Gets all related data objects, stored by name.</summary>
		/// <returns>Dictionary with per name the related referenced data element.</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("AppLocale", _appLocale);
			toReturn.Add("ParentUnit", _parentUnit);
			return toReturn;
		}

		#region Custom Property Hashtable Setup



		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties. </summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocalizedParentId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Locale", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("LocalizedName", fieldHashtable);
		}
		#endregion



		/// <summary> Removes the sync logic for member _appLocale</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAppLocale(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity( _appLocale, new PropertyChangedEventHandler( OnAppLocalePropertyChanged ), "AppLocale", UnitLocalizationEntity.Relations.AppLocaleEntityUsingLocale, true, signalRelatedEntity, "UnitLocalizations", resetFKFields, new int[] { (int)UnitLocalizationFieldIndex.Locale } );
			this._appLocale = null;
		}
		
		/// <summary> setups the sync logic for member _appLocale</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncAppLocale(IEntityCore relatedEntity)
		{
			if(_appLocale!=relatedEntity)
			{
				DesetupSyncAppLocale(true, true);
				_appLocale = (AppLocaleEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity( _appLocale, new PropertyChangedEventHandler( OnAppLocalePropertyChanged ), "AppLocale", StaticUnitLocalizationRelations.AppLocaleEntityUsingLocaleStatic, true, new string[] { } );
			}
		}

		/// <summary>Handles property change notifications which are forwarded from the related entity of type AppLocaleEntity</summary>
		/// <param name="sender">sender of the notification</param>
		/// <param name="e">property changed event arguments</param>
		private void OnAppLocalePropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			switch ( e.PropertyName )
			{
				default:
					break;
			}
		}




		/// <summary> Removes the sync logic for member _parentUnit</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncParentUnit(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity( _parentUnit, new PropertyChangedEventHandler( OnParentUnitPropertyChanged ), "ParentUnit", UnitLocalizationEntity.Relations.UnitEntityUsingLocalizedParentId, true, signalRelatedEntity, "Localizations", resetFKFields, new int[] { (int)UnitLocalizationFieldIndex.LocalizedParentId } );
			this._parentUnit = null;
		}
		
		/// <summary> setups the sync logic for member _parentUnit</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncParentUnit(IEntityCore relatedEntity)
		{
			if(_parentUnit!=relatedEntity)
			{
				DesetupSyncParentUnit(true, true);
				_parentUnit = (UnitEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity( _parentUnit, new PropertyChangedEventHandler( OnParentUnitPropertyChanged ), "ParentUnit", StaticUnitLocalizationRelations.UnitEntityUsingLocalizedParentIdStatic, true, new string[] { } );
			}
		}

		/// <summary>Handles property change notifications which are forwarded from the related entity of type UnitEntity</summary>
		/// <param name="sender">sender of the notification</param>
		/// <param name="e">property changed event arguments</param>
		private void OnParentUnitPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			switch ( e.PropertyName )
			{
				default:
					break;
			}
		}










		/// <summary> Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">(optional) The custom validator object for the UnitLocalizationEntity</param>
		/// <param name="fields">IEntityFields2 instance for this entity; if null, new fields are created</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			InitClassMembers();

			// __LLBLGENPRO_USER_CODE_REGION_START InitClassEmpty
			// __LLBLGENPRO_USER_CODE_REGION_END
			
			OnInitialized();
		}

		/// <summary>Collects the relations supported by this class.</summary>
		public static UnitLocalizationRelations Relations
		{
			get	{ return new UnitLocalizationRelations(); }
		}

		/// <summary>Returns a hashtable of custom properties for the entity type which belongs to this instance.</summary>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties; }
		}

		/// <summary>Returns a hashtable of custom properties for the fields of the entity which belongs to this instance.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}

		/// <summary> Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'AppLocale' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathAppLocale
		{
			get	{ return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppLocaleEntityFactory))), (IEntityRelation)GetRelationsForField("AppLocale")[0], (int)RENLEZA.DataAccess.Entities.EntityType.UnitLocalizationEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, 0, null, null, null, null, "AppLocale", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne); }
		}

		/// <summary> Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'Unit' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathParentUnit
		{
			get	{ return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UnitEntityFactory))), (IEntityRelation)GetRelationsForField("ParentUnit")[0], (int)RENLEZA.DataAccess.Entities.EntityType.UnitLocalizationEntity, (int)RENLEZA.DataAccess.Entities.EntityType.UnitEntity, 0, null, null, null, null, "ParentUnit", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne); }
		}
		
		/// <summary> Gets the customproperties of the entity type for this entity instance</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType { get { return UnitLocalizationEntity.CustomProperties; } }
	
		/// <summary> Gets the customproperties of the entity type fields for this entity instance</summary>
		[Browsable(false), XmlIgnore]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType { get { return UnitLocalizationEntity.FieldsCustomProperties; } }

		/// <summary> The LocalizedParentId property of the Entity UnitLocalization<br/><br/></summary>
		/// <remarks>Mapped on  table field: "UnitLocalization"."LocalizedParentId".<br/>Table field type characteristics (type, precision, scale, length): SmallInt, 5, 0, 0.<br/>Table field behavior characteristics (is nullable, is readonly): Not Nullable, Not ReadOnly</remarks>
		public virtual System.Int16 LocalizedParentId
		{
			get { return (System.Int16)GetValue((int)UnitLocalizationFieldIndex.LocalizedParentId, true); }
			set	{ SetValue((int)UnitLocalizationFieldIndex.LocalizedParentId, value); }
		}

		/// <summary> The Locale property of the Entity UnitLocalization<br/><br/></summary>
		/// <remarks>Mapped on  table field: "UnitLocalization"."Locale".<br/>Table field type characteristics (type, precision, scale, length): NVarChar, 0, 0, 10.<br/>Table field behavior characteristics (is nullable, is readonly): Not Nullable, Not ReadOnly</remarks>
		public virtual System.String Locale
		{
			get { return (System.String)GetValue((int)UnitLocalizationFieldIndex.Locale, true); }
			set	{ SetValue((int)UnitLocalizationFieldIndex.Locale, value); }
		}

		/// <summary> The LocalizedName property of the Entity UnitLocalization<br/><br/></summary>
		/// <remarks>Mapped on  table field: "UnitLocalization"."LocalizedName".<br/>Table field type characteristics (type, precision, scale, length): NVarChar, 0, 0, 100.<br/>Table field behavior characteristics (is nullable, is readonly): Not Nullable, Not ReadOnly</remarks>
		public virtual System.String LocalizedName
		{
			get { return (System.String)GetValue((int)UnitLocalizationFieldIndex.LocalizedName, true); }
			set	{ SetValue((int)UnitLocalizationFieldIndex.LocalizedName, value); }
		}

		/// <summary> Gets / sets the related entity of type 'AppLocaleEntity' which has to be set using a fetch action earlier. If not set, fetching this property won't succeed.<br/><br/></summary>
		[System.ComponentModel.Browsable(true)]
		public virtual AppLocaleEntity AppLocale
		{
			get
			{
				return _appLocale;
			}
			set
			{
				if(base.IsDeserializing)
				{
					SetupSyncAppLocale(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "UnitLocalizations", "AppLocale", _appLocale, true); 
				}
			}
		}

		/// <summary> Gets / sets the related entity of type 'UnitEntity' which has to be set using a fetch action earlier. If not set, fetching this property won't succeed.<br/><br/></summary>
		[System.ComponentModel.Browsable(true)]
		public virtual UnitEntity ParentUnit
		{
			get
			{
				return _parentUnit;
			}
			set
			{
				if(base.IsDeserializing)
				{
					SetupSyncParentUnit(value);
				}
				else
				{
					SetSingleRelatedEntityNavigator(value, "Localizations", "ParentUnit", _parentUnit, true); 
				}
			}
		}


		/// <summary>Gets the type of the hierarchy this entity is in. </summary>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			get { return SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType.None;}
		}
				
		/// <summary>Returns true if this entity instance is a subtype in an inheritance hierarchy.</summary>
		protected override bool LLBLGenProIsSubType { get { return false;}}

		/// <summary>Gets the value of the LLBLGenProEntityTypeValue property. This property is used for  inheritance hierarchies. Values which are not
		/// overlapping with TypeDefaultValue are used to drive the entity creation in template code.</summary>
		[Browsable(false), XmlIgnore]
		protected override int LLBLGenProEntityTypeValue 
		{ 
			get { return (int)RENLEZA.DataAccess.Entities.EntityType.UnitLocalizationEntity;}
		}

		/// <summary>
		/// MemberNames class, which enumerates all the public member names of this Entity for quick reference.
		/// </summary>
		public static class MemberNames
		{
			/// <summary>Member name AppLocale.</summary>
			public static readonly string AppLocale = "AppLocale";
			/// <summary>Member name ParentUnit.</summary>
			public static readonly string ParentUnit = "ParentUnit";
		}
	}
}
