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
	/// <summary>Implements the relations factory for the entity: Event. </summary>
	public class EventRelations
	{
		/// <summary>CTor</summary>
		public EventRelations()
		{
		}
		
		/// <summary>Gets all relations of the EventEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			return new List<IEntityRelation>()
			{
				this.EventLocalizationEntityUsingLocalizedParentId,
				this.EventTagEntityUsingEventId,
				this.AppSourceEntityUsingSourceId,
				this.EventTypeEntityUsingEventTypeId
			};
		}
		
		/// <summary>Returns a new IEntityRelation object, between EventEntity and EventLocalizationEntity over the 1:n relation they have, using the relation between the fields:
		/// Event.Id - EventLocalization.LocalizedParentId
		/// </summary>
		public virtual IEntityRelation EventLocalizationEntityUsingLocalizedParentId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.OneToMany, "Localizations", true);
				relation.AddEntityFieldPair(EventFields.Id, EventLocalizationFields.LocalizedParentId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventEntity", true);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventLocalizationEntity", false);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between EventEntity and EventTagEntity over the 1:n relation they have, using the relation between the fields:
		/// Event.Id - EventTag.EventId
		/// </summary>
		public virtual IEntityRelation EventTagEntityUsingEventId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.OneToMany, "Tags", true);
				relation.AddEntityFieldPair(EventFields.Id, EventTagFields.EventId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventEntity", true);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventTagEntity", false);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between EventEntity and AppSourceEntity over the m:1 relation they have, using the relation between the fields:
		/// Event.SourceId - AppSource.SourceName
		/// </summary>
		public virtual IEntityRelation AppSourceEntityUsingSourceId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.ManyToOne, "AppSource", false);
				relation.AddEntityFieldPair(AppSourceFields.SourceName, EventFields.SourceId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppSourceEntity", false);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventEntity", true);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between EventEntity and EventTypeEntity over the m:1 relation they have, using the relation between the fields:
		/// Event.EventTypeId - EventType.EventTypeId
		/// </summary>
		public virtual IEntityRelation EventTypeEntityUsingEventTypeId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Category", false);
				relation.AddEntityFieldPair(EventTypeFields.EventTypeId, EventFields.EventTypeId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventTypeEntity", false);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventEntity", true);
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

	/// <summary>Used by static EventEntity class to initialize the relations
	/// Because the static initializer class is only executed before the first field is called we initialize the relations
	/// in an extra class, which doesn't have any field, so we know for sure the initializer is called before any 
	/// field on EventEntity is called by user-code.
	/// </summary>
	internal static class StaticEventRelations
	{
		internal static readonly IEntityRelation EventLocalizationEntityUsingLocalizedParentIdStatic = new EventRelations().EventLocalizationEntityUsingLocalizedParentId;
		internal static readonly IEntityRelation EventTagEntityUsingEventIdStatic = new EventRelations().EventTagEntityUsingEventId;
		internal static readonly IEntityRelation AppSourceEntityUsingSourceIdStatic = new EventRelations().AppSourceEntityUsingSourceId;
		internal static readonly IEntityRelation EventTypeEntityUsingEventTypeIdStatic = new EventRelations().EventTypeEntityUsingEventTypeId;

		/// <summary>CTor</summary>
		static StaticEventRelations()
		{
		}
	}
}
