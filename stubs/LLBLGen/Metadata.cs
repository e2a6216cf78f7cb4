// Stand-in for the LLBLGen Pro runtime: field/persistence metadata (fields, field infos, table mappings), written from the generated code's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public enum EntityState { New, Fetched, OutOfSync, Deleted }
	public enum InheritanceHierarchyType { None, TargetPerEntity, TargetPerEntityHierarchy }
	public enum SerializationOptimization { None, Fast }
	public static class SerializationHelper { public static SerializationOptimization Optimization = SerializationOptimization.None; }
	public interface ITypeDefaultValue { object DefaultValue(Type defaultValueType); }

	/// <summary>What the generated FieldInfoProviderCore says about a field.</summary>
	public interface IFieldInfo
	{
		string ContainingObjectName { get; }
		string Name { get; }
		Type DataType { get; }
		bool IsPrimaryKey { get; }
		bool IsForeignKey { get; }
		bool IsNullable { get; }
		int FieldIndex { get; }
	}

	public class FieldInfo : IFieldInfo
	{
		public string ContainingObjectName { get; set; }
		public string Name { get; set; }
		public Type DataType { get; set; }
		public bool IsPrimaryKey { get; set; }
		public bool IsForeignKey { get; set; }
		public bool IsNullable { get; set; }
		public int FieldIndex { get; set; }
	}

	public interface IEntityFieldCore
	{
		string Name { get; }
		string ContainingObjectName { get; }
		Type DataType { get; }
		bool IsPrimaryKey { get; }
		bool IsForeignKey { get; }
		bool IsNullable { get; }
		int FieldIndex { get; }
		object CurrentValue { get; set; }
		object DbValue { get; set; }
		bool IsChanged { get; set; }
		string ObjectAlias { get; set; }
	}
	public interface IEntityField2 : IEntityFieldCore { IEntityField2 Clone(); }

	[Serializable]
	public class EntityField2 : IEntityField2
	{
		private readonly IFieldInfo _info;
		public EntityField2(IFieldInfo info) { _info = info; }
		public EntityField2(string fieldName, string targetAlias, Type valueType) : this(new FieldInfo { Name = fieldName, DataType = valueType, IsNullable = true }) { ObjectAlias = targetAlias; }
		public string Name => _info.Name;
		public string ContainingObjectName => _info.ContainingObjectName;
		public Type DataType => _info.DataType;
		public bool IsPrimaryKey => _info.IsPrimaryKey;
		public bool IsForeignKey => _info.IsForeignKey;
		public bool IsNullable => _info.IsNullable;
		public int FieldIndex => _info.FieldIndex;
		public object CurrentValue { get; set; }
		public object DbValue { get; set; }
		public bool IsChanged { get; set; }
		public string ObjectAlias { get; set; }
		public IEntityField2 Clone() { return (IEntityField2)MemberwiseClone(); }
		public SortClause Ascending() { return new SortClause(this, null, SortOperator.Ascending); }
		public static FieldCompareValuePredicate operator ==(EntityField2 field, object value) { return new FieldCompareValuePredicate(field, null, ComparisonOperator.Equal, value); }
		public static FieldCompareValuePredicate operator !=(EntityField2 field, object value) { return new FieldCompareValuePredicate(field, null, ComparisonOperator.NotEqual, value); }
		public static SortClause operator |(EntityField2 field, SortOperator op) { return new SortClause(field, null, op); }
		public override string ToString() { return ContainingObjectName + "." + Name; }
	}

	public interface IEntityFields2 : IEnumerable
	{
		IEntityField2 this[int index] { get; set; }
		IEntityField2 this[string name] { get; }
		int Count { get; }
		bool IsDirty { get; set; }
		EntityState State { get; set; }
		List<IEntityField2> PrimaryKeyFields { get; }
	}

	[Serializable]
	public class EntityFields2 : IEntityFields2
	{
		private readonly IEntityField2[] _fields;
		public EntityFields2(int amountFields, IInheritanceInfoProvider provider, Dictionary<string, int> fieldIndexes) { _fields = new IEntityField2[amountFields]; }
		public EntityFields2(IEntityFieldCore[] fields, IInheritanceInfoProvider provider, Dictionary<string, int> fieldIndexes)
		{
			_fields = fields.Select(f => (IEntityField2)((IEntityField2)f).Clone()).ToArray();
		}
		public IEntityField2 this[int index] { get { return _fields[index]; } set { _fields[index] = value; } }
		public IEntityField2 this[string name] { get { return _fields.FirstOrDefault(f => f != null && f.Name == name); } }
		public int Count => _fields.Length;
		public bool IsDirty { get; set; }
		public EntityState State { get; set; }
		public List<IEntityField2> PrimaryKeyFields => _fields.Where(f => f.IsPrimaryKey).ToList();
		public IEnumerator GetEnumerator() { return _fields.GetEnumerator(); }
	}

	public interface IFieldInfoProvider
	{
		IEntityFields2 GetEntityFields(IInheritanceInfoProvider provider, string elementName);
		IEntityFieldCore[] GetEntityFieldsArray(string elementName);
		IFieldInfo GetFieldInfo(Enum fieldIndex);
		IFieldInfo GetFieldInfo(string elementName, string fieldName);
		Dictionary<string, int> GetFieldIndexes(string elementName);
	}

	/// <summary>Holds the fields per entity as the generated FieldInfoProviderCore adds them.</summary>
	public abstract class FieldInfoProviderBase : IFieldInfoProvider
	{
		private readonly Dictionary<string, List<FieldInfo>> _infos = new Dictionary<string, List<FieldInfo>>();
		private readonly Dictionary<Type, string> _enumToElement = new Dictionary<Type, string>();
		protected void InitClass(int amountElements) { }
		protected void AddFieldIndexEnumForElementName(Type fieldIndexEnum, string elementName) { _enumToElement[fieldIndexEnum] = elementName; }
		protected void AddElementFieldInfo(string elementName, string fieldName, Type dataType, bool isPrimaryKey, bool isForeignKey, bool isReadOnly, bool isNullable, int fieldIndex, int maxLength, byte scale, byte precision)
		{
			if (!_infos.TryGetValue(elementName, out var list)) _infos[elementName] = list = new List<FieldInfo>();
			list.Add(new FieldInfo { ContainingObjectName = elementName, Name = fieldName, DataType = dataType, IsPrimaryKey = isPrimaryKey, IsForeignKey = isForeignKey, IsNullable = isNullable, FieldIndex = fieldIndex });
		}
		protected void ConstructElementFieldStructures(IInheritanceInfoProvider provider)
		{
			foreach (var list in _infos.Values) list.Sort((a, b) => a.FieldIndex.CompareTo(b.FieldIndex));
		}
		public IEntityFields2 GetEntityFields(IInheritanceInfoProvider provider, string elementName)
		{
			return new EntityFields2(GetEntityFieldsArray(elementName), provider, null);
		}
		public IEntityFieldCore[] GetEntityFieldsArray(string elementName)
		{
			return _infos[elementName].Select(i => (IEntityFieldCore)new EntityField2(i)).ToArray();
		}
		public IFieldInfo GetFieldInfo(Enum fieldIndex) { return _infos[_enumToElement[fieldIndex.GetType()]][Convert.ToInt32(fieldIndex)]; }
		public IFieldInfo GetFieldInfo(string elementName, string fieldName) { return _infos[elementName].First(i => i.Name == fieldName); }
		public Dictionary<string, int> GetFieldIndexes(string elementName) { return _infos[elementName].ToDictionary(i => i.Name, i => i.FieldIndex); }
	}

	public interface ITypeConverter { object ConvertFrom(object value); object ConvertTo(object value); }

	/// <summary>bool field stored in a numeric column.</summary>
	public class BooleanNumericConverter : ITypeConverter
	{
		public object ConvertFrom(object value) { return value != null && value != DBNull.Value && Convert.ToInt32(value) != 0; }
		public object ConvertTo(object value) { return value == null ? (object)DBNull.Value : (short)((bool)value ? 1 : 0); }
	}

	public class FieldPersistenceInfo
	{
		public string ColumnName;
		public string SequenceName;
		public ITypeConverter Converter;
	}

	public class ElementPersistenceInfo
	{
		public string TableName;
		public readonly Dictionary<string, FieldPersistenceInfo> Fields = new Dictionary<string, FieldPersistenceInfo>();
	}

	public interface IPersistenceInfoProvider { ElementPersistenceInfo GetElementInfo(string elementName); }

	/// <summary>Table and column per entity and field, as the generated PersistenceInfoProviderCore adds them.</summary>
	public abstract class PersistenceInfoProviderBase : IPersistenceInfoProvider
	{
		private readonly Dictionary<string, ElementPersistenceInfo> _elements = new Dictionary<string, ElementPersistenceInfo>();
		protected void InitClass(int amountElements) { }
		protected void AddElementMapping(string elementName, string catalog, string schema, string tableName, int amountFields)
		{
			_elements[elementName] = new ElementPersistenceInfo { TableName = tableName };
		}
		protected void AddElementFieldMapping(string elementName, string fieldName, string columnName, bool isNullable, string dbType, int length, byte scale, byte precision, bool isIdentity, string sequenceName, ITypeConverter converter, Type columnType, int index)
		{
			_elements[elementName].Fields[fieldName] = new FieldPersistenceInfo { ColumnName = columnName, SequenceName = isIdentity ? sequenceName : null, Converter = converter };
		}
		public ElementPersistenceInfo GetElementInfo(string elementName) { return _elements[elementName]; }
	}

	public interface IInheritanceInfo { }
	public interface IInheritanceInfoProvider
	{
		IInheritanceInfo GetInheritanceInfo(string entityName, bool pkSide);
		IRelationCollection GetHierarchyRelations(string entityName, string objectAlias);
		IEntityFactory2 GetEntityFactory(string entityName, object[] fieldValues, Dictionary<string, int> entityFieldStartIndexesPerEntity);
		IPredicateExpression GetEntityTypeFilter(string entityName, string objectAlias, bool negate);
		IEntityFieldCore[] GetHierarchyFields(string entityName);
	}

	/// <summary>No entity here is in a hierarchy: every answer is "none".</summary>
	public abstract class InheritanceInfoProviderBase : IInheritanceInfoProvider
	{
		protected void BuildHierarchyInfoStore() { }
		public abstract IEntityFieldCore[] GetEntityFields(string entityName);
		public IInheritanceInfo GetInheritanceInfo(string entityName, bool pkSide) { return null; }
		public IRelationCollection GetHierarchyRelations(string entityName, string objectAlias) { return new RelationCollection(); }
		public IEntityFactory2 GetEntityFactory(string entityName, object[] fieldValues, Dictionary<string, int> entityFieldStartIndexesPerEntity) { return null; }
		public IPredicateExpression GetEntityTypeFilter(string entityName, string objectAlias, bool negate) { return null; }
		public IEntityFieldCore[] GetHierarchyFields(string entityName) { return GetEntityFields(entityName); }
	}
}
