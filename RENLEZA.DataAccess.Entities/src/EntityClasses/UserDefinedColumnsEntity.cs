using System;
using System.Collections.Generic;
using System.Collections;
#if !CF
using System.ComponentModel;
#endif
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;

using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;


namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>Entity class which represents the entity 'UserDefinedColumns'.<br/><br/></summary>
	[Serializable]
	public class UserDefinedColumnsEntity : CommonEntityBase
		
	{
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;


		#region Static CTor for setting up custom property hashtables.
		
		/// <summary>CCtor</summary>
		static UserDefinedColumnsEntity()
		{
			SetupCustomPropertyHashtables();
		}
 		#endregion




 		/// <summary> Initializes a new instance of the <see cref="UserDefinedColumnsEntity"/> class.</summary>
		public UserDefinedColumnsEntity()
			: base("UserDefinedColumnsEntity")
		{
			InitClassEmpty(null, null);
		}

		/// <summary> Initializes a new instance of the <see cref="UserDefinedColumnsEntity"/> class.</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public UserDefinedColumnsEntity(IEntityFields2 fields)
			: base("UserDefinedColumnsEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary> Initializes a new instance of the <see cref="UserDefinedColumnsEntity"/> class.</summary>
		/// <param name="validator">The custom validator object for this UserDefinedColumnsEntity</param>
		public UserDefinedColumnsEntity(IValidator validator)
			: base("UserDefinedColumnsEntity")
		{
			InitClassEmpty(validator, null);
		}
		
		/// <summary> Initializes a new instance of the <see cref="UserDefinedColumnsEntity"/> class.</summary>
		/// <param name="id">PK value for UserDefinedColumns which data should be fetched into this UserDefinedColumns object</param>
		public UserDefinedColumnsEntity(System.Int32 id):base("UserDefinedColumnsEntity")
		{
			InitClassEmpty(null, null);
			this.Id = id;
		}

		/// <summary> Initializes a new instance of the <see cref="UserDefinedColumnsEntity"/> class.</summary>
		/// <param name="id">PK value for UserDefinedColumns which data should be fetched into this UserDefinedColumns object</param>
		/// <param name="validator">The custom validator object for this UserDefinedColumnsEntity</param>
		public UserDefinedColumnsEntity(System.Int32 id, IValidator validator):base("UserDefinedColumnsEntity")
		{
			InitClassEmpty(validator, null);
			this.Id = id;
		}

		/// <summary> Private constructor, for (de)serialization purposes.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected UserDefinedColumnsEntity(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if(SerializationHelper.Optimization == SerializationOptimization.Fast) return;

			this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
		}




		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set as an related entity</param>
		/// <remarks>Used by prefetch path logic.</remarks>
		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			OnSetRelatedEntityProperty(propertyName, entity);
		}



		/// <summary>Gets the relations this entity has for a particular field.</summary>
		/// <param name="fieldName">Name of field to get the relations for.</param>
		/// <returns>EntityRelations object with the relations this entity type has for the field specified.</returns>
		/// <remarks>Used at runtime for efficiently loading relation related data, like fetching related entities.</remarks>
		protected override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relations this entity has for a particular field. Static version</summary>
		/// <param name="fieldName">Name of field to get the relations for.</param>
		/// <returns>EntityRelations object with the relations this entity type has for the field specified.</returns>
		internal static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{

				default:
					break;
			}
			return toReturn;
		}






		/// <summary>Checks if the relation mentioned is a one way relation. If that's the case, this method will set the virtual property in the relation to the value returned</summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>true if it is a one way relation, false otherwise</returns>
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




		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="relatedEntity">Related entity to set</param>
		/// <param name="fieldName">Name of the field in this entity which contains the Primary Key value.</param>
		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{

				default:
					break;
			}
		}
		
		/// <summary>Unsets the related entity property which relates using the field mentioned. </summary>
		/// <param name="relatedEntity">Related entity to unset</param>
		/// <param name="fieldName">Name of the field in EntityRelations for this entity which represents the relation</param>
		/// <param name="signalRelatedEntityManyToOne">Flag to signal if the relations who's opposite is M:1 should be signalled or not</param>
		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{

				default:
					break;
			}
		}



		/// <summary>Returns a list of related entities which have a dependency on this entity. 
		/// Dependent in this context means: is referenced by the FK's in this entity. So when deleting this entity, all entities returned need to be deleted first to succeed.<br/>
		/// Property name which represents this dependency is available in the corresponding FieldCompareRangePredicateBucket object.
		/// This method is used by DependencyDeletionHelper.
		/// </summary>
		/// <returns>IList with dependent related entities</returns>
		protected override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();



			return toReturn;
		}


		/// <summary>Returns a list of related entities which have this entity set as a dependency. 
		/// Dependent in this context means: is referenced by the FK's in those entities. So when deleting this entity, the related entities have to be deleted first to succeed.<br/>
		/// Property name which represents this dependency is available in the corresponding FieldCompareRangePredicateBucket object.
		/// This method is used by DependencyDeletionHelper.
		/// </summary>
		/// <returns>IList with dependent related entities</returns>
		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();



			return toReturn;
		}

	


		/// <summary>Gets a list of all EntityCollections (1:n;m:n) where the entity referenced is a member of. Used internally in DependencyDeleteHelper instances</summary>
		/// <returns>A list of IEntityCollection objects</returns>
		protected override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();



			return toReturn;
		}
		
		/// <summary>Serializes this entity using the .NET serialization routines. This routine also saves the internal state of the entity, the name and assembly of the actual hosted entity</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization == SerializationOptimization.Fast)
			{
				base.GetObjectData(info, context);
				return;
			}

			base.GetObjectData(info, context);
		}


		/// <summary>Gets all relations of the UserDefinedColumnsEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		protected override List<IEntityRelation> GetAllRelations()
		{
			return new UserDefinedColumnsRelations().GetAllRelations();
		}

		/// <summary>Creates a new instance of the factory related to this entity</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(UserDefinedColumnsEntityFactory));
		}

		/// <summary>Adds the member entity collections with events to the queue specified.</summary>
		/// <param name="collectionsQueue">The queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary>Dequeues the member entity collections and fills them with data using the queue specified.</summary>
		/// <param name="collectionsQueue">The queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue)
		{
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
		}

		/// <summary>Determines whether this entity has populated member entity collections with entities.</summary>
		/// <returns>true if this instance has populated member entity collections with entities; otherwise, false.</returns>
		/// <remarks>Is used by serialization and cloning code. Don't use outside .netter environment/specific scenario's, it's an expert method.</remarks>
		protected override bool HasPopulatedMemberEntityCollections() 
		{
			bool toReturn = false;
			return toReturn || base.HasPopulatedMemberEntityCollections();
		}

		/// <summary>Creates the member entity collections queue.</summary>
		/// <param name="collectionsQueue">The queue.</param>
		/// <param name="requiredQueue">A required queue, which determines if the passed Queue of IEntityCollection2 instances is required or optional</param>
		protected override void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue)
		{
			base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
		}

	
		/// <summary>Gets the related data of 1:1 and 1:n fetched related entities. </summary>
		/// <returns>A datatable with related data</returns>
		protected override Dictionary<string, object> GetRelatedData()
		{
			Dictionary<string, object> toReturn = new Dictionary<string, object>();



			return toReturn;
		}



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
			_fieldsCustomProperties.Add("UserDefinedColumns", fieldHashtable);
		}

		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		/// <param name="validator">The validator object for this UserDefinedColumnsEntity</param>
		/// <param name="fields">Fields of this entity</param>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();

			this.Fields = fields ?? CreateFields();
			Validator = validator;

			InitClassMembers();


			OnInitialized();
		}



		/// <summary>Creates a new UserDefinedColumnsRelations object.</summary>
		/// <returns></returns>
		public static UserDefinedColumnsRelations Relations
		{
			get	{ return new UserDefinedColumnsRelations(); }
		}




		/// <summary>Returns the custom properties hashtable for this type.</summary>
		public static Dictionary<string, string> CustomProperties
		{ 
			get { return _customProperties; } 
		}

		/// <summary>Returns the custom properties hashtable for this type.</summary>
		[XmlIgnore, Browsable(false)]
		protected override Dictionary<string, string> CustomPropertiesOfType
		{
			get { return UserDefinedColumnsEntity.CustomProperties; }
		}

		/// <summary>Returns the custom properties hashtable, per field, for this type.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{ 
			get { return _fieldsCustomProperties; }
		}

		/// <summary>Returns the custom properties hashtable, per field, for this type.</summary>
		[XmlIgnore, Browsable(false)]
		protected override Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType
		{
			get { return UserDefinedColumnsEntity.FieldsCustomProperties; }
		}


		/// <summary>The Id property of the Entity UserDefinedColumns<br/><br/></summary>
		public virtual System.Int32 Id
		{
			get { return(System.Int32)GetValue((int)UserDefinedColumnsFieldIndex.Id, true); }
			set	{ SetValue((int)UserDefinedColumnsFieldIndex.Id, value); }		}

		/// <summary>The UserDefinedColumns property of the Entity UserDefinedColumns<br/><br/></summary>
		public virtual System.String UserDefinedColumns
		{
			get { return(System.String)GetValue((int)UserDefinedColumnsFieldIndex.UserDefinedColumns, true); }
			set	{ SetValue((int)UserDefinedColumnsFieldIndex.UserDefinedColumns, value); }		}



		/// <summary>Represents the navigator which is mapped onto a directed sub-type relation, where this entity is the super-type, if available. Otherwise it will return null </summary>
		protected override InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
		{
			get { return InheritanceHierarchyType.None;}
		}

		/// <summary>Determines whether this entity is a subtype in an inheritance hierarchy.</summary>
		/// <returns>True if this entity is subtype in an inheritance hierarchy, false otherwise.</returns>
		protected override bool LLBLGenProIsSubType
		{
			get { return false;}
		}


		/// <summary>Returns the LLBLGenProEntityName value for the entity which instantiated this entity or derived from it.</summary>
		[XmlIgnore, Browsable(false)]
		protected override int LLBLGenProEntityTypeValue
		{
			get{ return (int)EntityType.UserDefinedColumnsEntity; }
		}


	}
}
