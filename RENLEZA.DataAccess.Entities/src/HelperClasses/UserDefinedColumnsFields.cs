/*
 * Supplies query fields for UserDefinedColumnsEntity, Id and UserDefinedColumns, each created on
 * read by EntityFieldFactory from a UserDefinedColumnsFieldIndex value.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity UserDefinedColumnsEntity</summary>
	public class UserDefinedColumnsFields
	{
		/// <summary>Creates a new UserDefinedColumnsEntity.Id field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Id 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(UserDefinedColumnsFieldIndex.Id);}
		}
		/// <summary>Creates a new UserDefinedColumnsEntity.UserDefinedColumns field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 UserDefinedColumns 
		{
			// This UserDefinedColumns field belongs to UserDefinedColumnsEntity; the fields of the
			// same name in EventFields and GroupFields are separate, each built from its own index
			// enum.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(UserDefinedColumnsFieldIndex.UserDefinedColumns);}
		}
	}
}
