using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.LinqSupportClasses;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.Linq;

namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: DataPoint. </summary>
	public class DataPointRelations
	{
		/// <summary>CTor</summary>
		public DataPointRelations()
		{
		}

		/// <summary>Gets all relations of the DataPointEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			return new List<IEntityRelation>() { DataPointLocalizationEntityUsingLocalizedParentId, DataPointTagEntityUsingDataPointId, DpBitFieldEntityUsingDpId, RelationDpRoleEntityUsingDpId, AppAccessRightEntityUsingAccessId, DataTypeEntityUsingDataTypeId, EnumEntityUsingEnumId, GroupEntityUsingParentGroupId, UnitEntityUsingUnitId };
		}
		
		/// <summary>Returns a new IEntityRelation object, between DataPointEntity and DataPointLocalizationEntity over the 1:n relation they have, found in the 'Localizations' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation DataPointLocalizationEntityUsingLocalizedParentId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "Localizations", true);
				toReturn.AddEntityFieldPair<EntityField2>(DataPointFields.Id, DataPointLocalizationFields.LocalizedParentId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointLocalizationEntity", false);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between DataPointEntity and DataPointTagEntity over the 1:n relation they have, found in the 'Tags' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation DataPointTagEntityUsingDataPointId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "Tags", true);
				toReturn.AddEntityFieldPair<EntityField2>(DataPointFields.Id, DataPointTagFields.DataPointId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointTagEntity", false);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between DataPointEntity and DpBitFieldEntity over the 1:n relation they have, found in the 'DpBitFields' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation DpBitFieldEntityUsingDpId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "DpBitFields", true);
				toReturn.AddEntityFieldPair<EntityField2>(DataPointFields.Id, DpBitFieldFields.DpId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DpBitFieldEntity", false);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between DataPointEntity and RelationDpRoleEntity over the 1:n relation they have, found in the 'RelationDpRole' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation RelationDpRoleEntityUsingDpId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "RelationDpRole", true);
				toReturn.AddEntityFieldPair<EntityField2>(DataPointFields.Id, RelationDpRoleFields.DpId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RelationDpRoleEntity", false);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between DataPointEntity and AppAccessRightEntity over the m:1 relation they have, found in the 'AccessRight' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation AppAccessRightEntityUsingAccessId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.ManyToOne, "AccessRight", false);
				toReturn.AddEntityFieldPair<EntityField2>(AppAccessRightFields.AccessId, DataPointFields.AccessId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppAccessRightEntity", false);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", true);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between DataPointEntity and DataTypeEntity over the m:1 relation they have, found in the 'AssignedDataType' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation DataTypeEntityUsingDataTypeId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.ManyToOne, "AssignedDataType", false);
				toReturn.AddEntityFieldPair<EntityField2>(DataTypeFields.DatatypeId, DataPointFields.DataTypeId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataTypeEntity", false);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", true);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between DataPointEntity and EnumEntity over the m:1 relation they have, found in the 'Enum' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation EnumEntityUsingEnumId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.ManyToOne, "Enum", false);
				toReturn.AddEntityFieldPair<EntityField2>(EnumFields.EnumId, DataPointFields.EnumId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EnumEntity", false);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", true);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between DataPointEntity and GroupEntity over the m:1 relation they have, found in the 'ParentGroup' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation GroupEntityUsingParentGroupId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.ManyToOne, "ParentGroup", false);
				toReturn.AddEntityFieldPair<EntityField2>(GroupFields.GroupId, DataPointFields.ParentGroupId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", false);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", true);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between DataPointEntity and UnitEntity over the m:1 relation they have, found in the 'Unit' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation UnitEntityUsingUnitId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.ManyToOne, "Unit", false);
				toReturn.AddEntityFieldPair<EntityField2>(UnitFields.UnitId, DataPointFields.UnitId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("UnitEntity", false);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", true);
				return toReturn;
			}
		}

		/// <summary>Gets all the relations of the DataPointEntity which represent the IEntityRelation objects mapping to subtypes of the passed in entity's type.</summary>
		/// <param name="subTypeEntityName">Name of the subtype</param>
		/// <returns>The IEntityRelation objects which map the passed in entity with its subtypes or null/empty list if the passed in entity doesn't have any subtypes</returns>
		public virtual IEntityRelation GetSubTypeRelation(string subTypeEntityName)
		{
			return null;
		}

		/// <summary>Gets the relation IEntityRelation object which represents the relation with the supertype of the passed in entity type</summary>
		/// <returns>IEntityRelation object which is the relation with the supertype.</returns>
		public virtual IEntityRelation GetSuperTypeRelation()
		{
			return null;
		}
	}

	/// <summary>Static class which is used for providing relationship instances which are re-used internally for syncing</summary>
	internal static class StaticDataPointRelations
	{
		internal static readonly IEntityRelation DataPointLocalizationEntityUsingLocalizedParentIdStatic = new DataPointRelations().DataPointLocalizationEntityUsingLocalizedParentId;
		internal static readonly IEntityRelation DataPointTagEntityUsingDataPointIdStatic = new DataPointRelations().DataPointTagEntityUsingDataPointId;
		internal static readonly IEntityRelation DpBitFieldEntityUsingDpIdStatic = new DataPointRelations().DpBitFieldEntityUsingDpId;
		internal static readonly IEntityRelation RelationDpRoleEntityUsingDpIdStatic = new DataPointRelations().RelationDpRoleEntityUsingDpId;
		internal static readonly IEntityRelation AppAccessRightEntityUsingAccessIdStatic = new DataPointRelations().AppAccessRightEntityUsingAccessId;
		internal static readonly IEntityRelation DataTypeEntityUsingDataTypeIdStatic = new DataPointRelations().DataTypeEntityUsingDataTypeId;
		internal static readonly IEntityRelation EnumEntityUsingEnumIdStatic = new DataPointRelations().EnumEntityUsingEnumId;
		internal static readonly IEntityRelation GroupEntityUsingParentGroupIdStatic = new DataPointRelations().GroupEntityUsingParentGroupId;
		internal static readonly IEntityRelation UnitEntityUsingUnitIdStatic = new DataPointRelations().UnitEntityUsingUnitId;
	}
}
