using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>
	/// Implements the relations factory for the entity: Unit. </summary>
	public class UnitRelations
	{
		/// <summary>
		/// CTor
		/// </summary>
		public UnitRelations()
		{
		}
		/// <summary>
		/// Gets all relations of the UnitEntity as a list of EntityRelation objects.
		/// </summary>
		/// <returns>a list of EntityRelation objects</returns>
		public virtual System.Collections.Generic.List<IEntityRelation> GetAllRelations()
		{
			return new System.Collections.Generic.List<IEntityRelation>()
			{ DataPointEntityUsingUnitId, UnitLocalizationEntityUsingLocalizedParentId	};
		}
		
		/// <summary>Returns a new IEntityRelation object, between UnitEntity and DataPointEntity over the 1:n relation they have, using the relation between the fields: Unit.UnitId - DataPoint.UnitId</summary>
		public virtual IEntityRelation DataPointEntityUsingUnitId
		{
			get	
			{
				IEntityRelation relation = new EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "DataPoints", true);
				relation.AddEntityFieldPair(UnitFields.UnitId, DataPointFields.UnitId);

				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("UnitEntity", true);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", false);

				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between UnitEntity and UnitLocalizationEntity over the 1:n relation they have, using the relation between the fields: Unit.UnitId - UnitLocalization.LocalizedParentId</summary>
		public virtual IEntityRelation UnitLocalizationEntityUsingLocalizedParentId
		{
			get	
			{
				IEntityRelation relation = new EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "Localizations", true);
				relation.AddEntityFieldPair(UnitFields.UnitId, UnitLocalizationFields.LocalizedParentId);

				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("UnitEntity", true);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("UnitLocalizationEntity", false);

				return relation;
			}
		}
		
		/// <summary>Gets the subtype relation for the subtype entity passed in. Returns null if there isn't such a relation for this entity.</summary>
		/// <param name="subTypeEntityName">The name of the subtype entity.</param>
		public virtual IEntityRelation GetSubTypeRelation(string subTypeEntityName)
		{
			return null;
		}
				
		/// <summary>Gets the super type relation for this entity, which is used for subtype entities, if applicable. Returns null if there isn't a super type relation for this entity, i.e. if this entity isn't a subtype.</summary>
		public virtual IEntityRelation GetSuperTypeRelation()
		{
			return null;
		}
	}
	/// <summary>Static class which is used for providing relationship instances which are re-used internally for syncing</summary>
	internal static class StaticUnitRelations
	{
		internal static readonly IEntityRelation DataPointEntityUsingUnitIdStatic = new UnitRelations().DataPointEntityUsingUnitId;
		internal static readonly IEntityRelation UnitLocalizationEntityUsingLocalizedParentIdStatic = new UnitRelations().UnitLocalizationEntityUsingLocalizedParentId;

		/// <summary>CTor</summary>
		static StaticUnitRelations()
		{
		}
	}
}
