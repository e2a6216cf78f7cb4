/*
 * Supplies query fields for RoleEntity, Id and Name, each created on read by EntityFieldFactory
 * from a RoleFieldIndex value.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity RoleEntity</summary>
	public class RoleFields
	{
		/// <summary>Creates a new RoleEntity.Id field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Id 
		{
			// The class stores nothing, so reading Id twice calls the factory twice.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(RoleFieldIndex.Id);}
		}
		/// <summary>Creates a new RoleEntity.Name field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Name 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(RoleFieldIndex.Name);}
		}
	}
}
