/*
 * Supplies query fields for DPEnumerationEntity: EnumId, EnumIndex, Locale and EnumName, each
 * obtained on every read from EntityFieldFactory with a DPEnumerationFieldIndex value and cast to
 * EntityField2.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity DPEnumerationEntity</summary>
	public class DPEnumerationFields
	{
		/// <summary>Creates a new DPEnumerationEntity.EnumId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 EnumId 
		{
			// EnumId has the same name as EnumFields.EnumId, yet this getter passes
			// DPEnumerationFieldIndex.EnumId, so it yields a field of DPEnumerationEntity; pick
			// the class that matches the entity being queried.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DPEnumerationFieldIndex.EnumId);}
		}
		/// <summary>Creates a new DPEnumerationEntity.EnumIndex field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 EnumIndex 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DPEnumerationFieldIndex.EnumIndex);}
		}
		/// <summary>Creates a new DPEnumerationEntity.Locale field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Locale 
		{
			// Locale comes from the same factory as the other columns; nothing here supplies a
			// default locale.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DPEnumerationFieldIndex.Locale);}
		}
		/// <summary>Creates a new DPEnumerationEntity.EnumName field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 EnumName 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DPEnumerationFieldIndex.EnumName);}
		}
	}
}
