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
	/// <summary>Implements the relations factory for the entity: DataPointTag. </summary>
	public class DataPointTagRelations
	{
		/// <summary>CTor</summary>
		public DataPointTagRelations()
		{
		}

		/// <summary>Gets all relations of the DataPointTagEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			return new List<IEntityRelation>() { AppTagEntityUsingAppTagId, DataPointEntityUsingDataPointId };
		}
		
		/// <summary>Returns a new IEntityRelation object, between DataPointTagEntity and AppTagEntity over the m:1 relation they have, found in the 'AppTag' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation AppTagEntityUsingAppTagId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.ManyToOne, "AppTag", false);
				toReturn.AddEntityFieldPair<EntityField2>(AppTagFields.Id, DataPointTagFields.AppTagId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("AppTagEntity", false);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointTagEntity", true);
				return toReturn;
			}
		}
		/// <summary>Returns a new IEntityRelation object, between DataPointTagEntity and DataPointEntity over the m:1 relation they have, found in the 'DataPoint' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation DataPointEntityUsingDataPointId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.ManyToOne, "DataPoint", false);
				toReturn.AddEntityFieldPair<EntityField2>(DataPointFields.Id, DataPointTagFields.DataPointId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", false);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointTagEntity", true);
				return toReturn;
			}
		}

		/// <summary>Gets all the relations of the DataPointTagEntity which represent the IEntityRelation objects mapping to subtypes of the passed in entity's type.</summary>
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
	internal static class StaticDataPointTagRelations
	{
		internal static readonly IEntityRelation AppTagEntityUsingAppTagIdStatic = new DataPointTagRelations().AppTagEntityUsingAppTagId;
		internal static readonly IEntityRelation DataPointEntityUsingDataPointIdStatic = new DataPointTagRelations().DataPointEntityUsingDataPointId;
	}
}
