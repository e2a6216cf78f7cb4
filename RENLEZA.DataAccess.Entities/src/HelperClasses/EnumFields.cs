/*
 * Supplies the two query fields of EnumEntity, EnumId and Name, created on each read by
 * EntityFieldFactory from EnumFieldIndex values.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity EnumEntity</summary>
	public class EnumFields
	{
		/// <summary>Creates a new EnumEntity.EnumId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 EnumId 
		{
			// No value is cached here; every read of EnumId or Name goes back to the factory.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EnumFieldIndex.EnumId);}
		}
		/// <summary>Creates a new EnumEntity.Name field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Name 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EnumFieldIndex.Name);}
		}
	}
}
