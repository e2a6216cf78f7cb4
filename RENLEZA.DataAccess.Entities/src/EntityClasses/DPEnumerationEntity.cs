using System;
using System.Xml.Serialization;
using System.Linq;
using System.ComponentModel;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>Entity class which represents the entity 'DPEnumeration'.<br/><br/></summary>
	[Serializable]
	public class DPEnumerationEntity : CommonEntityBase
	{
		private AppLocaleEntity _appLocale;
		private EnumEntity _enum;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		static DPEnumerationEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary> CTor</summary>
		public DPEnumerationEntity():base("DPEnumerationEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary> CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public DPEnumerationEntity(IEntityFields2 fields):base("DPEnumerationEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this DPEnumerationEntity</param>
		public DPEnumerationEntity(IValidator validator):base("DPEnumerationEntity")
		{
			InitClassEmpty(validator, null);
		}


		/// <summary> CTor</summary>
		/// <param name="enumId">PK value for DPEnumeration which data should be fetched into this DPEnumeration object</param>
		/// <param name="enumIndex">PK value for DPEnumeration which data should be fetched into this DPEnumeration object</param>
		/// <param name="locale">PK value for DPEnumeration which data should be fetched into this DPEnumeration object</param>
		public DPEnumerationEntity(System.Int32 enumId, System.Int16 enumIndex, System.String locale):base("DPEnumerationEntity")
		{
			InitClassEmpty(null, null);
			this.EnumId = enumId;
			this.EnumIndex = enumIndex;
			this.Locale = locale;
		}

		/// <summary> CTor</summary>
		/// <param name="enumId">PK value for DPEnumeration which data should be fetched into this DPEnumeration object</param>
		/// <param name="enumIndex">PK value for DPEnumeration which data should be fetched into this DPEnumeration object</param>
		/// <param name="locale">PK value for DPEnumeration which data should be fetched into this DPEnumeration object</param>
		/// <param name="validator">The custom validator object for this DPEnumerationEntity</param>
		public DPEnumerationEntity(System.Int32 enumId, System.Int16 enumIndex, System.String locale, IValidator validator):base("DPEnumerationEntity")
		{
			InitClassEmpty(validator, null);
			this.EnumId = enumId;
			this.EnumIndex = enumIndex;
			this.Locale = locale;
		}
			
		/// <summary> Protected constructor, for binary deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected DPEnumerationEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_appLocale = (AppLocaleEntity)info.GetValue("_appLocale", typeof(AppLocaleEntity));
				if(_appLocale!=null)
				{
					_appLocale.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_enum = (EnumEntity)info.GetValue("_enum", typeof(EnumEntity));
				if(_enum!=null)
				{
					_enum.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}


		/// <summary>Performs the desync setup when a FK field has been set.</summary>
		/// <param name="fieldIndex">Index of the field.</param>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((DPEnumerationFieldIndex)fieldIndex)
			{
				case DPEnumerationFieldIndex.EnumId:
					DesetupSyncEnum(true, false);
					break;
				case DPEnumerationFieldIndex.Locale:
					DesetupSyncAppLocale(true, false);
					break;
				case DPEnumerationFieldIndex.EnumIndex:
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}


		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "AppLocale":
					this.AppLocale = (AppLocaleEntity)entity;
					break;
				case "Enum":
					this.Enum = (EnumEntity)entity;
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}
		
		/// <summary>Gets the relations for field which is of the type EntityRelation. This method is used for fields which are of the type EntityRelation. For all other cases it will return en empty relation collection.</summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>RelationCollection with the relations for this field.</returns>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return GetRelationsForField(fieldName);
		}
	
		/// <summary>Gets the relations for field which is of the type EntityRelation. This method is used for fields which are of the type EntityRelation. For all other cases it will return en empty relation collection.</summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>RelationCollection with the relations for this field</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			var toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "AppLocale":
					toReturn.Add(DPEnumerationEntity.Relations.AppLocaleEntityUsingLocale);
					break;
				case "Enum":
					toReturn.Add(DPEnumerationEntity.Relations.EnumEntityUsingEnumId);
					break;
				default: break;
			}
			return toReturn;
		}
		
		/// <summary>Checks whether the relation mapping the property with the name specified is a one way relation, and returns true if so. If it returns false, the relation is a two-way relation</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>true if the relation is a one way relation, false otherwise.</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfOneWayRelations = 0;
			switch(propertyName)
			{
				case null:
					// property name is null. We have to obtain ALL two-way relations, so the number of one-way relations is 0.
					break;
			
				default:
					return base.CheckOneWayRelations(propertyName);
			}
			return (numberOfOneWayRelations > 0) || base.CheckOneWayRelations(null);
		}

		/// <summary>Sets the related entity property to the entity specified. </summary>
		/// <param name="relatedEntity">The related entity.</param>
		/// <param name="fieldName">Name of the field.</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppLocale":
					SetupSyncAppLocale(relatedEntity);
					break;
				case "Enum":
					SetupSyncEnum(relatedEntity);
					break;
				default:
					break;
			}
		}
	
		/// <summary>Unsets the related entity property to the entity specified.</summary>
		/// <param name="relatedEntity">The related entity.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="signalRelatedEntityManyToOne">if set to true it will notify the manytoone side, if applicable.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AppLocale":
					DesetupSyncAppLocale(false, true);
					break;
				case "Enum":
					DesetupSyncEnum(false, true);
					break;
				default:
					break;
			}
		}
		
		/// <summary> Gets all related data objects, mapped on the name of the navigator as it's used by prefetch path. Rules: only entity references are returned which are currently set (so not Null). </summary>
		/// <returns>Dictionary with per member name (key) the related referenced entity (value).</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			var toReturn = new Dictionary<string, object>();
			toReturn.Add(DPEnumerationEntity.MemberNames.AppLocale, _appLocale);
			toReturn.Add(DPEnumerationEntity.MemberNames.Enum, _enum);
			return toReturn;
		}
	
		/// <summary>Gets a list of all entity cores which directly depend on this entity. Use with care, this method will only return the directly related entities.</summary>
		/// <returns>Entity cores which depend on this entity.</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			var toReturn = new List<IEntity2>();
			return toReturn;
		}
	
		/// <summary>Gets a list of all entity cores which are depended upon by this entity. Use with care, this method will only return the directly related entities.</summary>
		/// <returns>Entity cores which are depended upon by this entity.</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			var toReturn = new List<IEntity2>();
			if(_appLocale!=null)
			{
				toReturn.Add(_appLocale);
			}
			if(_enum!=null)
			{
				toReturn.Add(_enum);
			}
			return toReturn;
		}
	
		/// <summary>Gets a list of all member entity collections, stored in members in this entity.</summary>
		/// <returns>List with references to all member entity collections, stored in members in this entity.</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			var toReturn = new List<IEntityCollection2>();
			return toReturn;
		}

		/// <summary>Fills the passed in SerializationInfo with the complete content of this object. Used by base class.</summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_appLocale", (!this.MarkedForDeletion?_appLocale:null));
				info.AddValue("_enum", (!this.MarkedForDeletion?_enum:null));
			}
			base.GetObjectData(info, context);
		}
		
		/// <summary>Returns a collection with all relations mapped in this entity.</summary>
		/// <returns>A list with all relation objects of this entity.</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new DPEnumerationRelations().GetAllRelations();
		}

		/// <summary>Gets a predicate expression bucket containing all predicates to filter out the related entities when fetching a related entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoAppLocale()
		{
			var bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppLocaleFields.LocaleId, null, ComparisonOperator.Equal, this.Locale));
			return bucket;
		}
	
		/// <summary>Gets a predicate expression bucket containing all predicates to filter out the related entities when fetching a related entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoEnum()
		{
			var bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(EnumFields.EnumId, null, ComparisonOperator.Equal, this.EnumId));
			return bucket;
		}
		
		/// <summary>Creates an entity factory for this entity type</summary>
		/// <returns></returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(DPEnumerationEntityFactory));
		}

		/// <summary>Method which will construct a queue of all the member collections which have to be refetched.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary>Method used by RefetchEntityCollections to get the next collection to refetch. </summary>
		/// <param name="collectionsQueue">Queue with collections to refetch.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
		}



		/// <summary>Determines whether this entity has populated member entity collections</summary>
		/// <returns>
		/// 	<c>true</c> if this entity has has populated member entity collections; otherwise, <c>false</c>.
		/// </returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool toReturn = false;
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>Method used by RefetchEntityCollections, used to construct / fill the queue with sub elements which need a refetch action. Needed for recursive fetch methods.</summary>
		/// <param name="collectionsQueue">Queue with collections to refetch.</param>
		/// <param name="requiredQueue">Queue with boolean values to control which member collection will actually be refetched. A value of true signals a refetch.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
		}


		#region Class Property Declarations
		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();

			OnInitClassMembersComplete();
		}

		/// <summary> Setups the custom property hashtables.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> fieldHashtable;
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("EnumId", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("EnumIndex", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("Locale", fieldHashtable);
			fieldHashtable = new Dictionary<string, string>();
			_fieldsCustomProperties.Add("EnumName", fieldHashtable);
		}

		/// <summary>Removes the sync logic for member _appLocale</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will also reset the FK fields pointing to the related entity</param>
		private void DesetupSyncAppLocale(bool signalRelatedEntity, bool resetFKFields)
		{
			base.PerformDesetupSyncRelatedEntity(_appLocale, new PropertyChangedEventHandler( OnAppLocalePropertyChanged ), "AppLocale", StaticDPEnumerationRelations.AppLocaleEntityUsingLocaleStatic, true, signalRelatedEntity, "Dpenumeration", resetFKFields, new int[] { (int)DPEnumerationFieldIndex.Locale } );
			_appLocale = null;
		}
		
		/// <summary>setups the sync logic for member _appLocale</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncAppLocale(IEntityCore relatedEntity)
		{
			if(_appLocale!=relatedEntity)
			{
				DesetupSyncAppLocale(true, true);
				_appLocale = (AppLocaleEntity)relatedEntity;
				base.PerformSetupSyncRelatedEntity( _appLocale, new PropertyChangedEventHandler( OnAppLocalePropertyChanged ), "AppLocale", StaticDPEnumerationRelations.AppLocaleEntityUsingLocaleStatic, true, new string[] {  } );
			}
		}
		
		/// <summary>Handles property changed events of the related entity of type 'AppLocaleEntity'. These events are made visible through the PropertyChanged event of this instance</summary>
		/// <param name="sender">The object which fired the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void OnAppLocalePropertyChanged(object sender, PropertyChangedEventArgs e)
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
			base.PerformDesetupSyncRelatedEntity(_enum, new PropertyChangedEventHandler( OnEnumPropertyChanged ), "Enum", StaticDPEnumerationRelations.EnumEntityUsingEnumIdStatic, true, signalRelatedEntity, "DPEnumeration", resetFKFields, new int[] { (int)DPEnumerationFieldIndex.EnumId } );
			_enum = null;
		}
		
		/// <summary>setups the sync logic for member _enum</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityType</param>
		private void SetupSyncEnum(IEntityCore relatedEntity)
		{
			if(_enum!=relatedEntity)
			{
				DesetupSyncEnum(true, true);
				_enum = (EnumEntity)relatedEntity;
				base.PerformSetupSyncRelatedEntity( _enum, new PropertyChangedEventHandler( OnEnumPropertyChanged ), "Enum", StaticDPEnumerationRelations.EnumEntityUsingEnumIdStatic, true, new string[] {  } );
			}
		}
		
		/// <summary>Handles property changed events of the related entity of type 'EnumEntity'. These events are made visible through the PropertyChanged event of this instance</summary>
		/// <param name="sender">The object which fired the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void OnEnumPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}




	
		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this DPEnumerationEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			this.Fields = fields ?? CreateFields();
			this.Validator = validator;
			InitClassMembers();

			OnInitialized();
		}
		


		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static DPEnumerationRelations Relations
		{
			get	{ return new DPEnumerationRelations(); }
		}

		/// <summary>The CustomProperties for this entity type</summary>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties;}
		}

		/// <summary> Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'AppLocale' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathAppLocale
		{
			get	{ return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppLocaleEntityFactory))), (IEntityRelation)GetRelationsForField("AppLocale")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DPEnumerationEntity, (int)RENLEZA.DataAccess.Entities.EntityType.AppLocaleEntity, 0, null, null, null, null, "AppLocale", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne); }
		}
		/// <summary> Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'Enum' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathEnum
		{
			get	{ return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(EnumEntityFactory))), (IEntityRelation)GetRelationsForField("Enum")[0], (int)RENLEZA.DataAccess.Entities.EntityType.DPEnumerationEntity, (int)RENLEZA.DataAccess.Entities.EntityType.EnumEntity, 0, null, null, null, null, "Enum", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne); }
		}
		/// <summary>Returns the custom properties defined in the element in the ElementCustomProperties for this entity</summary>
		[Browsable(false)]
		[XmlIgnore]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			get	{ return DPEnumerationEntity.CustomProperties;}
		}
		
		/// <summary>The custom properties for the type of this entity instance.</summary>
		/// <remarks>The data returned from this property should be considered read-only: it is not thread safe to alter this data at runtime.</remarks>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties;}
		}

		/// <summary>The custom properties for the type of this entity instance.</summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get	{ return DPEnumerationEntity.FieldsCustomProperties;}
		}

		/// <summary>The index of the related EntityType. </summary>
		[XmlIgnore]
		[Browsable(false)]
		protected override int LLBLGenProEntityTypeValue 
		{ 
			get { return (int)RENLEZA.DataAccess.Entities.EntityType.DPEnumerationEntity; } 
		}

#endregion

		
		/// <summary>Determines whether this entity is a subtype</summary>
		/// <returns>true if this entity is a subtype, false otherwise</returns>
		protected override bool LLBLGenProIsSubType
		{
			get {return false; }
		}

		/// <summary>Gets the type of the hierarchy this entity is in. </summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			get { return InheritanceHierarchyType.None; }
		}

		/// <summary>Gets / sets related entity of type 'AppLocaleEntity' and the property 'AppLocale'.</summary>
		[ Browsable ( true ) ]
		public virtual AppLocaleEntity AppLocale
		{
			get { return _appLocale; }
			set
			{
				if(IsDeserializing)
				{
					SetupSyncAppLocale(value);
				}
				else
				{
					base.SetSingleRelatedEntityNavigator(value, "Dpenumeration", "AppLocale", _appLocale, true);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'EnumEntity' and the property 'Enum'.</summary>
		[ Browsable ( true ) ]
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
					base.SetSingleRelatedEntityNavigator(value, "DPEnumeration", "Enum", _enum, true);
				}
			}
		}


		/// <summary> Gets / sets the value of the field EnumId. <br/><br/>
		/// If set to null, the value for this property will be reset to it's default value. If no default value is available, the field will be
		/// set to the default value of the .NET Type of this property. If the field is not nullable and the value is set to null, a .NET exception will
		/// be thrown.</summary>
		public virtual System.Int32 EnumId
		{
			get { return (System.Int32)GetValue((int)DPEnumerationFieldIndex.EnumId, true);}
			set	{ SetValue((int)DPEnumerationFieldIndex.EnumId, value);}
		}


		/// <summary> Gets / sets the value of the field EnumIndex. <br/><br/>
		/// If set to null, the value for this property will be reset to it's default value. If no default value is available, the field will be
		/// set to the default value of the .NET Type of this property. If the field is not nullable and the value is set to null, a .NET exception will
		/// be thrown.</summary>
		public virtual System.Int16 EnumIndex
		{
			get { return (System.Int16)GetValue((int)DPEnumerationFieldIndex.EnumIndex, true);}
			set	{ SetValue((int)DPEnumerationFieldIndex.EnumIndex, value);}
		}


		/// <summary> Gets / sets the value of the field Locale. <br/><br/>
		/// If set to null, the value for this property will be reset to it's default value. If no default value is available, the field will be
		/// set to the default value of the .NET Type of this property. If the field is not nullable and the value is set to null, a .NET exception will
		/// be thrown.</summary>
		public virtual System.String Locale
		{
			get { return (System.String)GetValue((int)DPEnumerationFieldIndex.Locale, true);}
			set	{ SetValue((int)DPEnumerationFieldIndex.Locale, value);}
		}


		/// <summary> Gets / sets the value of the field EnumName. <br/><br/>
		/// If set to null, the value for this property will be reset to it's default value. If no default value is available, the field will be
		/// set to the default value of the .NET Type of this property. If the field is not nullable and the value is set to null, a .NET exception will
		/// be thrown.</summary>
		public virtual System.String EnumName
		{
			get { return (System.String)GetValue((int)DPEnumerationFieldIndex.EnumName, true);}
			set	{ SetValue((int)DPEnumerationFieldIndex.EnumName, value);}
		}


		/// <summary>Member names class. Used by prefetch path.</summary>
		public static class MemberNames
		{
			/// <summary>Member name AppLocale</summary>
			public static readonly string AppLocale = "AppLocale";
			/// <summary>Member name Enum</summary>
			public static readonly string Enum = "Enum";
		}


	}
}
