/*
 * Supplies query fields for GroupLocalizationEntity: LocalizedParentId, Locale, LocalizedName and
 * LocalizedDescription, each obtained on every read from EntityFieldFactory with a
 * GroupLocalizationFieldIndex value and cast to EntityField2.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity GroupLocalizationEntity</summary>
	public class GroupLocalizationFields
	{
		/// <summary>Creates a new GroupLocalizationEntity.LocalizedParentId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedParentId 
		{
			// LocalizedParentId is a GroupLocalizationEntity field; the getter does not link it to
			// GroupFields.GroupId, so any such pairing must be stated in the query that uses both.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupLocalizationFieldIndex.LocalizedParentId);}
		}
		/// <summary>Creates a new GroupLocalizationEntity.Locale field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Locale 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupLocalizationFieldIndex.Locale);}
		}
		/// <summary>Creates a new GroupLocalizationEntity.LocalizedName field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedName 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupLocalizationFieldIndex.LocalizedName);}
		}
		/// <summary>Creates a new GroupLocalizationEntity.LocalizedDescription field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 LocalizedDescription 
		{
			// If the factory returns a field type other than EntityField2, this cast throws
			// InvalidCastException when the property is read.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupLocalizationFieldIndex.LocalizedDescription);}
		}
	}
}
