/*
 * Supplies query fields for DpBitFieldLocalizedEntity, covering DpBfId, Locale and the texts Name,
 * Description and FileLink. Each property is stateless and calls EntityFieldFactory with the
 * matching DpBitFieldLocalizedFieldIndex value on every read.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity DpBitFieldLocalizedEntity</summary>
	public class DpBitFieldLocalizedFields
	{
		/// <summary>Creates a new DpBitFieldLocalizedEntity.Description field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Description 
		{
			// The compiler does not check the cast to EntityField2, so it throws
			// InvalidCastException if the factory returns another field type.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DpBitFieldLocalizedFieldIndex.Description);}
		}
		/// <summary>Creates a new DpBitFieldLocalizedEntity.DpBfId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 DpBfId 
		{
			// DpBfId has the same name as the field in RelationDpBfRoleFields, but each class
			// creates its field from its own index enum, so the two are distinct field objects
			// bound to different entities.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DpBitFieldLocalizedFieldIndex.DpBfId);}
		}
		/// <summary>Creates a new DpBitFieldLocalizedEntity.FileLink field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 FileLink 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DpBitFieldLocalizedFieldIndex.FileLink);}
		}
		/// <summary>Creates a new DpBitFieldLocalizedEntity.Locale field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Locale 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DpBitFieldLocalizedFieldIndex.Locale);}
		}
		/// <summary>Creates a new DpBitFieldLocalizedEntity.Name field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Name 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DpBitFieldLocalizedFieldIndex.Name);}
		}
	}
}
