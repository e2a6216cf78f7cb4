using System;
using System.Data.Common;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.ORMSupportClasses;

using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.RelationClasses
{
	/// <summary>Class which is used to specify a relation at runtime between two entities, an entity and a derived table, or two derived tables.</summary>
	[Serializable]
	public class DynamicRelation : DynamicRelationBase
	{
		/// <summary>CTor. Use this constructor if the relationship is only used to be able to formulate a normalized select into a predicate expression</summary>
		/// <param name="leftOperand">The left operand of the relation.</param>
		public DynamicRelation(DerivedTableDefinition leftOperand)
		{
			this.InitClass(JoinHint.None, string.Empty, string.Empty, null, leftOperand, null);
		}
		
		/// <summary>CTor. Use this constructor if the relationship is used to be able to add a sideways join to an existing target definition with projection</summary>
		/// <param name="leftOperand">The left operand of the relation.</param>
		/// <param name="joinType">Type of the join used in the relation markup</param> <param name="rightOperand">The right operand of the relation.</param> <param name="onClause">The on clause of the relation. </param>
		public DynamicRelation(DerivedTableDefinition leftOperand, JoinHint joinType, DerivedTableDefinition rightOperand, IPredicate onClause)
		{
			this.InitClass(joinType, string.Empty, string.Empty, onClause, leftOperand, rightOperand);
		}
		
		/// <summary>CTor. Use this constructor if the relationship is used to be able to add a join between two resultsets (dynamic and typed)</summary>
		/// <param name="leftOperand">The left operand of the relation.</param>
		/// <param name="joinType">Type of the join used in the relation markup</param> <param name="rightOperand">The right operand of the relation.</param> <param name="aliasRightOperand">The alias for the right operand of the relation</param> <param name="onClause">The on clause of the relation. </param>
		public DynamicRelation(DerivedTableDefinition leftOperand, JoinHint joinType, EntityType rightOperand, string aliasRightOperand, IPredicate onClause)
		{
			this.InitClass(joinType, string.Empty, aliasRightOperand, onClause, leftOperand, FactoryClasses.GeneralEntityFactory.Create(rightOperand));
		}
		
		/// <summary>CTor. Use this constructor if the relationship is used to be able to add a join between two entities at runtime.</summary>
		/// <param name="leftOperand">The left operand of the relation.</param>
		/// <param name="joinType">Type of the join used in the relation markup</param> <param name="rightOperand">The right operand of the relation.</param> <param name="aliasLeftOperand">The alias for the left operand of the relation</param> <param name="aliasRightOperand">The alias for the right operand of the relation</param> <param name="onClause">The on clause of the relation. </param>
		public DynamicRelation(EntityType leftOperand, JoinHint joinType, EntityType rightOperand, string aliasLeftOperand, string aliasRightOperand, IPredicate onClause)
		{
			this.InitClass(joinType, aliasLeftOperand, aliasRightOperand, onClause, FactoryClasses.GeneralEntityFactory.Create(leftOperand), FactoryClasses.GeneralEntityFactory.Create(rightOperand));
		}

		/// <summary>Returns an InheritanceInfoProvider instance which implements IInheritanceInfoProvider and provides the info about the inheritance hierarchies the operands are part of.</summary>
		/// <returns>An InheritanceInfoProvider instance or null if not applicable.</returns>
		protected override IInheritanceInfoProvider GetInheritanceProvider()
		{
			return HelperClasses.InheritanceInfoProviderSingleton.GetInstance();
		}
	}
}
