// Stand-in for the LLBLGen Pro runtime: query descriptions (predicates, sorting, relations, prefetch paths) as plain data that DataAccessAdapterBase turns into SQL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public enum ComparisonOperator { Equal, NotEqual, GreaterThan, GreaterEqual, LesserThan, LessEqual }
	public enum SortOperator { Ascending, Descending }
	public enum RelationType { OneToOne, OneToMany, ManyToOne, ManyToMany }
	public enum JoinHint { None, Inner, Left, Right }
	public enum AggregateFunction { None, Count, Sum, Min, Max, Avg }
	public interface IPredicate { }
	public interface IExpression { }

	public abstract class Predicate : IPredicate { }

	public class FieldCompareValuePredicate : Predicate
	{
		public IEntityFieldCore Field { get; }
		public ComparisonOperator Operator { get; }
		public object Value { get; }
		public FieldCompareValuePredicate(IEntityFieldCore field, object persistenceInfo, ComparisonOperator op) : this(field, persistenceInfo, op, field.CurrentValue) { }
		public FieldCompareValuePredicate(IEntityFieldCore field, object persistenceInfo, ComparisonOperator op, object value) { Field = field; Operator = op; Value = value; }
		public FieldCompareValuePredicate(IEntityFieldCore field, object persistenceInfo, ComparisonOperator op, object value, string objectAlias) : this(field, persistenceInfo, op, value) { }
	}

	public class FieldCompareRangePredicate : Predicate
	{
		public IEntityFieldCore Field { get; }
		public object[] Values { get; }
		public FieldCompareRangePredicate(IEntityFieldCore field, object persistenceInfo, params object[] values)
		{
			Field = field;
			Values = values.Length == 1 && values[0] is IEnumerable e && !(values[0] is string) ? e.Cast<object>().ToArray() : values;
		}
	}

	public interface IPredicateExpression : IPredicate, IEnumerable<IPredicate>
	{
		IPredicateExpression Add(IPredicate predicate);
		int Count { get; }
	}

	/// <summary>Predicates joined with AND.</summary>
	public class PredicateExpression : Predicate, IPredicateExpression
	{
		private readonly List<IPredicate> _items = new List<IPredicate>();
		public PredicateExpression() { }
		public PredicateExpression(IPredicate predicate) { Add(predicate); }
		public IPredicateExpression Add(IPredicate predicate) { if (predicate != null) _items.Add(predicate); return this; }
		public int Count => _items.Count;
		public IEnumerator<IPredicate> GetEnumerator() { return _items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public interface IRelationPredicateBucket
	{
		IPredicateExpression PredicateExpression { get; }
		IRelationCollection Relations { get; }
	}

	public class RelationPredicateBucket : IRelationPredicateBucket
	{
		public RelationPredicateBucket() { }
		public RelationPredicateBucket(IPredicate filter) { PredicateExpression.Add(filter); }
		public IPredicateExpression PredicateExpression { get; } = new PredicateExpression();
		public IRelationCollection Relations { get; } = new RelationCollection();
	}

	public interface ISortClause { IEntityFieldCore FieldToSortCore { get; } SortOperator SortOperatorToUse { get; } }
	public class SortClause : ISortClause
	{
		public SortClause(IEntityFieldCore field, object persistenceInfo, SortOperator op) { FieldToSortCore = field; SortOperatorToUse = op; }
		public IEntityFieldCore FieldToSortCore { get; }
		public SortOperator SortOperatorToUse { get; }
	}

	public interface ISortExpression : IEnumerable<ISortClause> { int Add(ISortClause clause); int Count { get; } }
	public class SortExpression : List<ISortClause>, ISortExpression
	{
		public SortExpression() { }
		public SortExpression(ISortClause clause) { Add(clause); }
		public new int Add(ISortClause clause) { base.Add(clause); return Count - 1; }
	}

	public interface IEntityRelation
	{
		RelationType TypeOfRelation { get; }
		string MappedFieldName { get; }
		bool StartEntityIsPkSide { get; }
		List<IEntityFieldCore> PkFields { get; }
		List<IEntityFieldCore> FkFields { get; }
		IInheritanceInfo InheritanceInfoPkSideEntity { get; set; }
		IInheritanceInfo InheritanceInfoFkSideEntity { get; set; }
		void AddEntityFieldPair(IEntityFieldCore primaryKeyField, IEntityFieldCore foreignKeyField);
		void AddEntityFieldPair<TField>(TField primaryKeyField, TField foreignKeyField) where TField : IEntityFieldCore;
		void SetAliases(string startAlias, string endAlias);
	}

	/// <summary>A relation as a list of (PK field, FK field) pairs.</summary>
	[Serializable]
	public class EntityRelation : IEntityRelation
	{
		public EntityRelation() { }
		public EntityRelation(RelationType relationType) { TypeOfRelation = relationType; }
		public EntityRelation(RelationType relationType, string mappedFieldName, bool startEntityIsPkSide)
		{
			TypeOfRelation = relationType; MappedFieldName = mappedFieldName; StartEntityIsPkSide = startEntityIsPkSide;
		}
		public RelationType TypeOfRelation { get; }
		public string MappedFieldName { get; }
		public bool StartEntityIsPkSide { get; }
		public List<IEntityFieldCore> PkFields { get; } = new List<IEntityFieldCore>();
		public List<IEntityFieldCore> FkFields { get; } = new List<IEntityFieldCore>();
		public IInheritanceInfo InheritanceInfoPkSideEntity { get; set; }
		public IInheritanceInfo InheritanceInfoFkSideEntity { get; set; }
		public void AddEntityFieldPair(IEntityFieldCore primaryKeyField, IEntityFieldCore foreignKeyField) { PkFields.Add(primaryKeyField); FkFields.Add(foreignKeyField); }
		public void AddEntityFieldPair<TField>(TField primaryKeyField, TField foreignKeyField) where TField : IEntityFieldCore { AddEntityFieldPair((IEntityFieldCore)primaryKeyField, foreignKeyField); }
		public void SetAliases(string startAlias, string endAlias) { }
	}

	public interface IRelationCollection : IList { void AddRange(ICollection relations); }
	public class RelationCollection : ArrayList, IRelationCollection
	{
		public RelationCollection() { }
		public RelationCollection(IEntityRelation relation) { Add(relation); }
		public new IEntityRelation this[int index] => (IEntityRelation)base[index];
		public IEntityRelation Add(IEntityRelation relation, JoinHint hint) { base.Add(relation); return relation; }
		public IEntityRelation Add(IEntityRelation relation, string aliasStart, string aliasEnd, JoinHint hint) { base.Add(relation); return relation; }
	}

	public interface IPrefetchPathElement2
	{
		IEntityCollection2 RetrievalCollection { get; set; }
		IEntityRelation Relation { get; }
		IRelationCollection Relations { get; }
		int ParentEntityType { get; }
		int ToFetchEntityType { get; }
		int MaxAmountOfItemsToReturn { get; set; }
		ISortExpression Sorter { get; set; }
		IPredicateExpression Filter { get; set; }
		string PropertyName { get; }
		RelationType TypeOfRelation { get; }
		IPrefetchPath2 SubPath { get; set; }
		ExcludeIncludeFieldsList ExcludedIncludedFields { get; set; }
	}

	[Serializable]
	public class PrefetchPathElement2 : IPrefetchPathElement2
	{
		public PrefetchPathElement2(IEntityCollection2 retrievalCollection, IEntityRelation relation, int parentEntityType, int toFetchEntityType, int maxAmountOfItemsToReturn, ISortExpression sorter, IPredicateExpression filter, IRelationCollection filterRelations, object entityFactory, string propertyName, RelationType typeOfRelation)
		{
			RetrievalCollection = retrievalCollection; Relation = relation; ParentEntityType = parentEntityType; ToFetchEntityType = toFetchEntityType;
			MaxAmountOfItemsToReturn = maxAmountOfItemsToReturn; Sorter = sorter ?? new SortExpression(); Filter = filter ?? new PredicateExpression();
			Relations = filterRelations ?? new RelationCollection(); PropertyName = propertyName; TypeOfRelation = typeOfRelation;
			SubPath = new PrefetchPath2(toFetchEntityType);
		}
		public IEntityCollection2 RetrievalCollection { get; set; }
		public IEntityRelation Relation { get; }
		public IRelationCollection Relations { get; }
		public int ParentEntityType { get; }
		public int ToFetchEntityType { get; }
		public int MaxAmountOfItemsToReturn { get; set; }
		public ISortExpression Sorter { get; set; }
		public IPredicateExpression Filter { get; set; }
		public string PropertyName { get; }
		public RelationType TypeOfRelation { get; }
		public IPrefetchPath2 SubPath { get; set; }
		public ExcludeIncludeFieldsList ExcludedIncludedFields { get; set; }
	}

	public interface IPrefetchPath2 : IEnumerable<IPrefetchPathElement2>
	{
		IPrefetchPathElement2 Add(IPrefetchPathElement2 element);
		IPrefetchPathElement2 Add(IPrefetchPathElement2 element, IEntityFactory2 entityFactoryToUse);
		IPrefetchPathElement2 Add(IPrefetchPathElement2 element, int maxAmountOfItemsToReturn, IPredicateExpression additionalFilter);
		IPrefetchPathElement2 Add(IPrefetchPathElement2 element, int maxAmountOfItemsToReturn, IPredicateExpression additionalFilter, ISortExpression additionalSorter);
		IPrefetchPathElement2 Add(IPrefetchPathElement2 element, int maxAmountOfItemsToReturn, IPredicateExpression additionalFilter, IEntityFactory2 entityFactoryToUse);
		int Count { get; }
		int EntityType { get; }
	}

	[Serializable]
	public class PrefetchPath2 : IPrefetchPath2
	{
		private readonly List<IPrefetchPathElement2> _elements = new List<IPrefetchPathElement2>();
		public PrefetchPath2(int entityType) { EntityType = entityType; }
		public int EntityType { get; }
		public int Count => _elements.Count;
		public IPrefetchPathElement2 Add(IPrefetchPathElement2 element) { _elements.Add(element); return element; }
		public IPrefetchPathElement2 Add(IPrefetchPathElement2 element, IEntityFactory2 entityFactoryToUse) { return Add(element, 0, null, null, entityFactoryToUse); }
		public IPrefetchPathElement2 Add(IPrefetchPathElement2 element, int maxAmountOfItemsToReturn, IPredicateExpression additionalFilter) { return Add(element, maxAmountOfItemsToReturn, additionalFilter, null, null); }
		public IPrefetchPathElement2 Add(IPrefetchPathElement2 element, int maxAmountOfItemsToReturn, IPredicateExpression additionalFilter, ISortExpression additionalSorter) { return Add(element, maxAmountOfItemsToReturn, additionalFilter, additionalSorter, null); }
		public IPrefetchPathElement2 Add(IPrefetchPathElement2 element, int maxAmountOfItemsToReturn, IPredicateExpression additionalFilter, IEntityFactory2 entityFactoryToUse) { return Add(element, maxAmountOfItemsToReturn, additionalFilter, null, entityFactoryToUse); }
		private IPrefetchPathElement2 Add(IPrefetchPathElement2 element, int max, IPredicateExpression filter, ISortExpression sorter, IEntityFactory2 factory)
		{
			element.MaxAmountOfItemsToReturn = max;
			if (filter != null) element.Filter.Add(filter);
			if (sorter != null) foreach (var c in sorter) element.Sorter.Add(c);
			if (factory != null) element.RetrievalCollection = factory.CreateEntityCollection();
			return Add(element);
		}
		public IEnumerator<IPrefetchPathElement2> GetEnumerator() { return _elements.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>Fields left out of (or, with exclude=false, the only ones in) a fetch.</summary>
	public class ExcludeIncludeFieldsList : List<IEntityFieldCore>
	{
		public ExcludeIncludeFieldsList() : this(true) { }
		public ExcludeIncludeFieldsList(bool excludeContainedFields) { ExcludeContainedFields = excludeContainedFields; }
		public bool ExcludeContainedFields { get; set; }
	}
}
