// Stand-in for the LLBLGen Pro runtime: LINQ data sources (a full fetch through the adapter, queried in memory) and the QuerySpec query/element-creator types the generated factories name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.LinqSupportClasses
{
	/// <summary>A queryable source of one entity type.</summary>
	public interface IDataSource { Type ElementType { get; } }

	/// <summary>Hands out the queryable source per entity type.</summary>
	public interface ILinqMetaData { IDataSource GetQueryableForEntity(int typeOfEntity); }

	/// <summary>Database functions mapped for LINQ; none are mapped here.</summary>
	public class FunctionMappingStore { }

	/// <summary>All entities of one type, fetched through the adapter on first use; the LINQ operators then run in memory.</summary>
	public class DataSource2<TEntity> : IQueryable<TEntity>, IDataSource where TEntity : EntityBase2, IEntity2
	{
		private readonly Lazy<IQueryable<TEntity>> _rows;

		public DataSource2(IDataAccessAdapter adapterToUse, IElementCreatorCore elementCreator, FunctionMappingStore customFunctionMappings, Context contextToUse)
		{
			_rows = new Lazy<IQueryable<TEntity>>(() =>
			{
				var collection = new EntityCollectionBase2<TEntity>(((IElementCreator2)elementCreator).GetFactory(typeof(TEntity))) { ActiveContext = contextToUse };
				((DataAccessAdapterBase)adapterToUse).FetchEntityCollection(collection, null);
				return collection.ToList().AsQueryable();
			});
		}

		public Type ElementType => typeof(TEntity);
		public Expression Expression => _rows.Value.Expression;
		public IQueryProvider Provider => _rows.Value.Provider;
		public IEnumerator<TEntity> GetEnumerator() { return _rows.Value.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}

namespace SD.LLBLGen.Pro.QuerySpec
{
	/// <summary>Description of a query over several elements; the alias and counter name its derived tables.</summary>
	public class DynamicQuery
	{
		public DynamicQuery(IElementCreatorCore elementCreator, string alias, int aliasCounter) { ElementCreator = elementCreator; Alias = alias; AliasCounter = aliasCounter; }
		public IElementCreatorCore ElementCreator { get; }
		public string Alias { get; }
		public int AliasCounter { get; }
	}

	/// <summary>Description of a query for entities of one type.</summary>
	public class EntityQuery<TEntity> : DynamicQuery where TEntity : IEntityCore
	{
		public EntityQuery(IElementCreatorCore elementCreator, string alias, int aliasCounter) : base(elementCreator, alias, aliasCounter) { }
	}
}

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public interface IElementCreatorCore { }
	public interface IElementCreator2 : IElementCreatorCore { IEntityFactory2 GetFactory(Type typeOfEntity); }

	/// <summary>Creates factories and dynamic relations for the query objects.</summary>
	public abstract class ElementCreatorBase : IElementCreatorCore
	{
		public abstract IDynamicRelation CreateDynamicRelation(DerivedTableDefinition leftOperand);
		public abstract IDynamicRelation CreateDynamicRelation(DerivedTableDefinition leftOperand, JoinHint joinType, DerivedTableDefinition rightOperand, IPredicate onClause);
		public abstract IDynamicRelation CreateDynamicRelation(DerivedTableDefinition leftOperand, JoinHint joinType, string rightOperandEntityName, string aliasRightOperand, IPredicate onClause);
		public abstract IDynamicRelation CreateDynamicRelation(string leftOperandEntityName, JoinHint joinType, string rightOperandEntityName, string aliasLeftOperand, string aliasRightOperand, IPredicate onClause);
		public abstract IInheritanceInfoProvider ObtainInheritanceInfoProviderInstance();
		protected abstract IEntityFactoryCore GetFactoryImpl(int entityTypeValue);
		protected virtual IEntityFactoryCore GetFactoryImpl(Type typeOfEntity) { return ((IEntity2)Activator.CreateInstance(typeOfEntity)).GetEntityFactory(); }
	}

	/// <summary>A query result set used as a table in a join.</summary>
	public class DerivedTableDefinition { public string Alias { get; set; } }

	public interface IDynamicRelation { JoinHint JoinType { get; } IPredicate OnClause { get; } }

	/// <summary>A join between two operands (entities or derived tables) with an ON clause.</summary>
	[Serializable]
	public abstract class DynamicRelationBase : IDynamicRelation
	{
		public JoinHint JoinType { get; private set; }
		public IPredicate OnClause { get; private set; }
		public string AliasLeftOperand { get; private set; }
		public string AliasRightOperand { get; private set; }
		public object LeftOperand { get; private set; }
		public object RightOperand { get; private set; }
		protected void InitClass(JoinHint joinType, string aliasLeftOperand, string aliasRightOperand, IPredicate onClause, object leftOperand, object rightOperand)
		{
			JoinType = joinType; AliasLeftOperand = aliasLeftOperand; AliasRightOperand = aliasRightOperand; OnClause = onClause; LeftOperand = leftOperand; RightOperand = rightOperand;
		}
		protected abstract IInheritanceInfoProvider GetInheritanceProvider();
	}
}
