using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.LinqSupportClasses;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.Linq;

namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: AppSource. </summary>
	public class AppSourceRelations
	{
		/// <summary>CTor</summary>
		public AppSourceRelations()
		{
		}

		/// <summary>Gets all relations of the AppSourceEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			return new List<IEntityRelation>() { EventEntityUsingSourceId, GroupEntityUsingSourceId };
		}
		
		/// <summary>Returns a new IEntityRelation object, between AppSourceEntity and EventEntity over the 1:n relation they have, found in the 'SourceEvents' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation EventEntityUsingSourceId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "SourceEvents", true);
				toReturn.AddEntityFieldPair<EntityField2>(AppSourceFields.SourceName, EventFields.SourceId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppSourceEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventEntity", false);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between AppSourceEntity and GroupEntity over the 1:n relation they have, found in the 'SourceGroups' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation GroupEntityUsingSourceId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "SourceGroups", true);
				toReturn.AddEntityFieldPair<EntityField2>(AppSourceFields.SourceName, GroupFields.SourceId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppSourceEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupEntity", false);
				return toReturn;
			}
		}

		/// <summary>Gets all the relations of the AppSourceEntity which represent the IEntityRelation objects mapping to subtypes of the passed in entity's type.</summary>
		/// <param name="subTypeEntityName">Name of the subtype</param>
		/// <returns>The IEntityRelation objects which map the passed in entity with its subtypes or null/empty list if the passed in entity doesn't have any subtypes</returns>
		public virtual IEntityRelation GetSubTypeRelation(string subTypeEntityName)
		{
			return null;
		}

		/// <summary>Gets the relation IEntityRelation object which represents the relation with the supertype of the passed in entity type</summary>
		/// <returns>IEntityRelation object which is the relation with the supertype.</returns>
		public virtual IEntityRelation GetSuperTypeRelation()
		{
			return null;
		}
	}

	/// <summary>Static class which is used for providing relationship instances which are re-used internally for syncing</summary>
	internal static class StaticAppSourceRelations
	{
		internal static readonly IEntityRelation EventEntityUsingSourceIdStatic = new AppSourceRelations().EventEntityUsingSourceId;
		internal static readonly IEntityRelation GroupEntityUsingSourceIdStatic = new AppSourceRelations().GroupEntityUsingSourceId;
	}
}
