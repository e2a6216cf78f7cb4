using System;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;

namespace RENLEZA.DataAccess.Entities.FactoryClasses
{
	/// <summary>Element creator, facilitates the creation of runtime query elements</summary>
	public class ElementCreator : ElementCreatorBase, IElementCreator2
	{
		/// <summary>Creates the entity factory instance for the entity object associated with the LLBLGen Pro EntityType with value entityTypeValue</summary>
		/// <param name="entityTypeValue">The EntityType value of the factory that has to be created.</param>
		/// <returns>An instance of IEntityFactory2 which is the entity factory instance for the entity object associated with the LLBLGen Pro EntityType with value entityTypeValue</returns>
		public IEntityFactory2 GetFactory(int entityTypeValue) { return (IEntityFactory2)GetFactoryImpl(entityTypeValue); }
		
		/// <summary>Creates the entity factory instance for the entity object based on the passed in type. This method is potentially obsolete and might get removed: use GetFactory( int entityType ) instead</summary>
		/// <param name="typeOfEntity">Type of entity to create the entity factory for.</param>
		/// <returns>The requested entity factory or null if not found</returns>
		public IEntityFactory2 GetFactory(Type typeOfEntity) { return (IEntityFactory2)base.GetFactoryImpl(typeOfEntity); }
	
	
		/// <summary>Creates an empty IEntityFields2 object, which will have the number of fields the parameter numberOfFields has</summary>
		/// <param name="numberOfFields">The number of fields the resultset will have.</param>
		/// <returns>An instance of IEntityFields2.</returns>
		public IEntityFields2 CreateResultsetFields(int numberOfFields)
		{
			return new ResultsetFields(numberOfFields);
		}
		
		
		
		/// <summary>Creats an dynamic relation, using the leftOperand as the left operand of the relation. As the relation forms the end of the relation tree, the estimated used alias for the right operand is set. </summary>
		/// <param name="leftOperand">Left operand of the dynamic relation</param>
		/// <returns>The requested dynamic relation</returns>
		public override IDynamicRelation CreateDynamicRelation(DerivedTableDefinition leftOperand)
		{
			return new DynamicRelation(leftOperand);
		}

		
		/// <summary>Creats an dynamic relation from the left operand leftOperand with the relation defined in the JoinClause  and the right operand specified in rightOperand</summary>
		/// <param name="leftOperand">Left operand of the dynamic relation.</param>
		/// <param name="joinType">Join type for relation between the left operand and the right operand</param>
		/// <param name="rightOperand">Right operand of the dynamic relation.</param>
		/// <param name="onClause">Join clause between the left- and the right operand.</param>
		/// <returns>The requested dynamic relation</returns>
		public override IDynamicRelation CreateDynamicRelation(DerivedTableDefinition leftOperand, JoinHint joinType, DerivedTableDefinition rightOperand, IPredicate onClause)
		{
			return new DynamicRelation(leftOperand , joinType , rightOperand , onClause);
		}
		
		/// <summary>Creates a dynamic relation from the left operand leftOperand, using the join clause specified in onClause, using the right operand defined by the entity name (EntityType) specified in rightOperandEntityName. The alias to use for the entity in the FROM clause for the right operand is in aliasRightOperand.</summary>
		/// <param name="leftOperand">Left operand of the dynamic relation.</param>
		/// <param name="joinType">Join type for relation between the left operand and the right operand.</param>
		/// <param name="rightOperandEntityName">Name of the right operand entity. This entity will be used as the entity before the JOIN keyword.</param>
		/// <param name="aliasRightOperand">Used alias for the right operand</param>
		/// <param name="onClause">Join clause between the left- and the right operand.</param>
		/// <returns>The requested dynamic relation</returns>
		public override IDynamicRelation CreateDynamicRelation(DerivedTableDefinition leftOperand , JoinHint joinType , string rightOperandEntityName , string aliasRightOperand , IPredicate onClause)
		{
			return new DynamicRelation(leftOperand , joinType , (RENLEZA.DataAccess.Entities.EntityType)Enum.Parse(typeof(RENLEZA.DataAccess.Entities.EntityType), rightOperandEntityName, false) , aliasRightOperand , onClause);
		}
		
		/// <summary>Creates a dynamic relation from the left operand defined by the entity name (EntityType) specified in leftOperandEntityName, using the alias to use specified in aliasLeftOperand, using the join clause specified in onClause, using the right operand defined by the entity name (EntityType) specified in rightOperandEntityName. The alias to use for the entity in the FROM clause for the right operand is in aliasRightOperand.</summary>
		/// <param name="leftOperandEntityName">Name of the left operand entity. This entity will be used as the entity before the JOIN keyword</param>
		/// <param name="joinType">Join type for relation between the left operand and the right operand</param>
		/// <param name="rightOperandEntityName">Name of the right operand entity. This entity will be used as the entity after the JOIN keyword</param>
		/// <param name="aliasLeftOperand">Used alias for the left operand</param>
		/// <param name="aliasRightOperand">Used alias for the right operand</param>
		/// <param name="onClause">Join clause between the left- and the right operand</param>
		/// <returns>The requested dynamic relation</returns>
		public override IDynamicRelation CreateDynamicRelation(string leftOperandEntityName , JoinHint joinType , string rightOperandEntityName , string aliasLeftOperand , string aliasRightOperand , IPredicate onClause)
		{
			return new DynamicRelation((RENLEZA.DataAccess.Entities.EntityType)Enum.Parse(typeof(RENLEZA.DataAccess.Entities.EntityType), leftOperandEntityName, false) , joinType , (RENLEZA.DataAccess.Entities.EntityType)Enum.Parse(typeof(RENLEZA.DataAccess.Entities.EntityType), rightOperandEntityName, false) , aliasLeftOperand , aliasRightOperand , onClause);
		}
		
		/// <summary>Creates an instance of a class which implements the IInheritanceInfoProvider interface, making it possible to resolve Type IDs generated in queries created by QuerySpec for entities which where fetched into objects which have been created using inheritance</summary>
		/// <returns>An instance of an object which implements the IInheritanceInfoProvider interface.</returns>
		/// <remarks>Used to inject a provider for the inheritance information to resolve Type IDs generated by QuerySpec simple resultset fetches</remarks>
		public override IInheritanceInfoProvider ObtainInheritanceInfoProviderInstance()
		{
			return InheritanceInfoProviderSingleton.GetInstance();
		}
		
		
		/// <summary>Creates the entity factory instance for the entity object associated with the LLBLGen Pro EntityType with value entityType</summary>
		/// <param name="entityTypeValue">The EntityType value of the factory that has to be created.</param>
		/// <returns>An instance of IEntityFactory2 which is the entity factory instance for the entity object associated with the LLBLGen Pro EntityType with value entityType</returns>
		protected override IEntityFactoryCore GetFactoryImpl(int entityTypeValue)
		{
			return (IEntityFactoryCore)EntityFactoryFactory.GetFactory((RENLEZA.DataAccess.Entities.EntityType)entityTypeValue);
		}

		/// <summary>Creates the entity factory instance for the entity object based on the passed in type. This method is potentially obsolete and might get removed: use GetFactory( int entityType ) instead</summary>
		/// <param name="typeOfEntity">Type of entity to create the entity factory for.</param>
		/// <returns>The requested entity factory or null if not found</returns>
		protected override IEntityFactoryCore GetFactoryImpl(Type typeOfEntity)
		{
			return (IEntityFactoryCore)EntityFactoryFactory.GetFactory(typeOfEntity);
		}
	}
}
