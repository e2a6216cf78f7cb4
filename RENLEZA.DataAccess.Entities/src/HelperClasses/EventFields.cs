/*
 * Supplies query fields for EventEntity: Id, QualifiedName, EventTypeId, SourceId and
 * UserDefinedColumns. Each property is a thin stateless wrapper that passes an EventFieldIndex
 * value to EntityFieldFactory and casts the returned field to EntityField2, so there is no setup
 * or call order to respect.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity EventEntity</summary>
	public class EventFields
	{
		/// <summary>Creates a new EventEntity.Id field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Id 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventFieldIndex.Id);}
		}
		/// <summary>Creates a new EventEntity.QualifiedName field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 QualifiedName 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventFieldIndex.QualifiedName);}
		}
		/// <summary>Creates a new EventEntity.EventTypeId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 EventTypeId 
		{
			// EventTypeId here and EventTypeFields.EventTypeId have the same name but come from
			// different index enums, so they belong to different entities.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventFieldIndex.EventTypeId);}
		}
		/// <summary>Creates a new EventEntity.SourceId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 SourceId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventFieldIndex.SourceId);}
		}
		/// <summary>Creates a new EventEntity.UserDefinedColumns field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 UserDefinedColumns 
		{
			// UserDefinedColumns is built the same way as the other fields; the getter neither
			// reads nor parses the column's content.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(EventFieldIndex.UserDefinedColumns);}
		}
	}
}
