namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: Role. </summary>
	public class RoleRelations
	{
		/// <summary>CTor</summary>
		public RoleRelations()
		{
		}

		/// <summary>Gets all relations of the RoleEntity as a list of IEntityRelation objects.</summary>
		public virtual System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			return new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation>() { RelationDpBfRoleEntityUsingRoleId, RelationDpRoleEntityUsingRoleId};
		}
		
		
		/// <summary>Returns a new IEntityRelation object, between RoleEntity and RelationDpBfRoleEntity over the 1:n relation they have, using the relation between the fields: Role.Id - RelationDpBfRole.RoleId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation RelationDpBfRoleEntityUsingRoleId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "RelationDpBfRole", true);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.RoleFields.Id, RENLEZA.DataAccess.Entities.HelperClasses.RelationDpBfRoleFields.RoleId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RoleEntity", true);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RelationDpBfRoleEntity", false);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between RoleEntity and RelationDpRoleEntity over the 1:n relation they have, using the relation between the fields: Role.Id - RelationDpRole.RoleId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation RelationDpRoleEntityUsingRoleId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "RelationDpRole", true);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.RoleFields.Id, RENLEZA.DataAccess.Entities.HelperClasses.RelationDpRoleFields.RoleId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RoleEntity", true);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RelationDpRoleEntity", false);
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
	internal static class StaticRoleRelations
	{
		static StaticRoleRelations()
		{
			RelationDpBfRoleEntityUsingRoleIdStatic = new RoleRelations().RelationDpBfRoleEntityUsingRoleId;
			RelationDpRoleEntityUsingRoleIdStatic = new RoleRelations().RelationDpRoleEntityUsingRoleId;
		}

		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation RelationDpBfRoleEntityUsingRoleIdStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation RelationDpRoleEntityUsingRoleIdStatic;
	}
}
