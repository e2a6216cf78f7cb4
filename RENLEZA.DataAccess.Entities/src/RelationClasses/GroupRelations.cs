namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: Group. </summary>
	public class GroupRelations
	{
		/// <summary>CTor</summary>
		public GroupRelations()
		{
		}

		/// <summary>Gets all relations of the GroupEntity as a list of IEntityRelation objects.</summary>
		public virtual System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			return new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation>() { DataPointEntityUsingParentGroupId, GroupEntityUsingParentGroupId, GroupLocalizationEntityUsingLocalizedParentId, GroupTagEntityUsingGroupId, AppSourceEntityUsingSourceId, GroupEntityUsingGroupIdParentGroupId};
		}
		
		
		/// <summary>Returns a new IEntityRelation object, between GroupEntity and DataPointEntity over the 1:n relation they have, using the relation between the fields: Group.GroupId - DataPoint.ParentGroupId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation DataPointEntityUsingParentGroupId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "DataPoints", true);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.GroupId, RENLEZA.DataAccess.Entities.HelperClasses.DataPointFields.ParentGroupId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", true);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", false);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between GroupEntity and GroupEntity over the 1:n relation they have, using the relation between the fields: Group.GroupId - Group.ParentGroupId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupEntityUsingParentGroupId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "ChildGroups", true);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.GroupId, RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.ParentGroupId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", true);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", false);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between GroupEntity and GroupLocalizationEntity over the 1:n relation they have, using the relation between the fields: Group.GroupId - GroupLocalization.LocalizedParentId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupLocalizationEntityUsingLocalizedParentId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "Localizations", true);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.GroupId, RENLEZA.DataAccess.Entities.HelperClasses.GroupLocalizationFields.LocalizedParentId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", true);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupLocalizationEntity", false);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between GroupEntity and GroupTagEntity over the 1:n relation they have, using the relation between the fields: Group.GroupId - GroupTag.GroupId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupTagEntityUsingGroupId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "Tags", true);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.GroupId, RENLEZA.DataAccess.Entities.HelperClasses.GroupTagFields.GroupId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", true);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupTagEntity", false);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between GroupEntity and AppSourceEntity over the m:1 relation they have, using the relation between the fields: Group.SourceId - AppSource.SourceName</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation AppSourceEntityUsingSourceId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "AppSource", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.AppSourceFields.SourceName, RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.SourceId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppSourceEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", true);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between GroupEntity and GroupEntity over the m:1 relation they have, using the relation between the fields: Group.GroupId - Group.ParentGroupId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupEntityUsingGroupIdParentGroupId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "ParentGroup", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.GroupId, RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.ParentGroupId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", true);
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
	internal static class StaticGroupRelations
	{
		static StaticGroupRelations()
		{
			DataPointEntityUsingParentGroupIdStatic = new GroupRelations().DataPointEntityUsingParentGroupId;
			GroupEntityUsingParentGroupIdStatic = new GroupRelations().GroupEntityUsingParentGroupId;
			GroupLocalizationEntityUsingLocalizedParentIdStatic = new GroupRelations().GroupLocalizationEntityUsingLocalizedParentId;
			GroupTagEntityUsingGroupIdStatic = new GroupRelations().GroupTagEntityUsingGroupId;
			AppSourceEntityUsingSourceIdStatic = new GroupRelations().AppSourceEntityUsingSourceId;
			GroupEntityUsingGroupIdParentGroupIdStatic = new GroupRelations().GroupEntityUsingGroupIdParentGroupId;
		}

		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation DataPointEntityUsingParentGroupIdStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupEntityUsingParentGroupIdStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupLocalizationEntityUsingLocalizedParentIdStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupTagEntityUsingGroupIdStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation AppSourceEntityUsingSourceIdStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupEntityUsingGroupIdParentGroupIdStatic;
	}
}
