/*
 * Supplies query fields for UnitLocalizationEntity: LocalizedParentId, Locale and LocalizedName,
 * each obtained on every read from EntityFieldFactory with a UnitLocalizationFieldIndex value.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity UnitLocalizationEntity</summary>
	public class UnitLocalizationFields
	{
		/// <summary>Creates a new UnitLocalizationEntity.LocalizedParentId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedParentId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(UnitLocalizationFieldIndex.LocalizedParentId);}
		}
		/// <summary>Creates a new UnitLocalizationEntity.Locale field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Locale 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(UnitLocalizationFieldIndex.Locale);}
		}
		/// <summary>Creates a new UnitLocalizationEntity.LocalizedName field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedName 
		{
			// Unlike the other localization field classes, this one has no LocalizedDescription
			// property, so code written against those classes needs adjusting before it is reused
			// here.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(UnitLocalizationFieldIndex.LocalizedName);}
		}
	}
}
