namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: RelationDpRole. </summary>
	public class RelationDpRoleRelations
	{
		/// <summary>CTor</summary>
		public RelationDpRoleRelations()
		{
		}

		/// <summary>Gets all relations of the RelationDpRoleEntity as a list of IEntityRelation objects.</summary>
		public virtual System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			return new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation>() { DataPointEntityUsingDpId, RoleEntityUsingRoleId};
		}
		
		
		/// <summary>Returns a new IEntityRelation object, between RelationDpRoleEntity and DataPointEntity over the m:1 relation they have, using the relation between the fields: RelationDpRole.DpId - DataPoint.Id</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation DataPointEntityUsingDpId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "DataPoint", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.DataPointFields.Id, RENLEZA.DataAccess.Entities.HelperClasses.RelationDpRoleFields.DpId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RelationDpRoleEntity", true);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between RelationDpRoleEntity and RoleEntity over the m:1 relation they have, using the relation between the fields: RelationDpRole.RoleId - Role.Id</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation RoleEntityUsingRoleId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "Role", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.RoleFields.Id, RENLEZA.DataAccess.Entities.HelperClasses.RelationDpRoleFields.RoleId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RoleEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RelationDpRoleEntity", true);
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
	internal static class StaticRelationDpRoleRelations
	{
		static StaticRelationDpRoleRelations()
		{
			DataPointEntityUsingDpIdStatic = new RelationDpRoleRelations().DataPointEntityUsingDpId;
			RoleEntityUsingRoleIdStatic = new RelationDpRoleRelations().RoleEntityUsingRoleId;
		}

		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation DataPointEntityUsingDpIdStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation RoleEntityUsingRoleIdStatic;
	}
}
