using RENLEZA.DataAccess.Entities.FactoryClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>
	/// Implements the relations factory for the entity: UserDefinedColumns. </summary>
	public class UserDefinedColumnsRelations
	{
		/// <summary>
		/// CTor
		/// </summary>
		public UserDefinedColumnsRelations()
		{
		}
		/// <summary>
		/// Gets all relations of the UserDefinedColumnsEntity as a list of EntityRelation objects.
		/// </summary>
		/// <returns>a list of EntityRelation objects</returns>
		public virtual System.Collections.Generic.List<IEntityRelation> GetAllRelations()
		{
			System.Collections.Generic.List<IEntityRelation> toReturn = new System.Collections.Generic.List<IEntityRelation>();
			return toReturn;
		}
		
		/// <summary>Gets the subtype relation for the subtype entity passed in. Returns null if there isn't such a relation for this entity.</summary>
		/// <param name="subTypeEntityName">The name of the subtype entity.</param>
		public virtual IEntityRelation GetSubTypeRelation(string subTypeEntityName)
		{
			return null;
		}
				
		/// <summary>Gets the super type relation for this entity, which is used for subtype entities, if applicable. Returns null if there isn't a super type relation for this entity, i.e. if this entity isn't a subtype.</summary>
		public virtual IEntityRelation GetSuperTypeRelation()
		{
			return null;
		}
	}
	/// <summary>Static class which is used for providing relationship instances which are re-used internally for syncing</summary>
	internal static class StaticUserDefinedColumnsRelations
	{

		/// <summary>CTor</summary>
		static StaticUserDefinedColumnsRelations()
		{
		}
	}
}
