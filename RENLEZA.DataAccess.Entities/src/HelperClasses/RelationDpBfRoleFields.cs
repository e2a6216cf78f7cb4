/*
 * Supplies query fields for RelationDpBfRoleEntity, DpBfId and RoleId, each made on read by
 * EntityFieldFactory from a RelationDpBfRoleFieldIndex value.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity RelationDpBfRoleEntity</summary>
	public class RelationDpBfRoleFields
	{
		/// <summary>Creates a new RelationDpBfRoleEntity.DpBfId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 DpBfId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(RelationDpBfRoleFieldIndex.DpBfId);}
		}
		/// <summary>Creates a new RelationDpBfRoleEntity.RoleId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 RoleId 
		{
			// RoleId is created from RelationDpBfRoleFieldIndex, so it is a field of this entity
			// and not RoleFields.Id, even where the two are compared.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(RelationDpBfRoleFieldIndex.RoleId);}
		}
	}
}
