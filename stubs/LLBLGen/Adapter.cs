// Stand-in for the LLBLGen Pro runtime: the adapter, one generic engine that builds parameterized SQL for Firebird from the generated field/relation/persistence metadata (fetch, prefetch, count, typed view, save, delete, unit of work).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public interface IDataAccessAdapter : IDisposable { }

	public interface ITypedView2 { IEntityFields2 GetFieldsInfo(); int Count { get; } }

	/// <summary>A typed view is a DataTable filled from the view's columns.</summary>
	[Serializable]
	public abstract class TypedViewBase<TRow> : DataTable where TRow : DataRow
	{
		protected TypedViewBase(string tableName) : base(tableName) { }
		protected TypedViewBase(SerializationInfo info, StreamingContext context) : base(info, context) { }
		protected virtual void InitClass() { }
		protected virtual void OnInitialized() { }
		protected override Type GetRowType() { return typeof(TRow); }
		public int Count => Rows.Count;
	}

	public static class GeneralUtils
	{
		public static DataColumn CreateTypedDataTableColumn(string columnName, string caption, Type dataType, DataColumnCollection columns)
		{
			var c = new DataColumn(columnName, dataType) { Caption = caption };
			columns.Add(c);
			return c;
		}
	}

	/// <summary>Runs the SQL. Generated DataAccessAdapter passes the connection string and its persistence info.</summary>
	public abstract class DataAccessAdapterBase : IDataAccessAdapter
	{
		private const int InChunk = 500;
		private readonly FbConnection _connection;
		private FbTransaction _transaction;

		protected DataAccessAdapterBase(string connectionString, IPersistenceInfoProvider persistenceInfoProvider)
		{
			_connection = new FbConnection(connectionString);
			PersistenceInfo = persistenceInfoProvider;
		}

		protected IPersistenceInfoProvider PersistenceInfo { get; }
		internal void StartTransaction() { Open(); _transaction = _connection.BeginTransaction(IsolationLevel.ReadCommitted); }
		internal void Commit() { _transaction.Commit(); _transaction = null; }
		internal void Rollback() { _transaction?.Rollback(); _transaction = null; }
		internal bool IsTransactionInProgress => _transaction != null;
		public void Dispose() { Rollback(); _connection.Dispose(); }
		private void Open() { if (_connection.State != ConnectionState.Open) _connection.Open(); }

		// ---------------------------------------------------------------- reading

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket) { FetchEntityCollection(collectionToFill, filterBucket, 0, null, null); }
		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, IPrefetchPath2 prefetchPath) { FetchEntityCollection(collectionToFill, filterBucket, 0, null, prefetchPath); }
		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses) { FetchEntityCollection(collectionToFill, filterBucket, maxNumberOfItemsToReturn, sortClauses, null); }
		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, IPrefetchPath2 prefetchPath)
		{
			var fetched = Fetch(collectionToFill.EntityFactoryToUse, filterBucket?.PredicateExpression, sortClauses, null, maxNumberOfItemsToReturn, collectionToFill.ActiveContext);
			foreach (var e in fetched) collectionToFill.Add(e);
			if (prefetchPath != null) Prefetch(fetched, prefetchPath, collectionToFill.ActiveContext);
		}

		public bool FetchEntity(IEntity2 entityToFetch) { return FetchEntity(entityToFetch, null); }
		public bool FetchEntity(IEntity2 entityToFetch, IPrefetchPath2 prefetchPath)
		{
			var filter = new PredicateExpression();
			foreach (var pk in entityToFetch.Fields.PrimaryKeyFields) filter.Add(new FieldCompareValuePredicate(pk, null, ComparisonOperator.Equal, pk.CurrentValue));
			return FetchEntityUsingUniqueConstraint(entityToFetch, filter, prefetchPath);
		}

		public bool FetchEntityUsingUniqueConstraint(IEntity2 entityToFetch, IPredicateExpression uniqueConstraintFilter) { return FetchEntityUsingUniqueConstraint(entityToFetch, uniqueConstraintFilter, null); }
		public bool FetchEntityUsingUniqueConstraint(IEntity2 entityToFetch, IPredicateExpression uniqueConstraintFilter, IPrefetchPath2 prefetchPath)
		{
			var entity = (EntityBase2)entityToFetch;
			var info = PersistenceInfo.GetElementInfo(entity.LLBLGenProEntityName);
			var args = new List<object>();
			var sql = "SELECT " + Columns(entity.Fields, info, null) + " FROM " + Q(info.TableName) + Where(uniqueConstraintFilter, args);
			bool found = false;
			Read(sql, args, r => { if (!found) { Fill(entity, info, r); found = true; } });
			if (found && prefetchPath != null) Prefetch(new List<EntityBase2> { entity }, prefetchPath, null);
			return found;
		}

		public object GetScalar(IEntityField2 field, IExpression expressionToExecute, AggregateFunction aggregateToApply, IPredicate filter)
		{
			var info = PersistenceInfo.GetElementInfo(field.ContainingObjectName);
			var column = Q(info.Fields[field.Name].ColumnName);
			var args = new List<object>();
			var sql = "SELECT " + (aggregateToApply == AggregateFunction.None ? column : aggregateToApply.ToString().ToUpperInvariant() + "(" + column + ")")
				+ " FROM " + Q(info.TableName) + Where(filter, args);
			var value = Scalar(sql, args);
			return value == null || value == DBNull.Value ? null : Convert.ChangeType(value, aggregateToApply == AggregateFunction.Count ? typeof(int) : Nullable.GetUnderlyingType(field.DataType) ?? field.DataType);
		}

		public void FetchTypedView(ITypedView2 typedViewToFill)
		{
			var table = (DataTable)typedViewToFill;
			var fields = typedViewToFill.GetFieldsInfo();
			var info = PersistenceInfo.GetElementInfo(fields[0].ContainingObjectName);
			var names = Enumerable.Range(0, fields.Count).Select(i => fields[i].Name).ToList();
			var sql = "SELECT " + string.Join(", ", names.Select(n => Q(info.Fields[n].ColumnName))) + " FROM " + Q(info.TableName);
			Read(sql, new List<object>(), r =>
			{
				var row = table.NewRow();
				for (int i = 0; i < names.Count; i++) row[names[i]] = r.IsDBNull(i) ? DBNull.Value : Convert.ChangeType(r.GetValue(i), table.Columns[names[i]].DataType);
				table.Rows.Add(row);
			});
		}

		private List<EntityBase2> Fetch(IEntityFactory2 factory, IPredicate filter, ISortExpression sort, ExcludeIncludeFieldsList excluded, int max, Context context)
		{
			var result = new List<EntityBase2>();
			var fieldsTemplate = factory.CreateFields();
			var info = PersistenceInfo.GetElementInfo(factory.ForEntityName);
			var args = new List<object>();
			var sql = new StringBuilder("SELECT ");
			if (max > 0) sql.Append("FIRST " + max + " ");
			sql.Append(Columns(fieldsTemplate, info, excluded)).Append(" FROM ").Append(Q(info.TableName)).Append(Where(filter, args));
			if (sort != null && sort.Count > 0)
				sql.Append(" ORDER BY ").Append(string.Join(", ", sort.Select(s => Column(s.FieldToSortCore) + (s.SortOperatorToUse == SortOperator.Descending ? " DESC" : " ASC"))));
			Read(sql.ToString(), args, r =>
			{
				var entity = (EntityBase2)factory.Create();
				Fill(entity, info, r, excluded);
				var known = context?.Get(entity);
				if (known != null) entity = known;
				else context?.Add(entity);
				result.Add(entity);
			});
			return result;
		}

		private void Fill(EntityBase2 entity, ElementPersistenceInfo info, IDataRecord r, ExcludeIncludeFieldsList excluded = null)
		{
			int col = 0;
			foreach (IEntityField2 f in entity.Fields)
			{
				if (!Selected(f, excluded)) continue;
				var p = info.Fields[f.Name];
				var raw = r.IsDBNull(col) ? null : r.GetValue(col);
				col++;
				object value = p.Converter != null ? (raw == null ? null : p.Converter.ConvertFrom(raw)) : raw == null ? null : Convert.ChangeType(raw, Nullable.GetUnderlyingType(f.DataType) ?? f.DataType);
				f.CurrentValue = value;
			}
			entity.AcceptChanges();
		}

		private static bool Selected(IEntityFieldCore f, ExcludeIncludeFieldsList excluded)
		{
			if (excluded == null || excluded.Count == 0) return true;
			bool listed = excluded.Any(x => x.Name == f.Name);
			return excluded.ExcludeContainedFields ? !listed : listed || f.IsPrimaryKey;
		}

		private string Columns(IEntityFields2 fields, ElementPersistenceInfo info, ExcludeIncludeFieldsList excluded)
		{
			return string.Join(", ", fields.Cast<IEntityField2>().Where(f => Selected(f, excluded)).Select(f => Q(info.Fields[f.Name].ColumnName)));
		}

		// ---------------------------------------------------------------- prefetch

		private void Prefetch(List<EntityBase2> parents, IPrefetchPath2 path, Context context)
		{
			if (parents.Count == 0) return;
			foreach (var element in path)
			{
				var factory = element.RetrievalCollection.EntityFactoryToUse;
				List<EntityBase2> fetched;
				if (element.TypeOfRelation == RelationType.ManyToMany)
					fetched = PrefetchManyToMany(parents, element, factory, context);
				else
				{
					var relation = element.Relation;
					bool parentIsPk = element.TypeOfRelation == RelationType.OneToMany || (element.TypeOfRelation == RelationType.OneToOne && relation.StartEntityIsPkSide);
					var parentFields = parentIsPk ? relation.PkFields : relation.FkFields;
					var childFields = parentIsPk ? relation.FkFields : relation.PkFields;
					var keys = parents.Select(p => p.Fields[parentFields[0].Name].CurrentValue).Where(v => v != null).Distinct().ToList();
					fetched = FetchIn(factory, childFields[0], keys, element, context);
					var byKey = fetched.ToLookup(c => c.Fields[childFields[0].Name].CurrentValue);
					foreach (var parent in parents)
					{
						var key = parent.Fields[parentFields[0].Name].CurrentValue;
						if (key == null) continue;
						foreach (var child in byKey[key]) parent.SetRelatedPropertyInternal(element.PropertyName, child);
					}
				}
				if (element.SubPath != null && element.SubPath.Count > 0) Prefetch(fetched, element.SubPath, context);
			}
		}

		private List<EntityBase2> PrefetchManyToMany(List<EntityBase2> parents, IPrefetchPathElement2 element, IEntityFactory2 factory, Context context)
		{
			var toIntermediate = (IEntityRelation)element.Relations[0];
			var toDestination = (IEntityRelation)element.Relations[1];
			var table = PersistenceInfo.GetElementInfo(toIntermediate.FkFields[0].ContainingObjectName);
			var parentPk = toIntermediate.PkFields[0].Name;
			var keys = parents.Select(p => p.Fields[parentPk].CurrentValue).Distinct().ToList();
			var pairs = new List<KeyValuePair<object, object>>();
			foreach (var chunk in Chunks(keys))
			{
				var args = new List<object>();
				var sql = "SELECT " + Column(toIntermediate.FkFields[0]) + ", " + Column(toDestination.FkFields[0]) + " FROM " + Q(table.TableName)
					+ Where(new FieldCompareRangePredicate(toIntermediate.FkFields[0], null, chunk.ToArray()), args);
				Read(sql, args, r => pairs.Add(new KeyValuePair<object, object>(r.GetValue(0), r.GetValue(1))));
			}
			var destinationPk = toDestination.PkFields[0];
			var fetched = FetchIn(factory, destinationPk, pairs.Select(p => p.Value).Distinct().ToList(), element, context);
			var byKey = fetched.ToDictionary(d => Key(d.Fields[destinationPk.Name].CurrentValue));
			var parentByKey = parents.GroupBy(p => Key(p.Fields[parentPk].CurrentValue)).ToDictionary(g => g.Key, g => g.ToList());
			foreach (var pair in pairs)
				if (byKey.TryGetValue(Key(pair.Value), out var destination) && parentByKey.TryGetValue(Key(pair.Key), out var ps))
					foreach (var p in ps) p.SetRelatedPropertyInternal(element.PropertyName, destination);
			return fetched;
		}

		private static string Key(object value) { return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); }

		private List<EntityBase2> FetchIn(IEntityFactory2 factory, IEntityFieldCore field, List<object> keys, IPrefetchPathElement2 element, Context context)
		{
			var result = new List<EntityBase2>();
			foreach (var chunk in Chunks(keys))
			{
				var filter = new PredicateExpression(new FieldCompareRangePredicate(field, null, chunk.ToArray()));
				if (element.Filter != null && element.Filter.Count > 0) filter.Add(element.Filter);
				result.AddRange(Fetch(factory, filter, element.Sorter, element.ExcludedIncludedFields, 0, context));
			}
			return result;
		}

		private static IEnumerable<List<object>> Chunks(List<object> keys)
		{
			for (int i = 0; i < keys.Count; i += InChunk) yield return keys.Skip(i).Take(InChunk).ToList();
		}

		// ---------------------------------------------------------------- writing

		/// <summary>Saves the entities and, when recursing, every entity reachable through their navigators and owned collections;
		/// an entity waits until the new entities it refers to are inserted and have their keys.</summary>
		internal int SaveGraph(IEnumerable<KeyValuePair<EntityBase2, bool>> roots, HashSet<EntityBase2> skip)
		{
			var all = new List<EntityBase2>();
			var seen = new HashSet<EntityBase2>();
			var queue = new Queue<KeyValuePair<EntityBase2, bool>>(roots);
			while (queue.Count > 0)
			{
				var item = queue.Dequeue();
				var entity = item.Key;
				if (entity == null || skip.Contains(entity) || !seen.Add(entity)) continue;
				all.Add(entity);
				if (!item.Value) continue;
				foreach (var related in entity.SyncedRelated.Values) queue.Enqueue(new KeyValuePair<EntityBase2, bool>(related.Key, true));
				foreach (var collection in entity.MemberCollections())
					foreach (EntityBase2 child in collection) queue.Enqueue(new KeyValuePair<EntityBase2, bool>(child, true));
			}
			while (all.Count > 0)
			{
				var waiting = new List<EntityBase2>();
				foreach (var entity in all)
				{
					var links = entity.SyncedRelated.Values.ToList();
					if (links.Any(l => l.Key != entity && l.Key.IsNew && seen.Contains(l.Key))) { waiting.Add(entity); continue; }
					foreach (var link in links) entity.SyncFkFromRelated(link.Key, link.Value);
					if (entity.IsNew) Insert(entity);
					else if (entity.IsDirty) Update(entity);
				}
				if (waiting.Count == all.Count) throw new InvalidOperationException("New entities refer to each other in a cycle.");
				all = waiting;
			}
			return seen.Count;
		}

		private void Insert(EntityBase2 entity)
		{
			var info = PersistenceInfo.GetElementInfo(entity.LLBLGenProEntityName);
			var fields = entity.Fields.Cast<IEntityField2>().ToList();
			foreach (var f in fields)
			{
				var seq = info.Fields[f.Name].SequenceName;
				if (!string.IsNullOrEmpty(seq))
				{
					f.CurrentValue = Convert.ChangeType(Scalar("SELECT GEN_ID(" + Q(seq) + ", 1) FROM RDB$DATABASE", new List<object>()), Nullable.GetUnderlyingType(f.DataType) ?? f.DataType);
					f.IsChanged = true;
				}
			}
			var written = fields.Where(f => f.IsChanged).ToList();
			var args = written.Select(f => ToDb(f, info)).ToList();
			Execute("INSERT INTO " + Q(info.TableName) + " (" + string.Join(", ", written.Select(f => Q(info.Fields[f.Name].ColumnName)))
				+ ") VALUES (" + string.Join(", ", written.Select((f, i) => "@p" + i)) + ")", args);
			entity.AcceptChanges();
			entity.RaiseAfterSave();
		}

		private void Update(EntityBase2 entity)
		{
			var info = PersistenceInfo.GetElementInfo(entity.LLBLGenProEntityName);
			var changed = entity.Fields.Cast<IEntityField2>().Where(f => f.IsChanged).ToList();
			if (changed.Count > 0)
			{
				var args = changed.Select(f => ToDb(f, info)).ToList();
				var sql = "UPDATE " + Q(info.TableName) + " SET " + string.Join(", ", changed.Select((f, i) => Q(info.Fields[f.Name].ColumnName) + " = @p" + i)) + PkWhere(entity, info, args);
				Execute(sql, args);
			}
			entity.AcceptChanges();
			entity.RaiseAfterSave();
		}

		internal void Delete(EntityBase2 entity)
		{
			if (entity.IsNew) return;
			var info = PersistenceInfo.GetElementInfo(entity.LLBLGenProEntityName);
			var args = new List<object>();
			Execute("DELETE FROM " + Q(info.TableName) + PkWhere(entity, info, args), args);
			entity.Fields.State = EntityState.Deleted;
			entity.MarkedForDeletion = true;
		}

		private static object ToDb(IEntityField2 f, ElementPersistenceInfo info)
		{
			var converter = info.Fields[f.Name].Converter;
			return converter != null ? converter.ConvertTo(f.CurrentValue) : f.CurrentValue ?? DBNull.Value;
		}

		private static string PkWhere(EntityBase2 entity, ElementPersistenceInfo info, List<object> args)
		{
			var parts = new List<string>();
			foreach (var pk in entity.Fields.PrimaryKeyFields)
			{
				parts.Add(Q(info.Fields[pk.Name].ColumnName) + " = @p" + args.Count);
				args.Add(pk.DbValue ?? pk.CurrentValue);
			}
			return " WHERE " + string.Join(" AND ", parts);
		}

		// ---------------------------------------------------------------- SQL text

		private static string Q(string identifier) { return "\"" + identifier.Replace("\"", "\"\"") + "\""; }

		private string Column(IEntityFieldCore field)
		{
			return Q(PersistenceInfo.GetElementInfo(field.ContainingObjectName).Fields[field.Name].ColumnName);
		}

		private string Where(IPredicate filter, List<object> args)
		{
			var text = filter == null ? "" : Predicate(filter, args);
			return text.Length == 0 ? "" : " WHERE " + text;
		}

		private string Predicate(IPredicate predicate, List<object> args)
		{
			switch (predicate)
			{
				case IPredicateExpression expression:
					var parts = expression.Select(p => Predicate(p, args)).Where(p => p.Length > 0).ToList();
					return parts.Count == 0 ? "" : "(" + string.Join(" AND ", parts) + ")";
				case FieldCompareValuePredicate compare when compare.Value == null:
					return Column(compare.Field) + (compare.Operator == ComparisonOperator.NotEqual ? " IS NOT NULL" : " IS NULL");
				case FieldCompareValuePredicate compare:
					return Column(compare.Field) + Operator(compare.Operator) + Param(compare.Field, compare.Value, args);
				case FieldCompareRangePredicate range:
					// Firebird takes at most 1500 values in one IN list
					return range.Values.Length == 0 ? "1 = 0" : "(" + string.Join(" OR ", Chunks(range.Values.ToList()).Select(c => Column(range.Field) + " IN (" + string.Join(", ", c.Select(v => Param(range.Field, v, args))) + ")")) + ")";
				default:
					throw new NotSupportedException(predicate.GetType().Name);
			}
		}

		private string Param(IEntityFieldCore field, object value, List<object> args)
		{
			var converter = PersistenceInfo.GetElementInfo(field.ContainingObjectName).Fields[field.Name].Converter;
			args.Add(converter != null ? converter.ConvertTo(value) : value);
			return "@p" + (args.Count - 1);
		}

		private static string Operator(ComparisonOperator op)
		{
			switch (op)
			{
				case ComparisonOperator.NotEqual: return " <> ";
				case ComparisonOperator.GreaterThan: return " > ";
				case ComparisonOperator.GreaterEqual: return " >= ";
				case ComparisonOperator.LesserThan: return " < ";
				case ComparisonOperator.LessEqual: return " <= ";
				default: return " = ";
			}
		}

		// ---------------------------------------------------------------- execution

		private FbCommand Command(string sql, List<object> args)
		{
			Open();
			var cmd = new FbCommand(sql, _connection, _transaction);
			for (int i = 0; i < args.Count; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
			return cmd;
		}

		private void Read(string sql, List<object> args, Action<IDataRecord> onRow)
		{
			using (var cmd = Command(sql, args))
			using (var reader = cmd.ExecuteReader())
				while (reader.Read()) onRow(reader);
			if (_transaction == null) _connection.Close();
		}

		private object Scalar(string sql, List<object> args)
		{
			using (var cmd = Command(sql, args)) return cmd.ExecuteScalar();
		}

		private void Execute(string sql, List<object> args)
		{
			using (var cmd = Command(sql, args)) cmd.ExecuteNonQuery();
		}
	}

	/// <summary>Collects saves and deletes and runs them in one transaction.</summary>
	[Serializable]
	public class UnitOfWork2
	{
		private readonly List<KeyValuePair<EntityBase2, bool>> _saves = new List<KeyValuePair<EntityBase2, bool>>();
		private readonly List<EntityBase2> _deletes = new List<EntityBase2>();

		public bool AddForSave(IEntity2 entityToSave) { return AddForSave(entityToSave, false, true); }
		public bool AddForSave(IEntity2 entityToSave, bool refetch) { return AddForSave(entityToSave, refetch, true); }
		public bool AddForSave(IEntity2 entityToSave, bool refetch, bool recurse) { _saves.Add(new KeyValuePair<EntityBase2, bool>((EntityBase2)entityToSave, recurse)); return true; }
		public bool AddForDelete(IEntity2 entityToDelete)
		{
			if (_deletes.Contains((EntityBase2)entityToDelete)) return false;
			_deletes.Add((EntityBase2)entityToDelete);
			return true;
		}

		/// <summary>Saves first (graph order), then deletes; a delete that a not yet deleted row still references is retried after the others.</summary>
		public int Commit(IDataAccessAdapter adapterToUse, bool autoCommit)
		{
			var adapter = (DataAccessAdapterBase)adapterToUse;
			bool own = !adapter.IsTransactionInProgress;
			if (own) adapter.StartTransaction();
			try
			{
				int saved = adapter.SaveGraph(_saves, new HashSet<EntityBase2>(_deletes));
				var pending = _deletes.ToList();
				while (pending.Count > 0)
				{
					var failed = new List<EntityBase2>();
					FbException last = null;
					foreach (var e in pending)
					{
						try { adapter.Delete(e); }
						catch (FbException ex) { failed.Add(e); last = ex; }
					}
					if (failed.Count == pending.Count) throw last;
					pending = failed;
				}
				if (own && autoCommit) adapter.Commit();
				return saved + _deletes.Count;
			}
			catch
			{
				if (own) adapter.Rollback();
				throw;
			}
		}
	}
}
