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
	/// <summary>Implements the relations factory for the entity: AppTag. </summary>
	public class AppTagRelations
	{
		/// <summary>CTor</summary>
		public AppTagRelations()
		{
		}

		/// <summary>Gets all relations of the AppTagEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			return new List<IEntityRelation>() { DataPointTagEntityUsingAppTagId, EventTagEntityUsingAppTagId, GroupTagEntityUsingAppTagId };
		}
		
		/// <summary>Returns a new IEntityRelation object, between AppTagEntity and DataPointTagEntity over the 1:n relation they have, found in the 'DataPointTag' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation DataPointTagEntityUsingAppTagId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "DataPointTag", true);
				toReturn.AddEntityFieldPair<EntityField2>(AppTagFields.Id, DataPointTagFields.AppTagId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppTagEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointTagEntity", false);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between AppTagEntity and EventTagEntity over the 1:n relation they have, found in the 'EventTag' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation EventTagEntityUsingAppTagId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "EventTag", true);
				toReturn.AddEntityFieldPair<EntityField2>(AppTagFields.Id, EventTagFields.AppTagId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppTagEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EventTagEntity", false);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between AppTagEntity and GroupTagEntity over the 1:n relation they have, found in the 'GroupTag' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation GroupTagEntityUsingAppTagId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "GroupTag", true);
				toReturn.AddEntityFieldPair<EntityField2>(AppTagFields.Id, GroupTagFields.AppTagId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppTagEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("GroupTagEntity", false);
				return toReturn;
			}
		}

		/// <summary>Gets all the relations of the AppTagEntity which represent the IEntityRelation objects mapping to subtypes of the passed in entity's type.</summary>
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
	internal static class StaticAppTagRelations
	{
		internal static readonly IEntityRelation DataPointTagEntityUsingAppTagIdStatic = new AppTagRelations().DataPointTagEntityUsingAppTagId;
		internal static readonly IEntityRelation EventTagEntityUsingAppTagIdStatic = new AppTagRelations().EventTagEntityUsingAppTagId;
		internal static readonly IEntityRelation GroupTagEntityUsingAppTagIdStatic = new AppTagRelations().GroupTagEntityUsingAppTagId;
	}
}
