/*
 * Supplies query fields for DataPointLocalizationEntity, one static property per column, each
 * resolved through EntityFieldFactory by its DataPointLocalizationFieldIndex value. No state is
 * kept: every property read calls the factory again and casts the result to EntityField2, so a
 * filter or sort built from it is given its own field object.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity DataPointLocalizationEntity</summary>
	public class DataPointLocalizationFields
	{
		/// <summary>Creates a new DataPointLocalizationEntity.LocalizedParentId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedParentId 
		{
			// The explicit cast to EntityField2 throws InvalidCastException when the property is
			// read if the factory returns any other field type; the same holds for every property
			// here.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DataPointLocalizationFieldIndex.LocalizedParentId);}
		}
		/// <summary>Creates a new DataPointLocalizationEntity.Locale field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Locale 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DataPointLocalizationFieldIndex.Locale);}
		}
		/// <summary>Creates a new DataPointLocalizationEntity.LocalizedName field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedName 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DataPointLocalizationFieldIndex.LocalizedName);}
		}
		/// <summary>Creates a new DataPointLocalizationEntity.LocalizedDescription field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedDescription 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DataPointLocalizationFieldIndex.LocalizedDescription);}
		}
	}
}
