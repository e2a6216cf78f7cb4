/*
 * Supplies query fields for GroupEntity: GroupId, ParentGroupId, QualifiedName, SourceId and
 * UserDefinedColumns. Every getter forwards one GroupFieldIndex value to EntityFieldFactory and
 * casts the result to EntityField2, keeping no state between reads.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity GroupEntity</summary>
	public class GroupFields
	{
		/// <summary>Creates a new GroupEntity.GroupId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 GroupId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupFieldIndex.GroupId);}
		}
		/// <summary>Creates a new GroupEntity.ParentGroupId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 ParentGroupId 
		{
			// ParentGroupId and GroupId both come from GroupFieldIndex, so both fields belong to
			// GroupEntity; the getter builds only the field and adds no relation or join.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupFieldIndex.ParentGroupId);}
		}
		/// <summary>Creates a new GroupEntity.QualifiedName field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 QualifiedName 
		{
			// QualifiedName has the same name as in EventFields, but this one is created from
			// GroupFieldIndex and so refers to GroupEntity.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupFieldIndex.QualifiedName);}
		}
		/// <summary>Creates a new GroupEntity.SourceId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 SourceId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupFieldIndex.SourceId);}
		}
		/// <summary>Creates a new GroupEntity.UserDefinedColumns field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 UserDefinedColumns 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(GroupFieldIndex.UserDefinedColumns);}
		}
	}
}
