/*
 * Supplies query fields for UnitEntity, UnitId and DefaultName, each made on every read by
 * EntityFieldFactory from a UnitFieldIndex value and cast to EntityField2.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity UnitEntity</summary>
	public class UnitFields
	{
		/// <summary>Creates a new UnitEntity.UnitId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 UnitId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(UnitFieldIndex.UnitId);}
		}
		/// <summary>Creates a new UnitEntity.DefaultName field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 DefaultName 
		{
			// DefaultName belongs to UnitEntity; localized names come from UnitLocalizationFields,
			// which this getter does not consult.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(UnitFieldIndex.DefaultName);}
		}
	}
}
