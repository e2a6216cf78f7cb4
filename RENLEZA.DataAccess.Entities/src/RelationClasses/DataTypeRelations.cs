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
	/// <summary>Implements the relations factory for the entity: DataType. </summary>
	public class DataTypeRelations
	{
		/// <summary>CTor</summary>
		public DataTypeRelations()
		{
		}

		/// <summary>Gets all relations of the DataTypeEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			return new List<IEntityRelation>() { DataPointEntityUsingDataTypeId };
		}
		
		/// <summary>Returns a new IEntityRelation object, between DataTypeEntity and DataPointEntity over the 1:n relation they have, found in the 'DataPoints' property.</summary>
		/// <returns>a new relation object.</returns>
		public virtual IEntityRelation DataPointEntityUsingDataTypeId
		{
			get
			{
				IEntityRelation toReturn = new EntityRelation(RelationType.OneToMany, "DataPoints", true);
				toReturn.AddEntityFieldPair<EntityField2>(DataTypeFields.DatatypeId, DataPointFields.DataTypeId);
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataTypeEntity", true);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", false);
				return toReturn;
			}
		}

		/// <summary>Gets all the relations of the DataTypeEntity which represent the IEntityRelation objects mapping to subtypes of the passed in entity's type.</summary>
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
	internal static class StaticDataTypeRelations
	{
		internal static readonly IEntityRelation DataPointEntityUsingDataTypeIdStatic = new DataTypeRelations().DataPointEntityUsingDataTypeId;
	}
}
