/*
 * Supplies query fields for EventLocalizationEntity, whose columns LocalizedParentId, Locale,
 * LocalizedName and LocalizedDescription have the same names as in DataPointLocalizationFields and
 * GroupLocalizationFields. Each getter here passes an EventLocalizationFieldIndex value, so its
 * fields belong to EventLocalizationEntity only.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity EventLocalizationEntity</summary>
	public class EventLocalizationFields
	{
		/// <summary>Creates a new EventLocalizationEntity.LocalizedParentId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedParentId 
		{
			// Choosing the wrong localization class still compiles, because all of them return
			// EntityField2; only the index enum used inside the getter decides which entity a
			// field belongs to.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventLocalizationFieldIndex.LocalizedParentId);}
		}
		/// <summary>Creates a new EventLocalizationEntity.Locale field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Locale 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventLocalizationFieldIndex.Locale);}
		}
		/// <summary>Creates a new EventLocalizationEntity.LocalizedName field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedName 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventLocalizationFieldIndex.LocalizedName);}
		}
		/// <summary>Creates a new EventLocalizationEntity.LocalizedDescription field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedDescription 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventLocalizationFieldIndex.LocalizedDescription);}
		}
	}
}
