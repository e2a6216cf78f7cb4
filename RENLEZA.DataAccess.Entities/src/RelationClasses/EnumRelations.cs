using System;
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
	/// <summary>Implements the relations factory for the entity: Enum. </summary>
	public class EnumRelations
	{
		/// <summary>CTor</summary>
		public EnumRelations()
		{
		}
		
		/// <summary>Gets all relations of the EnumEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			return new List<IEntityRelation>()
			{
				this.DataPointEntityUsingEnumId,
				this.DPEnumerationEntityUsingEnumId
			};
		}
		
		/// <summary>Returns a new IEntityRelation object, between EnumEntity and DataPointEntity over the 1:n relation they have, using the relation between the fields:
		/// Enum.EnumId - DataPoint.EnumId
		/// </summary>
		public virtual IEntityRelation DataPointEntityUsingEnumId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.OneToMany, "DataPoint", true);
				relation.AddEntityFieldPair(EnumFields.EnumId, DataPointFields.EnumId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EnumEntity", true);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DataPointEntity", false);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between EnumEntity and DPEnumerationEntity over the 1:n relation they have, using the relation between the fields:
		/// Enum.EnumId - DPEnumeration.EnumId
		/// </summary>
		public virtual IEntityRelation DPEnumerationEntityUsingEnumId
		{
			get
			{
				IEntityRelation relation = new EntityRelation(RelationType.OneToMany, "DPEnumeration", true);
				relation.AddEntityFieldPair(EnumFields.EnumId, DPEnumerationFields.EnumId);
				relation.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("EnumEntity", true);
				relation.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("DPEnumerationEntity", false);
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

	/// <summary>Used by static EnumEntity class to initialize the relations
	/// Because the static initializer class is only executed before the first field is called we initialize the relations
	/// in an extra class, which doesn't have any field, so we know for sure the initializer is called before any 
	/// field on EnumEntity is called by user-code.
	/// </summary>
	internal static class StaticEnumRelations
	{
		internal static readonly IEntityRelation DataPointEntityUsingEnumIdStatic = new EnumRelations().DataPointEntityUsingEnumId;
		internal static readonly IEntityRelation DPEnumerationEntityUsingEnumIdStatic = new EnumRelations().DPEnumerationEntityUsingEnumId;

		/// <summary>CTor</summary>
		static StaticEnumRelations()
		{
		}
	}
}
