using System;
using System.Collections.Generic;
using System.Security.Permissions;

using SD.LLBLGen.Pro.ORMSupportClasses;

using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
	
namespace RENLEZA.DataAccess.Entities.FactoryClasses
{
	/// <summary>Class which generates instances of Entity objects</summary>
	[Serializable]
	public class EntityFactoryBase2<TEntity> : EntityFactoryCore2
		where TEntity: EntityBase2, IEntity2
	{
		private readonly EntityType _typeOfEntity;
		private readonly bool _isInHierarchy;

		/// <summary>CTor</summary>
		/// <param name="entityName">Name of the entity.</param>
		/// <param name="typeOfEntity">The type of entity.</param>
		/// <param name="isInHierarchy">Flag to signal whether the element defined by the CodeName is represented in the hierarchy of elements defined as an inheritance hierarchy. 
		/// If so, it will return a fields object bloated with hierarchy field information.</param>
		public EntityFactoryBase2(string entityName, EntityType typeOfEntity, bool isInHierarchy) : base(entityName)
		{
			_typeOfEntity = typeOfEntity;
			_isInHierarchy = isInHierarchy;
		}

		/// <summary>Creates the fields object for this element, which represents this type of entity.</summary>
		/// <returns>IEntityFields2 instance</returns>
		/// <remarks>Is called when the Fields property is accessed and no entity object is available yet to get the Fields object from.</remarks>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(_typeOfEntity);
		}

		/// <summary>Creates a new instance of the entity represented by the type value specified.</summary>
		/// <returns>IEntity2 instance</returns>
		/// <param name="entityTypeValue">The entity type value.</param>
		public override IEntity2 CreateEntityFromEntityTypeValue(int entityTypeValue)
		{
			return GeneralEntityFactory.Create((EntityType)entityTypeValue);
		}

		/// <summary>Gets the hierarchy relations which are embedded in the inheritance hierarchy represented by this element (if any)</summary>
		/// <param name="objectAlias">The object alias to use for creating the hierarchy relations. Only used in TargetPerEntity hierarchies.</param>
		/// <returns>IRelationCollection instance with the list of relations describing the hierarchy inheritance relations for the element defined by the CodeName
		/// or an empty IRelationCollection if CodeName is not in an inheritance hierarchy.</returns>
		public override IRelationCollection CreateHierarchyRelations(string objectAlias)
		{
			return InheritanceInfoProviderSingleton.GetInstance().GetHierarchyRelations(ForEntityName, objectAlias);
		}

		/// <summary>Returns an IEntityFactory instance which is capable of creating instances of entities found in the hierarchy specified
		/// by the values in the fieldvalue array specified.</summary>
		/// <param name="fieldValues">Array of field values to use by the entity factory selector to find the actual factory to use.</param>
		/// <param name="entityFieldStartIndexesPerEntity">
		/// Dictionary with fieldname/startindex pairing, which is used for efficient reading from arrays of objects.
		/// </param>
		/// <returns>IEntityFactory2 instance of the IEntityFactory2 derived object which will have to be used to construct an entity.
		/// </returns>
		public override IEntityFactory2 GetEntityFactory(object[] fieldValues, Dictionary<string, int> entityFieldStartIndexesPerEntity)
		{
			IEntityFactory2 factoryToUse = (IEntityFactory2)InheritanceInfoProviderSingleton.GetInstance().GetEntityFactory(ForEntityName, fieldValues, entityFieldStartIndexesPerEntity);
			if (factoryToUse == null)
			{
				factoryToUse = this;
			}
			return factoryToUse;
		}

		/// <summary>Builds an EntityType filter predicate which can be used to specify the type of entity (subtype of this entity) to filter on.</summary>
		/// <param name="negate">Flag to negate the filter</param>
		/// <param name="objectAlias">The object alias.</param>
		/// <returns>ready to use IPredicateExpression instance</returns>
		public override IPredicateExpression GetEntityTypeFilter(bool negate, string objectAlias)
		{
			return InheritanceInfoProviderSingleton.GetInstance().GetEntityTypeFilter(ForEntityName, objectAlias, negate);
		}

		/// <summary>Creates a new EntityCollection object which is bound to the entity represented by this instance.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<TEntity>(this);
		}

		/// <summary>Creates the fields object contain infofields which are relevant for the hierarchy and the object mapped onto
		/// the entityname. Can be used by sub classes which are part of an inheritance hierarchy.
		/// </summary>
		/// <returns>IEntityFields instance with references to the element which should be mentioned in the query</returns>
		public override IEntityFields2 CreateHierarchyFields()
		{
			if(!_isInHierarchy)
			{
				return base.CreateHierarchyFields();
			}

			return new EntityFields2(InheritanceInfoProviderSingleton.GetInstance().GetHierarchyFields(ForEntityName), InheritanceInfoProviderSingleton.GetInstance(), null);
		}
	}
	

	/// <summary>Factory class for AppAccessRightEntity instances</summary>
	[Serializable]
	public class AppAccessRightEntityFactory : EntityFactoryBase2<AppAccessRightEntity>
	{
		/// <summary>CTor</summary>
		public AppAccessRightEntityFactory() : base("AppAccessRightEntity", EntityType.AppAccessRightEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new AppAccessRightEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for AppLocaleEntity instances</summary>
	[Serializable]
	public class AppLocaleEntityFactory : EntityFactoryBase2<AppLocaleEntity>
	{
		/// <summary>CTor</summary>
		public AppLocaleEntityFactory() : base("AppLocaleEntity", EntityType.AppLocaleEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new AppLocaleEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for AppSourceEntity instances</summary>
	[Serializable]
	public class AppSourceEntityFactory : EntityFactoryBase2<AppSourceEntity>
	{
		/// <summary>CTor</summary>
		public AppSourceEntityFactory() : base("AppSourceEntity", EntityType.AppSourceEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new AppSourceEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for AppTagEntity instances</summary>
	[Serializable]
	public class AppTagEntityFactory : EntityFactoryBase2<AppTagEntity>
	{
		/// <summary>CTor</summary>
		public AppTagEntityFactory() : base("AppTagEntity", EntityType.AppTagEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new AppTagEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for DataPointEntity instances</summary>
	[Serializable]
	public class DataPointEntityFactory : EntityFactoryBase2<DataPointEntity>
	{
		/// <summary>CTor</summary>
		public DataPointEntityFactory() : base("DataPointEntity", EntityType.DataPointEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new DataPointEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for DataPointLocalizationEntity instances</summary>
	[Serializable]
	public class DataPointLocalizationEntityFactory : EntityFactoryBase2<DataPointLocalizationEntity>
	{
		/// <summary>CTor</summary>
		public DataPointLocalizationEntityFactory() : base("DataPointLocalizationEntity", EntityType.DataPointLocalizationEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new DataPointLocalizationEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for DataPointTagEntity instances</summary>
	[Serializable]
	public class DataPointTagEntityFactory : EntityFactoryBase2<DataPointTagEntity>
	{
		/// <summary>CTor</summary>
		public DataPointTagEntityFactory() : base("DataPointTagEntity", EntityType.DataPointTagEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new DataPointTagEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for DataTypeEntity instances</summary>
	[Serializable]
	public class DataTypeEntityFactory : EntityFactoryBase2<DataTypeEntity>
	{
		/// <summary>CTor</summary>
		public DataTypeEntityFactory() : base("DataTypeEntity", EntityType.DataTypeEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new DataTypeEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for DpBitFieldEntity instances</summary>
	[Serializable]
	public class DpBitFieldEntityFactory : EntityFactoryBase2<DpBitFieldEntity>
	{
		/// <summary>CTor</summary>
		public DpBitFieldEntityFactory() : base("DpBitFieldEntity", EntityType.DpBitFieldEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new DpBitFieldEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for DpBitFieldLocalizedEntity instances</summary>
	[Serializable]
	public class DpBitFieldLocalizedEntityFactory : EntityFactoryBase2<DpBitFieldLocalizedEntity>
	{
		/// <summary>CTor</summary>
		public DpBitFieldLocalizedEntityFactory() : base("DpBitFieldLocalizedEntity", EntityType.DpBitFieldLocalizedEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new DpBitFieldLocalizedEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for DPEnumerationEntity instances</summary>
	[Serializable]
	public class DPEnumerationEntityFactory : EntityFactoryBase2<DPEnumerationEntity>
	{
		/// <summary>CTor</summary>
		public DPEnumerationEntityFactory() : base("DPEnumerationEntity", EntityType.DPEnumerationEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new DPEnumerationEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for EnumEntity instances</summary>
	[Serializable]
	public class EnumEntityFactory : EntityFactoryBase2<EnumEntity>
	{
		/// <summary>CTor</summary>
		public EnumEntityFactory() : base("EnumEntity", EntityType.EnumEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new EnumEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for EventEntity instances</summary>
	[Serializable]
	public class EventEntityFactory : EntityFactoryBase2<EventEntity>
	{
		/// <summary>CTor</summary>
		public EventEntityFactory() : base("EventEntity", EntityType.EventEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new EventEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for EventLocalizationEntity instances</summary>
	[Serializable]
	public class EventLocalizationEntityFactory : EntityFactoryBase2<EventLocalizationEntity>
	{
		/// <summary>CTor</summary>
		public EventLocalizationEntityFactory() : base("EventLocalizationEntity", EntityType.EventLocalizationEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new EventLocalizationEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for EventTagEntity instances</summary>
	[Serializable]
	public class EventTagEntityFactory : EntityFactoryBase2<EventTagEntity>
	{
		/// <summary>CTor</summary>
		public EventTagEntityFactory() : base("EventTagEntity", EntityType.EventTagEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new EventTagEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for EventTypeEntity instances</summary>
	[Serializable]
	public class EventTypeEntityFactory : EntityFactoryBase2<EventTypeEntity>
	{
		/// <summary>CTor</summary>
		public EventTypeEntityFactory() : base("EventTypeEntity", EntityType.EventTypeEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new EventTypeEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for GroupEntity instances</summary>
	[Serializable]
	public class GroupEntityFactory : EntityFactoryBase2<GroupEntity>
	{
		/// <summary>CTor</summary>
		public GroupEntityFactory() : base("GroupEntity", EntityType.GroupEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new GroupEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for GroupLocalizationEntity instances</summary>
	[Serializable]
	public class GroupLocalizationEntityFactory : EntityFactoryBase2<GroupLocalizationEntity>
	{
		/// <summary>CTor</summary>
		public GroupLocalizationEntityFactory() : base("GroupLocalizationEntity", EntityType.GroupLocalizationEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new GroupLocalizationEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for GroupTagEntity instances</summary>
	[Serializable]
	public class GroupTagEntityFactory : EntityFactoryBase2<GroupTagEntity>
	{
		/// <summary>CTor</summary>
		public GroupTagEntityFactory() : base("GroupTagEntity", EntityType.GroupTagEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new GroupTagEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for RelationDpBfRoleEntity instances</summary>
	[Serializable]
	public class RelationDpBfRoleEntityFactory : EntityFactoryBase2<RelationDpBfRoleEntity>
	{
		/// <summary>CTor</summary>
		public RelationDpBfRoleEntityFactory() : base("RelationDpBfRoleEntity", EntityType.RelationDpBfRoleEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new RelationDpBfRoleEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for RelationDpRoleEntity instances</summary>
	[Serializable]
	public class RelationDpRoleEntityFactory : EntityFactoryBase2<RelationDpRoleEntity>
	{
		/// <summary>CTor</summary>
		public RelationDpRoleEntityFactory() : base("RelationDpRoleEntity", EntityType.RelationDpRoleEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new RelationDpRoleEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for RoleEntity instances</summary>
	[Serializable]
	public class RoleEntityFactory : EntityFactoryBase2<RoleEntity>
	{
		/// <summary>CTor</summary>
		public RoleEntityFactory() : base("RoleEntity", EntityType.RoleEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new RoleEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for UnitEntity instances</summary>
	[Serializable]
	public class UnitEntityFactory : EntityFactoryBase2<UnitEntity>
	{
		/// <summary>CTor</summary>
		public UnitEntityFactory() : base("UnitEntity", EntityType.UnitEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new UnitEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for UnitLocalizationEntity instances</summary>
	[Serializable]
	public class UnitLocalizationEntityFactory : EntityFactoryBase2<UnitLocalizationEntity>
	{
		/// <summary>CTor</summary>
		public UnitLocalizationEntityFactory() : base("UnitLocalizationEntity", EntityType.UnitLocalizationEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new UnitLocalizationEntity(fields);
			return entityToMake;
		}
	}
	/// <summary>Factory class for UserDefinedColumnsEntity instances</summary>
	[Serializable]
	public class UserDefinedColumnsEntityFactory : EntityFactoryBase2<UserDefinedColumnsEntity>
	{
		/// <summary>CTor</summary>
		public UserDefinedColumnsEntityFactory() : base("UserDefinedColumnsEntity", EntityType.UserDefinedColumnsEntity, false)
		{
		}

		/// <summary>Creates new, empty Entity object. For hierarchical entities, the fieldvalues of targetSubType will be used to determine which
		/// entity object to make.</summary>
		/// <param name="fields">The fields to use for entity construction</param>
		/// <returns>Requested Entity Object.</returns>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			IEntity2 entityToMake = new UserDefinedColumnsEntity(fields);
			return entityToMake;
		}
	}

}
