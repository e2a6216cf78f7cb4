using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
    // __LLBLGENPRO_USER_CODE_REGION_START AdditionalNamespaces

    // __LLBLGENPRO_USER_CODE_REGION_END	

    /// <summary>Entity class which represents the entity 'Role'.</summary>
    [Serializable()]
    public class RoleEntity : CommonEntityBase  // __LLBLGENPRO_USER_CODE_REGION_START ClassDeclarationPart
        // __LLBLGENPRO_USER_CODE_REGION_END
    {
        #region Class Member Declarations
        private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity> _relationDpBfRole;
        private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpRoleEntity> _relationDpRole;
        private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DataPointEntity> _dataPoints;
        private RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldEntity> _dpBitFields;
        
        // __LLBLGENPRO_USER_CODE_REGION_START PrivateMembers
        // __LLBLGENPRO_USER_CODE_REGION_END
        
        private static System.Collections.Generic.Dictionary<string, string> _customProperties;
        private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> _fieldsCustomProperties;
        #endregion

        #region RegionMembers

        // __LLBLGENPRO_USER_CODE_REGION_START FieldsCustomProperties

        // __LLBLGENPRO_USER_CODE_REGION_END
        #endregion

        #region Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class is constructed.
        /// <summary> Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class is constructed.</summary>
        static RoleEntity()
        {
            SetupCustomPropertyHashtables();
        }
        #endregion

        #region Class Constructors
        /// <summary>Initializes a new instance of the <see cref="RoleEntity"/> class.</summary>
        /// <remarks>The default constructor will initialize the object with default values. The object is not set to IsNew. To 
        /// control the initialization of the object, the protected constructor OnInitializing is called. This method can be overrided
        /// by inheriting entity classes to put custom initialization code (e.g. setting defaults for fields, creating new related
        /// objects etc.). As with all constructors, the base constructor is called as first action.
        /// </remarks>
        public RoleEntity():base("RoleEntity")
        {
            InitClassEmpty(null, null);
        }

        /// <summary>Initializes a new instance of the <see cref="RoleEntity"/> class. This version of the constructor acceps an IEntity2 instance of a non-compatible type. This constructor is 
        /// typically used in Entity Framework scenario's.</summary>
        /// <param name="fields">Fields object to set as the fields for this entity.</param>
        public RoleEntity(SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 fields):base("RoleEntity")
        {
            InitClassEmpty(null, fields);
        }

        /// <summary>Initializes a new instance of the <see cref="RoleEntity"/> class</summary>
        /// <param name="validator">The custom validator object for this RoleEntity</param>
        public RoleEntity(SD.LLBLGen.Pro.ORMSupportClasses.IValidator validator):base("RoleEntity")
        {
            InitClassEmpty(validator, null);
        }
                
        /// <summary>Initializes a new instance of the <see cref="RoleEntity"/> class</summary>
        /// <param name="id">PK value for Role which data should be fetched into this Role object</param>
        public RoleEntity(System.Int32 id):base("RoleEntity")
        {
            InitClassEmpty(null, null);
            this.Id = id;
        }
        
        /// <summary>Initializes a new instance of the <see cref="RoleEntity"/> class</summary>
        /// <param name="id">PK value for Role which data should be fetched into this Role object</param>
        /// <param name="validator">The custom validator object for this RoleEntity</param>
        public RoleEntity(System.Int32 id, SD.LLBLGen.Pro.ORMSupportClasses.IValidator validator):base("RoleEntity")
        {
            InitClassEmpty(validator, null);
            this.Id = id;
        }

        /// <summary>Private constructor, for binary serialization</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected RoleEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            if(SerializationHelper.Optimization != SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast)
            {
                this._relationDpBfRole = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>)info.GetValue("_relationDpBfRole", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>));
                this._relationDpRole = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpRoleEntity>)info.GetValue("_relationDpRole", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpRoleEntity>));
                this._dataPoints = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DataPointEntity>)info.GetValue("_dataPoints", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DataPointEntity>));
                this._dpBitFields = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldEntity>)info.GetValue("_dpBitFields", typeof(RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldEntity>));
            
                // __LLBLGENPRO_USER_CODE_REGION_START DeserializationConstructor

                // __LLBLGENPRO_USER_CODE_REGION_END
                FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
            }
        }
        #endregion

        #region Custom Property Hashtable Setup
        /// <summary> Initializes the hashtables for the entity type and entity field custom properties. </summary>
        private static void SetupCustomPropertyHashtables()
        {
            _customProperties = new System.Collections.Generic.Dictionary<string, string>();
            _fieldsCustomProperties = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
            System.Collections.Generic.Dictionary<string, string> fieldHashtable;
            fieldHashtable = new System.Collections.Generic.Dictionary<string, string>();
            _fieldsCustomProperties.Add("Id", fieldHashtable);
            fieldHashtable = new System.Collections.Generic.Dictionary<string, string>();
            _fieldsCustomProperties.Add("Name", fieldHashtable);
        }
        #endregion

        /// <summary>Sets the related entity property, a helper method to be able to set the related entity based on a string. This method is used by e.g. the OR mapper to inject related entities in bulk into this entity.</summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="entity">The entity.</param>
        protected override void SetRelatedEntityProperty(string propertyName, SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore entity)
        {
            switch(propertyName)
            {
                case "RelationDpBfRole": (this.RelationDpBfRole).Add((RelationDpBfRoleEntity)entity); break;
                case "RelationDpRole": (this.RelationDpRole).Add((RelationDpRoleEntity)entity); break;
                case "DataPoints": this.DataPoints.IsReadOnly = false; this.DataPoints.Add((DataPointEntity)entity); this.DataPoints.IsReadOnly = true; break;
                case "DpBitFields": this.DpBitFields.IsReadOnly = false; this.DpBitFields.Add((DpBitFieldEntity)entity); this.DpBitFields.IsReadOnly = true; break;
                default: this.OnSetRelatedEntityProperty(propertyName, entity); break;
            }
        }

        /// <summary>Gets the relations collection for the specified field.</summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns>RelationCollection instance for the field</returns>
        protected override SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection GetRelationsForFieldOfType(string fieldName)
        {
            return GetRelationsForField(fieldName);
        }
    
        /// <summary>Gets the relations collection for the field with the name specified.</summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns>RelationCollection instance for the field</returns>
        internal static SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection GetRelationsForField(string fieldName)
        {
            SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection toReturn = new SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection();
            switch(fieldName)
            {
                case "RelationDpBfRole":
                    toReturn.Add(RoleEntity.Relations.RelationDpBfRoleEntityUsingRoleId);
                    break;
                case "RelationDpRole":
                    toReturn.Add(RoleEntity.Relations.RelationDpRoleEntityUsingRoleId);
                    break;
                case "DataPoints":
                    toReturn.Add(RoleEntity.Relations.RelationDpRoleEntityUsingRoleId, "RoleEntity__", "RelationDpRole_", SD.LLBLGen.Pro.ORMSupportClasses.JoinHint.None);
                    toReturn.Add(RelationDpRoleEntity.Relations.DataPointEntityUsingDpId, "RelationDpRole_", string.Empty, SD.LLBLGen.Pro.ORMSupportClasses.JoinHint.None);
                    break;
                case "DpBitFields":
                    toReturn.Add(RoleEntity.Relations.RelationDpBfRoleEntityUsingRoleId, "RoleEntity__", "RelationDpBfRole_", SD.LLBLGen.Pro.ORMSupportClasses.JoinHint.None);
                    toReturn.Add(RelationDpBfRoleEntity.Relations.DpBitFieldEntityUsingDpBfId, "RelationDpBfRole_", string.Empty, SD.LLBLGen.Pro.ORMSupportClasses.JoinHint.None);
                    break;
                default:
                    break;
            }
            return toReturn;
        }
        

        /// <summary>Checks all one way relations of this entity if they're set. If one is found to be set, it will return true, otherwise false</summary>
        /// <param name="propertyName">Name of the property of the relation to ignore. </param>
        /// <returns>true if an entity is referenced by a FK of this entity, otherwise false</returns>
        protected override bool CheckOneWayRelations(string propertyName)
        {
            int numberOfRelations = 0;
            switch(propertyName)
            {
                case null:
                    return ((numberOfRelations > 0) || base.CheckOneWayRelations(null));
                default:
                    return base.CheckOneWayRelations(propertyName);
            }
        }
        
        /// <summary>Collects all related entities which have an FK relation to this instance. The entities will then point with their FK fields to
        /// this instance. Example: when this instance is an OrderEntity instance, it will return the CustomerEntity instance with a reference to this 
        /// order, the OrderDetailEntity instances with a reference to this order, etc.</summary>
        /// <param name="relatedEntity">Related entity, which has a database relation with this entity (for example when relatedEntity is a OrderEntity, this entity is a OrderDetailEntity instance, where the relation is OrderDetailEntity.OrderId - Order.OrderId is present). </param>
        /// <param name="fieldName">Name of the field in the relation this entity is considered to be on the 'one' side</param>
        protected override void SetRelatedEntity(SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore relatedEntity, string fieldName)
        {
            switch(fieldName)
            {
                case "RelationDpBfRole": this.RelationDpBfRole.Add((RelationDpBfRoleEntity)relatedEntity); break;
                case "RelationDpRole": this.RelationDpRole.Add((RelationDpRoleEntity)relatedEntity); break;
                default: break;
            }
        }

        /// <summary>Disconnects the related entity from this entity, which has an FK relation to this instance. The disconnected entity will then no longer
        /// reference this instance.</summary>
        /// <param name="relatedEntity">In case of a 1:1 relation: if true, removes the relation at the PK side, otherwise at the FK side. In case of a 1:N relation: the PK side is 'one', so for 1:N is doesn't matter.
        /// In case of a m:1 relation: if true, removes the relation at the PK side (so the related entity is the 'one' side), otherwise at the FK side (so the related entity is the 'many' side)</param>
        /// <param name="fieldName">Name of the field in the relation this entity is considered to be on the 'one' side</param>
        /// <param name="signalRelatedEntityManyToOne">If set to true it will notify the manytoone side, if applicable.</param>
        protected override void UnsetRelatedEntity(SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
        {
            switch(fieldName)
            {
                case "RelationDpBfRole": this.PerformRelatedEntityRemoval(this.RelationDpBfRole, relatedEntity, signalRelatedEntityManyToOne); break;
                case "RelationDpRole": this.PerformRelatedEntityRemoval(this.RelationDpRole, relatedEntity, signalRelatedEntityManyToOne); break;
                default: break;
            }
        }

        /// <summary>Gets a list of all entities this Entity references instances of which are n:1 or 1:1 where this entity is the depending side of the relation.</summary>
        /// <returns>Unsorted List with IEntity2 implementations</returns>
        protected override System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependingRelatedEntities()
        {
            System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
            return toReturn;
        }
    
        /// <summary>Gets a list of all entities which reference this entity. The entities in the list all have a n:1 or 1:1 relation with this instance, and this
        /// instance is the one-side.</summary>
        /// <returns>Unsorted List with IEntity2 implementations</returns>
        protected override System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependentRelatedEntities()
        {
            System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> toReturn = new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
            return toReturn;
        }
                
        /// <summary>Gets a list of all member IEntityCollection references. This method is used for recursive saves or deletes.</summary>
        /// <returns>Unsorted List with IEntityCollection2 implementations</returns>
        protected override System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> GetMemberEntityCollections()
        {
            System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> toReturn = new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2>();
            toReturn.Add(this.RelationDpBfRole);
            toReturn.Add(this.RelationDpRole);
            return toReturn;
        }

        #region Custom Serializer methods

        /// <summary>Explicitly implemented by using GetObjectData to serialize all (Actual) fields into the info object.</summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if(SerializationHelper.Optimization != SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast)
            {
                // skip empty entity collections so they will be created during deserialization.
                info.AddValue("_relationDpBfRole", ((this._relationDpBfRole!=null) && (this._relationDpBfRole.Count>0) && !this.MarkedForDeletion?this._relationDpBfRole:null));
                info.AddValue("_relationDpRole", ((this._relationDpRole!=null) && (this._relationDpRole.Count>0) && !this.MarkedForDeletion?this._relationDpRole:null));
                info.AddValue("_dataPoints", ((this._dataPoints!=null) && (this._dataPoints.Count>0) && !this.MarkedForDeletion?this._dataPoints:null));
                info.AddValue("_dpBitFields", ((this._dpBitFields!=null) && (this._dpBitFields.Count>0) && !this.MarkedForDeletion?this._dpBitFields:null));
                // __LLBLGENPRO_USER_CODE_REGION_START GetObjectInfo
                // __LLBLGENPRO_USER_CODE_REGION_END
            }
            base.GetObjectData(info, context);
        }
        #endregion

        /// <summary>Constructs the filter for the unique constraint UCName, using the current value of the Name field.</summary>
        /// <returns>IPredicateExpression which filters on the current value of the Name field.</returns>
        public  SD.LLBLGen.Pro.ORMSupportClasses.IPredicateExpression ConstructFilterForUCName()
        {
            SD.LLBLGen.Pro.ORMSupportClasses.IPredicateExpression bucket = new SD.LLBLGen.Pro.ORMSupportClasses.PredicateExpression();
            bucket.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(this.Fields[(int)RoleFieldIndex.Name], null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal));
            return bucket;
        }
        
        /// <summary>Retrieves an ISD.LLBLGen.Pro.ORMSupportClasses.IRelationCollection with all the relations of this entity. This method is also used for deletes</summary>
        /// <returns>Collection with IRelation objects which represent all relations this entity has.</returns>
        protected override System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
        {
            return new RelationClasses.RoleRelations().GetAllRelations();
        }
        
        /// <summary>Gets the relation info which specifies all relations to RelationDpBfRoleEntity. This is used for refetching this entity when stale is detected</summary>
        /// <returns>Null if not available, the IRelationCollection otherwise</returns>
        public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoRelationDpBfRole()
        {
            SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket bucket = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
            bucket.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(RENLEZA.DataAccess.Entities.HelperClasses.RelationDpBfRoleFields.RoleId, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, this.Id));
            return bucket;
        }


        /// <summary>Gets the relation info which specifies all relations to RelationDpRoleEntity. This is used for refetching this entity when stale is detected</summary>
        /// <returns>Null if not available, the IRelationCollection otherwise</returns>
        public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoRelationDpRole()
        {
            SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket bucket = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
            bucket.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(RENLEZA.DataAccess.Entities.HelperClasses.RelationDpRoleFields.RoleId, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, this.Id));
            return bucket;
        }

        /// <summary>Gets the relation info which specifies all relations to DataPointEntity</summary>
        /// <returns>Always filled IRelationCollection instance.</returns>
        public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoDataPoints()
        {
            SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket bucket = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
            bucket.Relations.AddRange(this.GetRelationsForFieldOfType("DataPoints"));
            bucket.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(RENLEZA.DataAccess.Entities.HelperClasses.RoleFields.Id, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, this.Id, "RoleEntity__"));
            return bucket;
        }

        /// <summary>Gets the relation info which specifies all relations to DpBitFieldEntity</summary>
        /// <returns>Always filled IRelationCollection instance.</returns>
        public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoDpBitFields()
        {
            SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket bucket = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
            bucket.Relations.AddRange(this.GetRelationsForFieldOfType("DpBitFields"));
            bucket.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(RENLEZA.DataAccess.Entities.HelperClasses.RoleFields.Id, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, this.Id, "RoleEntity__"));
            return bucket;
        }
        
        /// <summary>Creates a new instance of the factory related to this entity</summary>
        protected override SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 CreateEntityFactory()
        {
            return EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.RoleEntityFactory));
        }

        #region Custom .ctors

        // __LLBLGENPRO_USER_CODE_REGION_START CustomEntityCtors

        // __LLBLGENPRO_USER_CODE_REGION_END
        #endregion
        #region Custom Methods

        // __LLBLGENPRO_USER_CODE_REGION_START CustomEntityMethods

        // __LLBLGENPRO_USER_CODE_REGION_END
        #endregion

        #region Included code

        #endregion
        #region Class Member Initialization
        /// <summary> Initializes the class members. </summary>
        private void InitClassMembers()
        {
            // __LLBLGENPRO_USER_CODE_REGION_START InitClassMembers
            this.PerformDependencyInjection();

            // __LLBLGENPRO_USER_CODE_REGION_END

            OnInitClassMembersComplete();
        }
        #endregion

        #region Class Initialization
        
        /// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
        /// <param name="validator">The validator object for this RoleEntity</param>
        /// <param name="fields">Fields of this entity</param>
        private void InitClassEmpty(SD.LLBLGen.Pro.ORMSupportClasses.IValidator validator, SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 fields)
        {
            this.OnInitializing();
            this.Fields = fields ?? CreateFields();
            this.Validator = validator;

            InitClassMembers();

            // __LLBLGENPRO_USER_CODE_REGION_START InitClassEmpty

            // __LLBLGENPRO_USER_CODE_REGION_END

            OnInitialized();
        }
        #endregion

        #region Deserialization Helpers
        /// <summary>Adds the member collections to the collections queue. Used for deserialization of this entity.</summary>
        /// <param name="collectionsQueue">The queue.</param>
        protected override void AddToMemberEntityCollectionsQueue(System.Collections.Generic.Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
        {
            base.AddToMemberEntityCollectionsQueue(collectionsQueue);
            collectionsQueue.Enqueue(this._relationDpBfRole);
            collectionsQueue.Enqueue(this._relationDpRole);
            collectionsQueue.Enqueue(this._dataPoints);
            collectionsQueue.Enqueue(this._dpBitFields);
        }

        /// <summary>Gets the member collections from the queue. Used for deserialization of this entity.</summary>
        /// <param name="collectionsQueue">The queue.</param>
        protected override void GetFromMemberEntityCollectionsQueue(System.Collections.Generic.Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
        {
            base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
            this._relationDpBfRole = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>) collectionsQueue.Dequeue();
            this._relationDpRole = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpRoleEntity>) collectionsQueue.Dequeue();
            this._dataPoints = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DataPointEntity>) collectionsQueue.Dequeue();
            this._dpBitFields = (RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldEntity>) collectionsQueue.Dequeue();
        }

        /// <summary>Determines whether the entity has a non default constructor or member collections which aren't populated. Used for deserialization of this entity.</summary>
        /// <returns>true if the entity has a non default constructor or member collections which aren't populated; otherwise, false.</returns>
        protected override bool HasPopulatedMemberEntityCollections()
        {
            bool toReturn = false;
            toReturn |= (this._relationDpBfRole != null);
            toReturn |= (this._relationDpRole != null);
            toReturn |= (this._dataPoints != null);
            toReturn |= (this._dpBitFields != null);
            return toReturn || base.HasPopulatedMemberEntityCollections();
        }

        /// <summary>Creates the member collections queue. Used for deserialization of this entity.</summary>
        /// <param name="collectionsQueue">The queue.</param>
        /// <param name="requiredQueue">bitarray instance of the required queue of all collections</param>
        protected override void CreateMemberEntityCollectionsQueue(System.Collections.Generic.Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue, System.Collections.Generic.Queue<bool> requiredQueue)
        {
            base.CreateMemberEntityCollectionsQueue(collectionsQueue, requiredQueue);
            collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.RelationDpBfRoleEntityFactory))) : null);
            collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpRoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.RelationDpRoleEntityFactory))) : null);
            collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.DataPointEntityFactory))) : null);
            collectionsQueue.Enqueue(requiredQueue.Dequeue() ? new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.DpBitFieldEntityFactory))) : null);
        }
        

        /// <summary>Gets the related entities recursively stored in the Related Data dictionary.</summary>
        /// <returns>The Dictionary with the related entities.</returns>
        protected override System.Collections.Generic.Dictionary<string, object> GetRelatedData()
        {
            System.Collections.Generic.Dictionary<string, object> toReturn = new System.Collections.Generic.Dictionary<string, object>();
            toReturn.Add("RelationDpBfRole", this._relationDpBfRole);
            toReturn.Add("RelationDpRole", this._relationDpRole);
            toReturn.Add("DataPoints", this._dataPoints);
            toReturn.Add("DpBitFields", this._dpBitFields);
            return toReturn;
        }
        #endregion

        #region Class Property Declarations
        /// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
        public static RENLEZA.DataAccess.Entities.RelationClasses.RoleRelations Relations
        {
            get { return new RENLEZA.DataAccess.Entities.RelationClasses.RoleRelations(); }
        }

        /// <summary>The custom properties for this entity type.</summary>
        public static System.Collections.Generic.Dictionary<string, string> CustomProperties
        {
            get { return _customProperties; }
        }

        /// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'RelationDpBfRole' for this entity.</summary>
        /// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
        public static SD.LLBLGen.Pro.ORMSupportClasses.IPrefetchPathElement2 PrefetchPathRelationDpBfRole
        {
            get
            {
                return new SD.LLBLGen.Pro.ORMSupportClasses.PrefetchPathElement2(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.RelationDpBfRoleEntityFactory))), (SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation)GetRelationsForField("RelationDpBfRole")[0], 21, 19, 0, null, null, null, null, "RelationDpBfRole", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
            }
        }

        /// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'RelationDpRole' for this entity.</summary>
        /// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
        public static SD.LLBLGen.Pro.ORMSupportClasses.IPrefetchPathElement2 PrefetchPathRelationDpRole
        {
            get
            {
                return new SD.LLBLGen.Pro.ORMSupportClasses.PrefetchPathElement2(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpRoleEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.RelationDpRoleEntityFactory))), (SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation)GetRelationsForField("RelationDpRole")[0], 21, 20, 0, null, null, null, null, "RelationDpRole", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany);
            }
        }

        /// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DataPoint' for this entity.</summary>
        /// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
        public static SD.LLBLGen.Pro.ORMSupportClasses.IPrefetchPathElement2 PrefetchPathDataPoints
        {
            get
            {
                SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation intermediateRelation = Relations.RelationDpRoleEntityUsingRoleId;
                intermediateRelation.SetAliases(string.Empty, "RelationDpRole_");
                return new SD.LLBLGen.Pro.ORMSupportClasses.PrefetchPathElement2(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DataPointEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.DataPointEntityFactory))), intermediateRelation, 21, 4, 0, null, null, GetRelationsForField("DataPoints"), null, "DataPoints", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToMany);
            }
        }

        /// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DpBitField' for this entity.</summary>
        /// <returns>Ready to use IPrefetchPathElement2 implementation.</returns>
        public static SD.LLBLGen.Pro.ORMSupportClasses.IPrefetchPathElement2 PrefetchPathDpBitFields
        {
            get
            {
                SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation intermediateRelation = Relations.RelationDpBfRoleEntityUsingRoleId;
                intermediateRelation.SetAliases(string.Empty, "RelationDpBfRole_");
                return new SD.LLBLGen.Pro.ORMSupportClasses.PrefetchPathElement2(new RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RENLEZA.DataAccess.Entities.FactoryClasses.DpBitFieldEntityFactory))), intermediateRelation, 21, 8, 0, null, null, GetRelationsForField("DpBitFields"), null, "DpBitFields", SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToMany);
            }
        }

        /// <summary>The custom properties for the type of this entity instance.</summary>
        [Browsable(false), XmlIgnore]
        protected override System.Collections.Generic.Dictionary<string, string> CustomPropertiesOfType
        {
            get { return CustomProperties; }
        }

        /// <summary>The custom properties for the fields of this entity type. The returned Hashtable contains per fieldname a hashtable of name-value pairs.</summary>
        public static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> FieldsCustomProperties
        {
            get { return _fieldsCustomProperties; }
        }

        /// <summary>The custom properties for the fields of the type of this entity instance.</summary>
        [Browsable(false), XmlIgnore]
        protected override System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> FieldsCustomPropertiesOfType
        {
            get { return FieldsCustomProperties; }
        }

        /// <summary>The Id property of the Entity Role.</summary>
        public virtual System.Int32 Id
        {
            get { return (System.Int32)GetValue((int)RoleFieldIndex.Id, true); }
            set { SetValue((int)RoleFieldIndex.Id, value); }
        }

        /// <summary>The Name property of the Entity Role.</summary>
        public virtual System.String Name
        {
            get { return (System.String)GetValue((int)RoleFieldIndex.Name, true); }
            set { SetValue((int)RoleFieldIndex.Name, value); }
        }

        /// <summary>Gets the EntityCollection with the related entities of type 'RelationDpBfRoleEntity' which are related to this entity via a relation of type '1:n'.</summary>
        [SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(RelationDpBfRoleEntity))]
        public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpBfRoleEntity> RelationDpBfRole
        {
            get { return GetOrCreateEntityCollection<RelationDpBfRoleEntity, RENLEZA.DataAccess.Entities.FactoryClasses.RelationDpBfRoleEntityFactory>("Role", true, false, ref this._relationDpBfRole); }
        }

        /// <summary>Gets the EntityCollection with the related entities of type 'RelationDpRoleEntity' which are related to this entity via a relation of type '1:n'.</summary>
        [SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(RelationDpRoleEntity))]
        public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<RelationDpRoleEntity> RelationDpRole
        {
            get { return GetOrCreateEntityCollection<RelationDpRoleEntity, RENLEZA.DataAccess.Entities.FactoryClasses.RelationDpRoleEntityFactory>("Role", true, false, ref this._relationDpRole); }
        }

        /// <summary>Gets the EntityCollection with the related entities of type 'DataPointEntity' which are related to this entity via a relation of type 'm:n'.</summary>
        [SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(DataPointEntity))]
        public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DataPointEntity> DataPoints
        {
            get { return GetOrCreateEntityCollection<DataPointEntity, RENLEZA.DataAccess.Entities.FactoryClasses.DataPointEntityFactory>("Roles", false, true, ref this._dataPoints); }
        }

        /// <summary>Gets the EntityCollection with the related entities of type 'DpBitFieldEntity' which are related to this entity via a relation of type 'm:n'.</summary>
        [SD.LLBLGen.Pro.ORMSupportClasses.TypeContainedAttribute(typeof(DpBitFieldEntity))]
        public virtual RENLEZA.DataAccess.Entities.HelperClasses.EntityCollection<DpBitFieldEntity> DpBitFields
        {
            get { return GetOrCreateEntityCollection<DpBitFieldEntity, RENLEZA.DataAccess.Entities.FactoryClasses.DpBitFieldEntityFactory>("Roles", false, true, ref this._dpBitFields); }
        }

        /// <summary>Gets the type of the hierarchy this entity is in.</summary>
        protected override SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType LLBLGenProIsInHierarchyOfType
        {
            get { return SD.LLBLGen.Pro.ORMSupportClasses.InheritanceHierarchyType.None; }
        }

        /// <summary>Gets or sets a value indicating whether this entity is a subtype</summary>
        protected override bool LLBLGenProIsSubType
        {
            get { return false; }
        }

        /// <summary>Returns the entity type value of this entity class.</summary>
        [Browsable(false), XmlIgnore]
        protected override int LLBLGenProEntityTypeValue
        {
            get { return 21; }
        }
        #endregion

        #region Member Names
        /// <summary>Names of the related entity members of this entity.</summary>
        public static class MemberNames
        {
            /// <summary>Member name RelationDpBfRole</summary>
            public static readonly string RelationDpBfRole = "RelationDpBfRole";
            /// <summary>Member name RelationDpRole</summary>
            public static readonly string RelationDpRole = "RelationDpRole";
            /// <summary>Member name DataPoints</summary>
            public static readonly string DataPoints = "DataPoints";
            /// <summary>Member name DpBitFields</summary>
            public static readonly string DpBitFields = "DpBitFields";
        }
        #endregion
    }
}
