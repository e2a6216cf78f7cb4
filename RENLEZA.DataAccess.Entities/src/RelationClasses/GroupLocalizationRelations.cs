namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: GroupLocalization. </summary>
	public class GroupLocalizationRelations
	{
		/// <summary>CTor</summary>
		public GroupLocalizationRelations()
		{
		}

		/// <summary>Gets all relations of the GroupLocalizationEntity as a list of IEntityRelation objects.</summary>
		public virtual System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			return new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation>() { AppLocaleEntityUsingLocale, GroupEntityUsingLocalizedParentId};
		}
		
		
		/// <summary>Returns a new IEntityRelation object, between GroupLocalizationEntity and AppLocaleEntity over the m:1 relation they have, using the relation between the fields: GroupLocalization.Locale - AppLocale.LocaleId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation AppLocaleEntityUsingLocale
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "AppLocale", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.AppLocaleFields.LocaleId, RENLEZA.DataAccess.Entities.HelperClasses.GroupLocalizationFields.Locale);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppLocaleEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupLocalizationEntity", true);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between GroupLocalizationEntity and GroupEntity over the m:1 relation they have, using the relation between the fields: GroupLocalization.LocalizedParentId - Group.GroupId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupEntityUsingLocalizedParentId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "ParentGroup", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.GroupFields.GroupId, RENLEZA.DataAccess.Entities.HelperClasses.GroupLocalizationFields.LocalizedParentId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupLocalizationEntity", true);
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
	internal static class StaticGroupLocalizationRelations
	{
		static StaticGroupLocalizationRelations()
		{
			AppLocaleEntityUsingLocaleStatic = new GroupLocalizationRelations().AppLocaleEntityUsingLocale;
			GroupEntityUsingLocalizedParentIdStatic = new GroupLocalizationRelations().GroupEntityUsingLocalizedParentId;
		}

		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation AppLocaleEntityUsingLocaleStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GroupEntityUsingLocalizedParentIdStatic;
	}
}
