namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: GroupTag. </summary>
	public class GroupTagRelations
	{
		/// <summary>CTor</summary>
		public GroupTagRelations()
		{
		}

		/// <summary>Gets all relations of the GroupTagEntity as a list of IEntityRelation objects.</summary>
		public virtual System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			return new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation>() { AppTagEntityUsingAppTagId, GroupEntityUsingGroupId};
		}
		
		
		/// <summary>Returns a new IEntityRelation object, between GroupTagEntity and AppTagEntity over the m:1 relation they have, using the relation between the fields: GroupTag.AppTagId - AppTag.Id</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation AppTagEntityUsingAppTagId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "AppTag", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.AppTagFields.Id, RENLEZA.DataAccess.Entities.HelperClasses.GroupTagFields.AppTagId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppTagEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupTagEntity", true);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between GroupTagEntity and GroupEntity over the m:1 relation they have, using the relation between the fields: GroupTag.GroupId - Group.GroupId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupEntityUsingGroupId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "Group", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.GroupId, RENLEZA.DataAccess.Entities.HelperClasses.GroupTagFields.GroupId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupTagEntity", true);
				return relation;
			}
		}
		/// <summary>When implemented in a derived class, will return a relation to a subtype</summary>
		/// <param name="subTypeEntityName">Name of the sub type entity.</param>
		/// <returns>
		/// relation to the subtype of this entity
		/// </returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GetSubTypeRelation(string subTypeEntityName)
		{
			return null;
		}
		
		/// <summary>When implemented in a derived class, will return a relation to a supertype</summary>
		/// <returns>
		/// relation to the supertype of this entity
		/// </returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GetSuperTypeRelation()
		{
			return null;
		}
	}

	/// <summary>Static class which is used for providing relationship instances which are re-used internally for syncing</summary>
	internal static class StaticGroupTagRelations
	{
		static StaticGroupTagRelations()
		{
			AppTagEntityUsingAppTagIdStatic = new GroupTagRelations().AppTagEntityUsingAppTagId;
			GroupEntityUsingGroupIdStatic = new GroupTagRelations().GroupEntityUsingGroupId;
		}

		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation AppTagEntityUsingAppTagIdStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupEntityUsingGroupIdStatic;
	}
}
