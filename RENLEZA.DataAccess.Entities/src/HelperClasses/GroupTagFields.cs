/*
 * Supplies query fields for GroupTagEntity: GroupId, IsImplicit and AppTagId, each created on
 * every read by EntityFieldFactory from a GroupTagFieldIndex value.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity GroupTagEntity</summary>
	public class GroupTagFields
	{
		/// <summary>Creates a new GroupTagEntity.GroupId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 GroupId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupTagFieldIndex.GroupId);}
		}
		/// <summary>Creates a new GroupTagEntity.IsImplicit field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 IsImplicit 
		{
			// IsImplicit is the one column with no counterpart in DataPointTagFields or
			// EventTagFields; it is exposed the same way, and the getter applies no filter on its
			// value.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupTagFieldIndex.IsImplicit);}
		}
		/// <summary>Creates a new GroupTagEntity.AppTagId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 AppTagId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupTagFieldIndex.AppTagId);}
		}
	}
}
