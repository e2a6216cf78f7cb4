/*
 * Supplies query fields for EventTypeEntity, EventTypeId and Name, each returned by
 * EntityFieldFactory for an EventTypeFieldIndex value and cast to EntityField2.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity EventTypeEntity</summary>
	public class EventTypeFields
	{
		/// <summary>Creates a new EventTypeEntity.EventTypeId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 EventTypeId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventTypeFieldIndex.EventTypeId);}
		}
		/// <summary>Creates a new EventTypeEntity.Name field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Name 
		{
			// Name is created from EventTypeFieldIndex.Name, so it cannot stand in for the Name of
			// EnumFields or RoleFields.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventTypeFieldIndex.Name);}
		}
	}
}
