using System.Collections.Generic;
using System.Data.Common;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.LinqSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

using RENLEZA.DataAccess.Entities;


namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: DpBitField. </summary>
	public class DpBitFieldRelations
	{
		/// <summary>CTor</summary>
		public DpBitFieldRelations()
		{
		}
		
		/// <summary>Gets all relations of the DpBitFieldEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			return new List<IEntityRelation>()
			{
				this.DpBitFieldLocalizedEntityUsingDpBfId,
				this.RelationDpBfRoleEntityUsingDpBfId,
				this.DataPointEntityUsingDpId
			};
		}
		
		/// <summary>Returns a new IEntityRelation object, between DpBitFieldEntity and DpBitFieldLocalizedEntity over the 1:n relation they have, using the relation between the fields:
		/// DpBitField.Id - DpBitFieldLocalized.DpBfId
		/// </summary>
		public virtual IEntityRelation DpBitFieldLocalizedEntityUsingDpBfId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.OneToMany, "DpBitFieldsLocalized", true);
				relation.AddEntityFieldPair(DpBitFieldFields.Id, DpBitFieldLocalizedFields.DpBfId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DpBitFieldEntity", true);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DpBitFieldLocalizedEntity", false);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DpBitFieldEntity and RelationDpBfRoleEntity over the 1:n relation they have, using the relation between the fields:
		/// DpBitField.Id - RelationDpBfRole.DpBfId
		/// </summary>
		public virtual IEntityRelation RelationDpBfRoleEntityUsingDpBfId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.OneToMany, "RelationDpBfRoles", true);
				relation.AddEntityFieldPair(DpBitFieldFields.Id, RelationDpBfRoleFields.DpBfId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DpBitFieldEntity", true);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("RelationDpBfRoleEntity", false);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DpBitFieldEntity and DataPointEntity over the m:1 relation they have, using the relation between the fields:
		/// DpBitField.DpId - DataPoint.Id
		/// </summary>
		public virtual IEntityRelation DataPointEntityUsingDpId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.ManyToOne, "DataPoint", false);
				relation.AddEntityFieldPair(DataPointFields.Id, DpBitFieldFields.DpId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", false);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DpBitFieldEntity", true);
				return relation;
			}
		}
		
		/// <summary>Returns the subtype relation for the subtype specified.</summary>
		/// <param name="subTypeEntityName">Name of the subtype entity factory to get the related relation for.</param>
		/// <returns>IEntityRelation instance for the subtype specified or null if the relation isn't defined (ie. the specified entity isn't a subtype or the factory doesn't support returning the sub type relation)</returns>
		public virtual IEntityRelation GetSubTypeRelation(string subTypeEntityName)
		{
			// Not supported. 
			return null;
		}


		/// <summary>Returns the IEntityRelation for this entity's super/direct parent type or null if not available.
		/// </summary>
		public virtual IEntityRelation GetSuperTypeRelation()
		{
			// Not supported.
			return null;
		}
	}

	/// <summary>Used by static DpBitFieldEntity class to initialize the relations
	/// Because the static initializer class is only executed before the first field is called we initialize the relations
	/// in an extra class, which doesn't have any field, so we know for sure the initializer is called before any 
	/// field on DpBitFieldEntity is called by user-code.
	/// </summary>
	internal static class StaticDpBitFieldRelations
	{
		internal static readonly IEntityRelation DpBitFieldLocalizedEntityUsingDpBfIdStatic = new DpBitFieldRelations().DpBitFieldLocalizedEntityUsingDpBfId;
		internal static readonly IEntityRelation RelationDpBfRoleEntityUsingDpBfIdStatic = new DpBitFieldRelations().RelationDpBfRoleEntityUsingDpBfId;
		internal static readonly IEntityRelation DataPointEntityUsingDpIdStatic = new DpBitFieldRelations().DataPointEntityUsingDpId;

		/// <summary>CTor</summary>
		static StaticDpBitFieldRelations()
		{
		}
	}
}
