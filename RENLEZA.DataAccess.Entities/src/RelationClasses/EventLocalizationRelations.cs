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
	/// <summary>Implements the relations factory for the entity: EventLocalization. </summary>
	public class EventLocalizationRelations
	{
		/// <summary>CTor</summary>
		public EventLocalizationRelations()
		{
		}
		
		/// <summary>Gets all relations of the EventLocalizationEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			return new List<IEntityRelation>()
			{
				this.AppLocaleEntityUsingLocale,
				this.EventEntityUsingLocalizedParentId
			};
		}
		
		/// <summary>Returns a new IEntityRelation object, between EventLocalizationEntity and AppLocaleEntity over the m:1 relation they have, using the relation between the fields:
		/// EventLocalization.Locale - AppLocale.LocaleId
		/// </summary>
		public virtual IEntityRelation AppLocaleEntityUsingLocale
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.ManyToOne, "AppLocale", false);
				relation.AddEntityFieldPair(AppLocaleFields.LocaleId, EventLocalizationFields.Locale);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppLocaleEntity", false);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventLocalizationEntity", true);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between EventLocalizationEntity and EventEntity over the m:1 relation they have, using the relation between the fields:
		/// EventLocalization.LocalizedParentId - Event.Id
		/// </summary>
		public virtual IEntityRelation EventEntityUsingLocalizedParentId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.ManyToOne, "ParentEvent", false);
				relation.AddEntityFieldPair(EventFields.Id, EventLocalizationFields.LocalizedParentId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventEntity", false);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventLocalizationEntity", true);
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

	/// <summary>Used by static EventLocalizationEntity class to initialize the relations
	/// Because the static initializer class is only executed before the first field is called we initialize the relations
	/// in an extra class, which doesn't have any field, so we know for sure the initializer is called before any 
	/// field on EventLocalizationEntity is called by user-code.
	/// </summary>
	internal static class StaticEventLocalizationRelations
	{
		internal static readonly IEntityRelation AppLocaleEntityUsingLocaleStatic = new EventLocalizationRelations().AppLocaleEntityUsingLocale;
		internal static readonly IEntityRelation EventEntityUsingLocalizedParentIdStatic = new EventLocalizationRelations().EventEntityUsingLocalizedParentId;

		/// <summary>CTor</summary>
		static StaticEventLocalizationRelations()
		{
		}
	}
}
