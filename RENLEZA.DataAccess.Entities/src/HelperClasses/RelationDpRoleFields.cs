/*
 * Supplies query fields for RelationDpRoleEntity, DpId and RoleId, each returned by
 * EntityFieldFactory for a RelationDpRoleFieldIndex value and cast to EntityField2.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity RelationDpRoleEntity</summary>
	public class RelationDpRoleFields
	{
		/// <summary>Creates a new RelationDpRoleEntity.DpId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 DpId 
		{
			// DpId here and DpBitFieldFields.DpId have the same name but come from different index
			// enums, so they are separate fields of separate entities.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(RelationDpRoleFieldIndex.DpId);}
		}
		/// <summary>Creates a new RelationDpRoleEntity.RoleId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 RoleId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(RelationDpRoleFieldIndex.RoleId);}
		}
	}
}
