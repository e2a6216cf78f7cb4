using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: EventLocalization. </summary>
	public partial class EventLocalizationRelations: IEntityRelationsFactory
	{
		/// <summary>CTor</summary>
		public EventLocalizationRelations()
		{
		}
		
		/// <summary>Gets all relations of the EventLocalizationEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.AppLocaleEntityUsingLocale);
			toReturn.Add(this.EventEntityUsingLocalizedParentId);
			return toReturn;
		}

		#region Class Property Declarations
		
		
		/// <summary>Returns a new IEntityRelation object, between EventLocalizationEntity and AppLocaleEntity over the m:1 relation they have, using the relation between the fields:
		/// EventLocalization.Locale - AppLocale.LocaleId
		/// </summary>
		public virtual IEntityRelation AppLocaleEntityUsingLocale
		{
			get { return ModelInfoProviderSingleton.GetInstance().GetRelation("AppLocaleEntityUsingLocale", true); }
		}

		/// <summary>Returns a new IEntityRelation object, between EventLocalizationEntity and EventEntity over the m:1 relation they have, using the relation between the fields:
		/// EventLocalization.LocalizedParentId - Event.Id
		/// </summary>
		public virtual IEntityRelation EventEntityUsingLocalizedParentId
		{
			get { return ModelInfoProviderSingleton.GetInstance().GetRelation("EventEntityUsingLocalizedParentId", true); }
		}
		#endregion

	}
}
