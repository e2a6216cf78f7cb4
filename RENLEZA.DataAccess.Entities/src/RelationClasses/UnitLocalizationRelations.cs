using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>
	/// Implements the relations factory for the entity: UnitLocalization. </summary>
	public class UnitLocalizationRelations
	{
		/// <summary>
		/// CTor
		/// </summary>
		public UnitLocalizationRelations()
		{
		}
		/// <summary>
		/// Gets all relations of the UnitLocalizationEntity as a list of EntityRelation objects.
		/// </summary>
		/// <returns>a list of EntityRelation objects</returns>
		public virtual System.Collections.Generic.List<IEntityRelation> GetAllRelations()
		{
			return new System.Collections.Generic.List<IEntityRelation>()
			{ AppLocaleEntityUsingLocale, UnitEntityUsingLocalizedParentId	};
		}
		
		/// <summary>Returns a new IEntityRelation object, between UnitLocalizationEntity and AppLocaleEntity over the 1:1 relation they have, using the relation between the fields: UnitLocalization.Locale - AppLocale.LocaleId</summary>
		public virtual IEntityRelation AppLocaleEntityUsingLocale
		{
			get	
			{
				IEntityRelation relation = new EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToOne, "AppLocale", false);
				relation.AddEntityFieldPair(AppLocaleFields.LocaleId, UnitLocalizationFields.Locale);

				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppLocaleEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("UnitLocalizationEntity", true);

				return relation;
			}
		}
		
		/// <summary>Returns a new IEntityRelation object, between UnitLocalizationEntity and UnitEntity over the 1:1 relation they have, using the relation between the fields: UnitLocalization.LocalizedParentId - Unit.UnitId</summary>
		public virtual IEntityRelation UnitEntityUsingLocalizedParentId
		{
			get	
			{
				IEntityRelation relation = new EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToOne, "ParentUnit", false);
				relation.AddEntityFieldPair(UnitFields.UnitId, UnitLocalizationFields.LocalizedParentId);
	
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("UnitEntity", false);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("UnitLocalizationEntity", true);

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
	internal static class StaticUnitLocalizationRelations
	{
		internal static readonly IEntityRelation AppLocaleEntityUsingLocaleStatic = new UnitLocalizationRelations().AppLocaleEntityUsingLocale;
		internal static readonly IEntityRelation UnitEntityUsingLocalizedParentIdStatic = new UnitLocalizationRelations().UnitEntityUsingLocalizedParentId;

		/// <summary>CTor</summary>
		static StaticUnitLocalizationRelations()
		{
		}
	}
}
