namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: EventType. </summary>
	public class EventTypeRelations
	{
		/// <summary>CTor</summary>
		public EventTypeRelations()
		{
		}

		/// <summary>Gets all relations of the EventTypeEntity as a list of IEntityRelation objects.</summary>
		public virtual System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			return new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation>() { EventEntityUsingEventTypeId};
		}
		
		
		/// <summary>Returns a new IEntityRelation object, between EventTypeEntity and EventEntity over the 1:n relation they have, using the relation between the fields: EventType.EventTypeId - Event.EventTypeId</summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation EventEntityUsingEventTypeId
		{
			get
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation relation  = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "CategoryEvents", true);
				relation.AddEntityFieldPair(RENLEZA.DataAccess.Entities.HelperClasses.EventTypeFields.EventTypeId, RENLEZA.DataAccess.Entities.HelperClasses.EventFields.EventTypeId);
				relation.InheritanceInfoPkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventTypeEntity", true);
				relation.InheritanceInfoFkSideEntity = RENLEZA.DataAccess.Entities.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventEntity", false);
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
	internal static class StaticEventTypeRelations
	{
		static StaticEventTypeRelations()
		{
			EventEntityUsingEventTypeIdStatic = new EventTypeRelations().EventEntityUsingEventTypeId;
		}

		internal static readonly SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation EventEntityUsingEventTypeIdStatic;
	}
}
