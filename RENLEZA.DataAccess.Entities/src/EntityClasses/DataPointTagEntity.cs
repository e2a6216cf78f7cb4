using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	///<summary>
	///Represents an instance of the type 'DataPointTagEntity'. This class is part of the CT.DataAccess.Entities.EntityClasses namespace and is used in an ORM ([Upgrade to LLBLGen Pro v4.0] Adapter with Linq Support)  (http://www.llblgen.com/tinyorm).<br />
	///</summary>
	[Serializable()]
	public class DataPointTagEntity : CommonEntityBase, IEntityTag, IWriteableEntity
	{
		private AppTagEntity _appTag;
		private DataPointEntity _dataPoint;

		private static System.Collections.Generic.Dictionary<string, string> _customProperties;
		private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary>All names of fields mapped onto a relation. Usable for in-memory filtering</summary>
		public static partial class MemberNames
		{
			/// <summary>Member name AppTag</summary>
			public static readonly string AppTag = "AppTag";
			/// <summary>Member name DataPoint</summary>
			public static readonly string DataPoint = "DataPoint";
		}

		static DataPointTagEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>Initializes a new instance of the <see cref="DataPointTagEntity"/> class.</summary>
		public DataPointTagEntity() : base("DataPointTagEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary>Initializes a new instance of the <see cref="DataPointTagEntity"/> class</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public DataPointTagEntity(IEntityFields2 fields) : base("DataPointTagEntity")
		{
			InitClassEmpty(null, fields);
		}	
				
		/// <summary>Initializes a new instance of the <see cref="DataPointTagEntity"/> class.</summary>
		/// <param name="validator">The custom validator object for this DataPointTagEntity</param>
		public DataPointTagEntity(IValidator validator) : base("DataPointTagEntity")
		{
			InitClassEmpty(validator, null);
		}

		/// <summary>Initializes a new instance of the <see cref="DataPointTagEntity"/> class.</summary>
		/// <param name="dataPointId">PK value for DataPointTag which data should be fetched into this DataPointTag object</param>
		/// <param name="appTagId">PK value for DataPointTag which data should be fetched into this DataPointTag object</param>
		public DataPointTagEntity(System.Int32 dataPointId, System.Int32 appTagId) : base("DataPointTagEntity")
		{
			InitClassEmpty(null, null);
			this.DataPointId = dataPointId;
			this.AppTagId = appTagId;
		}
		
		/// <summary>Initializes a new instance of the <see cref="DataPointTagEntity"/> class.</summary>
		/// <param name="dataPointId">PK value for DataPointTag which data should be fetched into this DataPointTag object</param>
		/// <param name="appTagId">PK value for DataPointTag which data should be fetched into this DataPointTag object</param>
		/// <param name="validator">The custom validator object for this DataPointTagEntity</param>
		public DataPointTagEntity(System.Int32 dataPointId, System.Int32 appTagId, IValidator validator) : base("DataPointTagEntity")
		{
			InitClassEmpty(validator, null);
			this.DataPointId = dataPointId;
			this.AppTagId = appTagId;
		}

		/// <summary>Required for Serialization support.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected DataPointTagEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_appTag = (AppTagEntity)info.GetValue("_appTag", typeof(AppTagEntity));
				if(_appTag!=null)
				{
					_appTag.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_dataPoint = (DataPointEntity)info.GetValue("_dataPoint", typeof(DataPointEntity));
				if(_dataPoint!=null)
				{
					_dataPoint.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}

			// __LLBLGENPRO_USER_CODE_REGION_START DeserializationConstructor
			// __LLBLGENPRO_USER_CODE_REGION_END
		}	

		/// <summary>Performs a desync setup of the FK fields which represent the relation represented by the field passed in. Used by RelatedEntityValueFieldsSynchronizationManager to get rid of the stored sync logic inside the entity's fields. (which is obsolete)</summary>
		/// <param name="fieldIndex">field which represents the relation for which to overtake the relation mapping now.</param>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((DataPointTagFieldIndex)fieldIndex)
			{
				case DataPointTagFieldIndex.DataPointId:
					DesetupSyncDataPoint(true, false);
					break;
				case DataPointTagFieldIndex.AppTagId:
					DesetupSyncAppTag(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary>Sets the related entity property to the entity specified. If the property name specified can't be found in this object, an ORMQueryExecutionException is thrown</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "AppTag":
					this.AppTag = (AppTagEntity)entity;
					break;
				case "DataPoint":
					this.DataPoint = (DataPointEntity)entity;
					break;
				default:
					this.OnSetRelatedEntityProperty(propertyName, entity);
					break;
			}
		}

		/// <summary>Gets the relations of this entity with a particular fieldname. Used for query construction.</summary>
		/// <returns>Hashtable with relations, referenced by their fieldname</returns>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return DataPointTagEntity.GetRelationsForField(fieldName);
		}
		
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "AppTag":
					toReturn.Add(DataPointTagEntity.Relations.AppTagEntityUsingAppTagId);
					break;
				case "DataPoint":
					toReturn.Add(DataPointTagEntity.Relations.DataPointEntityUsingDataPointId);
					break;
				default:
					break;
			}
			return toReturn;
		}

		/// <summary> Gets a value indicating whether the entity supports a relation with the specified name, and if yes, if the related entities are available/loaded. This method does not modify the current object.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>True if the entity currently has a loaded related entity available through a relation called 'propertyName'. False if the entity doesn't support a relation with this name, or it does but it's a many-to-one or one-to-one relation and the related entity isn't currently loaded / available.</returns>
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfOneWayRelations = 0;
			switch(propertyName)
			{
				default:
					if(numberOfOneWayRelations==1)
					{
						return true;
					}
					else
					{
						return base.CheckOneWayRelations(propertyName);
					}
			}
		}

		/// <summary>Sets the related entity property to NULL, if that property exists on the entity. Does not set the fields for that navigator to NULL.</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityName</param>
		/// <param name="fieldName">Name of the field which represents the relation</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppTag":
					this.SetupSyncAppTag(relatedEntity);
					break;
				case "DataPoint":
					this.SetupSyncDataPoint(relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Unsets the related entity property to NULL. If the entity is currently set, it will perform the necessary cleanup work. Does not set the fields for that navigator to NULL.</summary>
		/// <param name="relatedEntity">Instance to unset as the related entity of type entityName</param>
		/// <param name="fieldName">Name of the field which represents the relation</param>
		/// <param name="signalRelatedEntityManyToOne">if set to true it will notify the manytoone side, if applicable.</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AppTag":
					DesetupSyncAppTag(false, true);
					break;
				case "DataPoint":
					DesetupSyncDataPoint(false, true);
					break;
				default:
					break;
			}
		}	

		/// <summary> Gets a list of all entities, contained in the member variables of this entity (e.g. 1:1 relateds), including one level of recursion.</summary>
		/// <returns></returns>
		/// <remarks>It also adds the entity itself.</remarks>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			
			// __LLBLGENPRO_USER_CODE_REGION_START GetDependingRelatedEntities
			// __LLBLGENPRO_USER_CODE_REGION_END
			return toReturn;
		}

		/// <summary> Gets a list of all entities, referenced by member variables of this entity.</summary>
		/// <returns></returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_appTag!=null)
			{
				toReturn.Add(_appTag);
			}
			if(_dataPoint!=null)
			{
				toReturn.Add(_dataPoint);
			}
			// __LLBLGENPRO_USER_CODE_REGION_START GetDependentRelatedEntities
			// __LLBLGENPRO_USER_CODE_REGION_END
			return toReturn;
		}
		
		/// <summary>Gets all related data objects, stored in the member variables of this object</summary>
		/// <returns></returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			// __LLBLGENPRO_USER_CODE_REGION_START GetMemberEntityCollections
			// __LLBLGENPRO_USER_CODE_REGION_END
			return toReturn;
		}
		
		/// <summary>Required for Serialization support.</summary>
		/// <param name="info">The <see cref="SerializationInfo"/> with the information to serialize.</param>
		/// <param name="context">The streaming context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_appTag", (!this.MarkedForDeletion?_appTag:null));
				info.AddValue("_dataPoint", (!this.MarkedForDeletion?_dataPoint:null));
			}
			base.GetObjectData(info, context);

			// __LLBLGENPRO_USER_CODE_REGION_START GetObjectInfo
			// __LLBLGENPRO_USER_CODE_REGION_END
		}

		/// <summary>Returns all relations if 'this' entity objects.</summary>
		/// <returns></returns>
		protected override List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			return new DataPointTagRelations().GetAllRelations();
		}

		/// <summary>Gets the relation information of the relation with name 'AppTag'</summary>
		/// <returns>IRelationPredicateBucket with the relation info.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoAppTag()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(AppTagFields.Id, null, ComparisonOperator.Equal, this.AppTagId));
			return bucket;
		}

		/// <summary>Gets the relation information of the relation with name 'DataPoint'</summary>
		/// <returns>IRelationPredicateBucket with the relation info.</returns>
		public virtual IRelationPredicateBucket GetRelationInfoDataPoint()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DataPointFields.Id, null, ComparisonOperator.Equal, this.DataPointId));
			return bucket;
		}
		

		/// <summary>Determines whether this entity is a subType</summary>
		/// <returns>true if this entity is a subtype</returns>
		protected override bool LLBLGenProIsSubType
		{
			get 
			{
				return false;
			}
		}

		/// <summary>Determines whether this entity is in a hierarchy of any type</summary>
		/// <returns>true if the hierarchy type is other than none</returns>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			get 
			{
				return SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType.None;
			}
		}

		/// <summary>Returns the factory instance for this type.</summary>
		/// <remarks>Used by serialization logic to get an instance of the factory of this entity</remarks>
		/// <returns>The IEntityFactory instance for this entity type</returns>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(DataPointTagEntityFactory));
		}

		/// <summary>Adds the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
		}
		
		/// <summary>Gets from member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
		}
		
	#region Custom Entity code

		/// <summary>Performs the check whether member entity collections are populated with enough entities.</summary>		
		/// <returns>True if all populated collections have enough entries, false otherwise.</returns>	
		protected override bool HasPopulatedMemberEntityCollections()
		{
			bool result = false;
			// __LLBLGENPRO_USER_CODE_REGION_START HasEnoughPopulatedMemberEntityCollections
			// __LLBLGENPRO_USER_CODE_REGION_END
			return result || base.HasPopulatedMemberEntityCollections();
		}
		
		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		/// <param name="requiredQueue">The required queue.</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
		}

		/// <summary>Gets all related data objects, stored in the member variables of this object, keyed by their member name.</summary>
		/// <returns>Dictionary with per name the related referenced data element</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();
			toReturn.Add("AppTag", _appTag);
			toReturn.Add("DataPoint", _dataPoint);
			return toReturn;
		}
		
		/// <summary>Removes the sync logic for member _appTag</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will reset the FK fields as well</param>
		private void DesetupSyncAppTag(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity( _appTag, new PropertyChangedEventHandler( OnAppTagPropertyChanged ), "AppTag", StaticDataPointTagRelations.AppTagEntityUsingAppTagIdStatic, true, signalRelatedEntity, "DataPointTag", resetFKFields, new int[] { (int)DataPointTagFieldIndex.AppTagId } );
			_appTag = null;
		}

		/// <summary>setups the sync logic for member _appTag</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityName</param>
		private void SetupSyncAppTag(IEntityCore relatedEntity)
		{
			if(_appTag!=relatedEntity)
			{		
				DesetupSyncAppTag(true, true);
				_appTag = (AppTagEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity( _appTag, new PropertyChangedEventHandler( OnAppTagPropertyChanged ), "AppTag", StaticDataPointTagRelations.AppTagEntityUsingAppTagIdStatic, true, new string[] {  } );
			}
		}

		/// <summary>Handles property change notifications which were send from the related entity 'AppTag'. This handler will forward these notifications.</summary>
		/// <param name="sender">The object which invoked this handler because of its property changed event handler.</param>
		/// <param name="e">PropertyChangedEventArgs instance</param>
		private void OnAppTagPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}								

		/// <summary>Removes the sync logic for member _dataPoint</summary>
		/// <param name="signalRelatedEntity">If set to true, it will call the related entity's UnsetRelatedEntity method</param>
		/// <param name="resetFKFields">if set to true it will reset the FK fields as well</param>
		private void DesetupSyncDataPoint(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity( _dataPoint, new PropertyChangedEventHandler( OnDataPointPropertyChanged ), "DataPoint", StaticDataPointTagRelations.DataPointEntityUsingDataPointIdStatic, true, signalRelatedEntity, "Tags", resetFKFields, new int[] { (int)DataPointTagFieldIndex.DataPointId } );
			_dataPoint = null;
		}

		/// <summary>setups the sync logic for member _dataPoint</summary>
		/// <param name="relatedEntity">Instance to set as the related entity of type entityName</param>
		private void SetupSyncDataPoint(IEntityCore relatedEntity)
		{
			if(_dataPoint!=relatedEntity)
			{		
				DesetupSyncDataPoint(true, true);
				_dataPoint = (DataPointEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity( _dataPoint, new PropertyChangedEventHandler( OnDataPointPropertyChanged ), "DataPoint", StaticDataPointTagRelations.DataPointEntityUsingDataPointIdStatic, true, new string[] {  } );
			}
		}

		/// <summary>Handles property change notifications which were send from the related entity 'DataPoint'. This handler will forward these notifications.</summary>
		/// <param name="sender">The object which invoked this handler because of its property changed event handler.</param>
		/// <param name="e">PropertyChangedEventArgs instance</param>
		private void OnDataPointPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default:
					break;
			}
		}								

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			PerformDependencyInjection();
		
			OnInitClassMembersComplete();
		}
		
		/// <summary>Sets up the custom property hashtables.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new System.Collections.Generic.Dictionary<string, string>();
			_fieldsCustomProperties = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
			System.Collections.Generic.Dictionary<string, string> fieldHashtable;
			fieldHashtable = new System.Collections.Generic.Dictionary<string, string>();
			_fieldsCustomProperties.Add("DataPointId", fieldHashtable);
			fieldHashtable = new System.Collections.Generic.Dictionary<string, string>();
			_fieldsCustomProperties.Add("AppTagId", fieldHashtable);
		}

		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this DataPointTagEntity</param>
		/// <param name="fields">Fields of this entity</param>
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

		#endregion

			
		#region Class Property Declarations
		/// <summary>Gets the relations instance which represent the relations of this entity with other entities.</summary>
		public static RelationClasses.DataPointTagRelations Relations
		{
			get	{ return new RelationClasses.DataPointTagRelations(); }
		}

		/// <summary>Gets the custom properties hashtable for this entity type.</summary>
		public static System.Collections.Generic.Dictionary<string, string> CustomProperties
		{
			get { return _customProperties; }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'AppTag' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathAppTag
		{
			get	{ return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppTagEntityFactory))), (IEntityRelation)GetRelationsForField("AppTag")[0], (int)EntityType.DataPointTagEntity, (int)EntityType.AppTagEntity, 0, null, null, null, null, "AppTag", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne); }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DataPoint' for this entity.</summary>
		/// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
		public static IPrefetchPathElement2 PrefetchPathDataPoint
		{
			get	{ return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))), (IEntityRelation)GetRelationsForField("DataPoint")[0], (int)EntityType.DataPointTagEntity, (int)EntityType.DataPointEntity, 0, null, null, null, null, "DataPoint", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne); }
		}
		
		/// <summary>Gets the custom properties hashtable per field, for this typed entity.</summary>
		[Browsable(false)]
		[XmlIgnore]
		protected override System.Collections.Generic.Dictionary<string, string> CustomPropertiesOfType
		{
			get { return DataPointTagEntity.CustomProperties; }
		}

		/// <summary>Gets the custom properties hashtable per field, for this typed entity.</summary>
		public static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}
		
		/// <summary>Gets the custom properties hashtable per field, for this typed entity.</summary>
		[Browsable(false)]
		[XmlIgnore]
		protected override System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get { return DataPointTagEntity.FieldsCustomProperties; }
		}

		/// <summary>The DataPointId property of the Entity DataPointTag<br/>
		/// </summary><remarks>Mapped on  table field: "datapointtags"."datapointid".<br/>Primary key field in table: "datapointtags"."DataPointTag_pkey" (@"yyyy, yyyy").<br/>Fixed length: 
		/// </remarks>
		public virtual System.Int32 DataPointId
		{
			get { return (System.Int32)GetValue((int)DataPointTagFieldIndex.DataPointId, true); }
			set	{ SetValue((int)DataPointTagFieldIndex.DataPointId, value); }
		}

		/// <summary>The AppTagId property of the Entity DataPointTag<br/>
		/// </summary><remarks>Mapped on  table field: "datapointtags"."apptagid".<br/>Primary key field in table: "datapointtags"."DataPointTag_pkey" (@"yyyy, yyyy").<br/>Fixed length: 
		/// </remarks>
		public virtual System.Int32 AppTagId
		{
			get { return (System.Int32)GetValue((int)DataPointTagFieldIndex.AppTagId, true); }
			set	{ SetValue((int)DataPointTagFieldIndex.AppTagId, value); }
		}
		
		/// <summary>Gets / sets related entity of type 'AppTagEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned.</summary>
		/// <remarks>Check Entity().IsNew to check if the entity object is new in the database. (in that case it can't have a related entity).</remarks>
		[Browsable(true)]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
	    public virtual AppTagEntity AppTag
	    {
			get { return _appTag; }
			set
			{
				if(this.IsDeserializing)
				{
					SetupSyncAppTag(value);
					return;
				}
				this.SetSingleRelatedEntityNavigator(value, "DataPointTag", "AppTag", _appTag, true);
			}
	    }

		/// <summary>Gets / sets related entity of type 'DataPointEntity' which has to be set using a fetch action earlier. If no related entity is set for this property, null is returned.</summary>
		/// <remarks>Check Entity().IsNew to check if the entity object is new in the database. (in that case it can't have a related entity).</remarks>
		[Browsable(true)]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
	    public virtual DataPointEntity DataPoint
	    {
			get { return _dataPoint; }
			set
			{
				if(this.IsDeserializing)
				{
					SetupSyncDataPoint(value);
					return;
				}
				this.SetSingleRelatedEntityNavigator(value, "Tags", "DataPoint", _dataPoint, true);
			}
	    }

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false), XmlIgnore]
		protected override int LLBLGenProEntityTypeValue 
		{ 
			get { return (int)EntityType.DataPointTagEntity; }
		}
		
		#endregion


		#region Custom Entity code

		/// <summary>Gets whether this tag was created implicitly by the data engine. Tags of a data point are never implicit.</summary>
		public bool IsImplicit
		{
			get { return false; }
			set { throw new System.InvalidOperationException("A data point cannot have implicit tags."); }
		}

		/// <summary>The entity to which this tag is attached.</summary>
		public ITaggableEntity TaggedEntity
		{
			get { return DataPoint; }
		}

		/// <summary>Notifies the tagged data point when this tag changes.</summary>
		/// <param name="propertyName">Name of the changed property.</param>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			if (TaggedEntity != null)
				TaggedEntity.BubbleTagStatusChange(this);
		}

		#endregion
	}
}
