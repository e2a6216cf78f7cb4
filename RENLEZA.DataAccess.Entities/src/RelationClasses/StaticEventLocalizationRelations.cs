using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Used by the relation property getters of entity EventLocalizationEntity</summary>
	internal static class StaticEventLocalizationRelations
	{
		static readonly IEntityRelation intern_appLocaleEntityUsingLocaleStatic = new EventLocalizationRelations().AppLocaleEntityUsingLocale;
		static readonly IEntityRelation intern_eventEntityUsingLocalizedParentIdStatic = new EventLocalizationRelations().EventEntityUsingLocalizedParentId;

		/// <summary>CTor</summary>
		static StaticEventLocalizationRelations() { }

		/// <summary>Gets a relation for public static access</summary>
		/// <returns>An IEntityRelation instance</returns>
		public static IEntityRelation AppLocaleEntityUsingLocaleStatic { get { return intern_appLocaleEntityUsingLocaleStatic; } }
		/// <summary>Gets a relation for public static access</summary>
		/// <returns>An IEntityRelation instance</returns>
		public static IEntityRelation EventEntityUsingLocalizedParentIdStatic { get { return intern_eventEntityUsingLocalizedParentIdStatic; } }
	}
}
