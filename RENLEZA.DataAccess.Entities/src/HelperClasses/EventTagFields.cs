/*
 * Supplies query fields for EventTagEntity, EventId and AppTagId, each made on read by
 * EntityFieldFactory from an EventTagFieldIndex value.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity EventTagEntity</summary>
	public class EventTagFields
	{
		/// <summary>Creates a new EventTagEntity.EventId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 EventId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventTagFieldIndex.EventId);}
		}
		/// <summary>Creates a new EventTagEntity.AppTagId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 AppTagId 
		{
			// This AppTagId is an EventTagEntity field; the AppTagId of DataPointTagFields or
			// GroupTagFields is a separate field of its own entity.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventTagFieldIndex.AppTagId);}
		}
	}
}
