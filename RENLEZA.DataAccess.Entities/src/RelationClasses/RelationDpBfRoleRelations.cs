namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: RelationDpBfRole. </summary>
	public class RelationDpBfRoleRelations
	{
		/// <summary>CTor</summary>
		public RelationDpBfRoleRelations()
		{
		}

		/// <summary>Gets all relations of the RelationDpBfRoleEntity as a list of IEntityRelation objects.</summary>
		public virtual System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			return new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation>() { DpBitFieldEntityUsingDpBfId, RoleEntityUsingRoleId};
		}
		
		
		/// <summary>Returns a new IEntityRelation object, between RelationDpBfRoleEntity and DpBitFieldEntity over the m:1 relation they have, using the relation between the fields: RelationDpBfRole.DpBfId - DpBitField.Id</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation DpBitFieldEntityUsingDpBfId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "DpBitField", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.DpBitFieldFields.Id, RENLEZA.DataAccess.Entities.HelperClasses.RelationDpBfRoleFields.DpBfId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DpBitFieldEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RelationDpBfRoleEntity", true);
				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between RelationDpBfRoleEntity and RoleEntity over the m:1 relation they have, using the relation between the fields: RelationDpBfRole.RoleId - Role.Id</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation RoleEntityUsingRoleId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.ManyToOne, "Role", false);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.RoleFields.Id, RENLEZA.DataAccess.Entities.HelperClasses.RelationDpBfRoleFields.RoleId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RoleEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RelationDpBfRoleEntity", true);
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
	internal static class StaticRelationDpBfRoleRelations
	{
		static StaticRelationDpBfRoleRelations()
		{
			DpBitFieldEntityUsingDpBfIdStatic = new RelationDpBfRoleRelations().DpBitFieldEntityUsingDpBfId;
			RoleEntityUsingRoleIdStatic = new RelationDpBfRoleRelations().RoleEntityUsingRoleId;
		}

		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation DpBitFieldEntityUsingDpBfIdStatic;
		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation RoleEntityUsingRoleIdStatic;
	}
}
