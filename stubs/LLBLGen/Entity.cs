// Stand-in for the LLBLGen Pro runtime: in-memory entity state (field values and change tracking, validator/auditor hooks, navigator sync) and entity collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public interface IEntityCore : INotifyPropertyChanged
	{
		IEntityFields2 Fields { get; set; }
		bool IsNew { get; set; }
		bool IsDirty { get; set; }
		string LLBLGenProEntityName { get; }
		bool MarkedForDeletion { get; set; }
		bool SetNewFieldValue(string fieldName, object value);
		void SetEntityFieldError(string fieldName, string errorMessage, bool append);
	}
	public interface IEntity2 : IEntityCore { IValidator Validator { get; set; } IAuditor AuditorToUse { get; set; } IEntityFactory2 GetEntityFactory(); List<IEntityCollection2> GetMemberEntityCollections(); }
	public interface IActiveContextParticipant { }
	public interface ITransactionalElement { }
	public interface IOwnedDataSerializable { }

	public interface IValidator { bool ValidateFieldValue(IEntityCore involvedEntity, int fieldIndex, object value); }
	[Serializable]
	public abstract class ValidatorBase : IValidator
	{
		public virtual bool ValidateFieldValue(IEntityCore involvedEntity, int fieldIndex, object value) { return true; }
	}

	public interface IAuditor
	{
		void AuditEntityFieldSet(IEntityCore entity, int fieldIndex, object originalValue);
		void AuditReferenceOfRelatedEntity(IEntityCore entity, IEntityCore relatedEntity, string mappedFieldName);
		void AuditDereferenceOfRelatedEntity(IEntityCore entity, IEntityCore relatedEntity, string mappedFieldName);
	}
	[Serializable]
	public abstract class AuditorBase : IAuditor
	{
		public virtual void AuditEntityFieldSet(IEntityCore entity, int fieldIndex, object originalValue) { }
		public virtual void AuditReferenceOfRelatedEntity(IEntityCore entity, IEntityCore relatedEntity, string mappedFieldName) { }
		public virtual void AuditDereferenceOfRelatedEntity(IEntityCore entity, IEntityCore relatedEntity, string mappedFieldName) { }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class TypeContainedAttribute : Attribute { public TypeContainedAttribute(Type typeContained) { } }

	public interface IEntityFactoryCore { string ForEntityName { get; } }
	public interface IEntityFactory2 : IEntityFactoryCore
	{
		IEntity2 Create();
		IEntity2 Create(IEntityFields2 fields);
		IEntityFields2 CreateFields();
		IEntityCollection2 CreateEntityCollection();
	}

	[Serializable]
	public abstract class EntityFactoryCore2 : IEntityFactory2
	{
		protected EntityFactoryCore2(string entityName) { ForEntityName = entityName; }
		public string ForEntityName { get; }
		public virtual IEntity2 Create() { return Create(CreateFields()); }
		public virtual IEntity2 Create(IEntityFields2 fields) { throw new NotSupportedException(ForEntityName); }
		public abstract IEntityFields2 CreateFields();
		public abstract IEntityCollection2 CreateEntityCollection();
		public virtual IEntity2 CreateEntityFromEntityTypeValue(int entityTypeValue) { return Create(); }
		public virtual IRelationCollection CreateHierarchyRelations(string objectAlias) { return new RelationCollection(); }
		public virtual IEntityFactory2 GetEntityFactory(object[] fieldValues, Dictionary<string, int> entityFieldStartIndexesPerEntity) { return this; }
		public virtual IPredicateExpression GetEntityTypeFilter(bool negate, string objectAlias) { return null; }
		public virtual IEntityFields2 CreateHierarchyFields() { return CreateFields(); }
	}

	public static class EntityFactoryCache2
	{
		private static readonly Dictionary<Type, IEntityFactory2> _cache = new Dictionary<Type, IEntityFactory2>();
		public static IEntityFactory2 GetEntityFactory(Type factoryType)
		{
			lock (_cache)
			{
				if (!_cache.TryGetValue(factoryType, out var f)) _cache[factoryType] = f = (IEntityFactory2)Activator.CreateInstance(factoryType);
				return f;
			}
		}
	}

	/// <summary>Base of every entity: field values with change tracking, related-entity bookkeeping for save and prefetch.</summary>
	[Serializable]
	public abstract class EntityBase2 : IEntity2, ISerializable, IDataErrorInfo, IEditableObject
	{
		private object[] _editBackup;
		private IEntityFields2 _fields;
		private readonly Dictionary<string, string> _fieldErrors = new Dictionary<string, string>();
		// navigator name -> (related entity, relation), kept for FK sync at save time
		[NonSerialized] internal Dictionary<string, KeyValuePair<EntityBase2, IEntityRelation>> SyncedRelated = new Dictionary<string, KeyValuePair<EntityBase2, IEntityRelation>>();

		protected EntityBase2(string entityName) { LLBLGenProEntityName = entityName; }
		protected EntityBase2(SerializationInfo info, StreamingContext context) { }

		public string LLBLGenProEntityName { get; private set; }
		public event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler AfterSave;
		public IValidator Validator { get; set; }
		public IAuditor AuditorToUse { get; set; }
		public bool MarkedForDeletion { get; set; }
		public bool IsDeserializing { get; set; }
		public IEntityFields2 Fields { get { return _fields; } set { _fields = value; } }
		public virtual bool IsNew { get { return _fields.State == EntityState.New; } set { _fields.State = value ? EntityState.New : EntityState.Fetched; } }
		public virtual bool IsDirty { get { return _fields.IsDirty; } set { _fields.IsDirty = value; } }

		protected virtual IEntityFields2 CreateFields() { return CreateEntityFactory().CreateFields(); }
		protected virtual void OnInitializing() { }
		protected virtual void OnInitialized() { }
		protected virtual void OnInitClassMembersComplete() { }
		protected virtual void PerformDependencyInjection() { }
		protected virtual void OnPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }
		protected virtual void OnEntityAfterSave(object sender, EventArgs e) { }
		internal void RaiseAfterSave() { AfterSave?.Invoke(this, EventArgs.Empty); }

		public virtual object GetValue(int fieldIndex, bool returnDefaultIfNull)
		{
			var f = _fields[fieldIndex];
			if (f.CurrentValue != null || !returnDefaultIfNull) return f.CurrentValue;
			return f.DataType == typeof(string) ? "" : f.DataType.IsValueType ? Activator.CreateInstance(f.DataType) : null;
		}

		public virtual bool SetValue(int fieldIndex, object value) { return SetValue(fieldIndex, value, true); }

		protected bool SetValue(int fieldIndex, object value, bool desyncFk)
		{
			var f = _fields[fieldIndex];
			if (!IsNew && Equals(f.CurrentValue, value)) return true;
			if (Validator != null && !Validator.ValidateFieldValue(this, fieldIndex, value)) return false;
			var original = f.CurrentValue;
			f.CurrentValue = value;
			f.IsChanged = true;
			_fields.IsDirty = true;
			if (desyncFk && f.IsForeignKey && !Equals(original, value)) PerformDesyncSetupFKFieldChange(fieldIndex);
			AuditorToUse?.AuditEntityFieldSet(this, fieldIndex, original);
			OnPropertyChanged(f.Name);
			return true;
		}

		public bool SetNewFieldValue(string fieldName, object value) { return SetValue(_fields[fieldName].FieldIndex, value); }

		public void SetEntityFieldError(string fieldName, string errorMessage, bool append)
		{
			_fieldErrors.TryGetValue(fieldName, out var existing);
			_fieldErrors[fieldName] = append && !string.IsNullOrEmpty(existing) ? existing + Environment.NewLine + errorMessage : errorMessage;
		}
		string IDataErrorInfo.this[string columnName] { get { _fieldErrors.TryGetValue(columnName, out var e); return e ?? ""; } }
		string IDataErrorInfo.Error => string.Join(Environment.NewLine, _fieldErrors.Values.Where(v => !string.IsNullOrEmpty(v)));

		public void BeginEdit() { if (_editBackup == null) _editBackup = _fields.Cast<IEntityField2>().Select(f => f.CurrentValue).ToArray(); }
		public void EndEdit() { _editBackup = null; }
		public void CancelEdit()
		{
			if (_editBackup == null) return;
			for (int i = 0; i < _editBackup.Length; i++) _fields[i].CurrentValue = _editBackup[i];
			_editBackup = null;
		}

		// ---- related entities
		protected virtual void SetRelatedEntity(IEntityCore relatedEntity, string fieldName) { }
		protected virtual void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne) { }
		protected virtual void SetRelatedEntityProperty(string propertyName, IEntityCore entity) { }
		protected virtual void OnSetRelatedEntityProperty(string propertyName, IEntityCore entity) { }
		protected virtual void PerformDesyncSetupFKFieldChange(int fieldIndex) { }
		internal void SetRelatedInternal(IEntityCore related, string fieldName) { SetRelatedEntity(related, fieldName); }
		internal void UnsetRelatedInternal(IEntityCore related, string fieldName, bool signal) { UnsetRelatedEntity(related, fieldName, signal); }
		internal void SetRelatedPropertyInternal(string propertyName, IEntityCore entity) { SetRelatedEntityProperty(propertyName, entity); }
		internal List<IEntityCollection2> MemberCollections() { return GetMemberEntityCollections().Where(c => c != null).ToList(); }
		List<IEntityCollection2> IEntity2.GetMemberEntityCollections() { return GetMemberEntityCollections(); }

		/// <summary>Sets a m:1 navigator: this side first, then the related side adds this to its collection. Null takes this out of the old related's collection.</summary>
		protected void SetSingleRelatedEntityNavigator(IEntityCore value, string reverseMemberName, string memberName, IEntityCore current, bool isOneToOne)
		{
			if (ReferenceEquals(value, current)) return;
			if (value == null)
			{
				((EntityBase2)current).UnsetRelatedEntity(this, reverseMemberName, false);
				if (SyncedRelated.TryGetValue(memberName, out var link) && link.Key == current) UnsetRelatedEntity(current, memberName, true);
				return;
			}
			SetRelatedEntity(value, memberName);
			((EntityBase2)value).SetRelatedEntity(this, reverseMemberName);
		}

		protected void PerformSetupSyncRelatedEntity(IEntityCore relatedEntity, PropertyChangedEventHandler handler, string memberName, IEntityRelation relation, bool forceSave, string[] forwardedProperties)
		{
			if (relatedEntity == null) return;
			var related = (EntityBase2)relatedEntity;
			related.PropertyChanged += handler;
			SyncedRelated[memberName] = new KeyValuePair<EntityBase2, IEntityRelation>(related, relation);
			SyncFkFromRelated(related, relation);
			AuditorToUse?.AuditReferenceOfRelatedEntity(this, relatedEntity, memberName);
		}

		protected void PerformDesetupSyncRelatedEntity(IEntityCore relatedEntity, PropertyChangedEventHandler handler, string memberName, IEntityRelation relation, bool forceSave, bool signalRelatedEntity, string reverseMemberName, bool resetFKFields, int[] fkFieldIndexes)
		{
			if (relatedEntity == null) return;
			var related = (EntityBase2)relatedEntity;
			related.PropertyChanged -= handler;
			SyncedRelated.Remove(memberName);
			if (signalRelatedEntity) related.UnsetRelatedEntity(this, reverseMemberName, false);
			if (resetFKFields)
				foreach (var i in fkFieldIndexes)
					if (_fields[i].IsNullable) SetValue(i, null, false);
			AuditorToUse?.AuditDereferenceOfRelatedEntity(this, relatedEntity, memberName);
		}

		protected void PerformRelatedEntityRemoval(IEntityCollection2 collection, IEntityCore entity, bool signalRelatedEntityManyToOne)
		{
			if (collection != null && collection.Contains((IEntity2)entity)) collection.Remove((IEntity2)entity);
		}

		/// <summary>Copies the PK values of the related (PK side) entity into this entity's FK fields.</summary>
		internal void SyncFkFromRelated(EntityBase2 related, IEntityRelation relation)
		{
			bool thisIsFk = relation.TypeOfRelation == RelationType.ManyToOne || (relation.TypeOfRelation == RelationType.OneToOne && !relation.StartEntityIsPkSide);
			if (!thisIsFk) return;
			for (int i = 0; i < relation.PkFields.Count; i++)
			{
				var value = related.Fields[relation.PkFields[i].Name].CurrentValue;
				var fk = _fields[relation.FkFields[i].Name];
				if (value != null && !Equals(fk.CurrentValue, value)) SetValue(fk.FieldIndex, value, false);
			}
		}

		protected virtual RelationCollection GetRelationsForFieldOfType(string fieldName) { return new RelationCollection(); }
		protected virtual bool CheckOneWayRelations(string propertyName) { return false; }
		protected virtual List<IEntity2> GetDependingRelatedEntities() { return new List<IEntity2>(); }
		protected virtual List<IEntity2> GetDependentRelatedEntities() { return new List<IEntity2>(); }
		protected virtual List<IEntityCollection2> GetMemberEntityCollections() { return new List<IEntityCollection2>(); }
		protected virtual List<IEntityRelation> GetAllRelations() { return new List<IEntityRelation>(); }
		protected virtual Dictionary<string, object> GetRelatedData() { return new Dictionary<string, object>(); }
		protected virtual void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue) { }
		protected virtual void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue) { }
		protected virtual bool HasPopulatedMemberEntityCollections() { return false; }
		protected virtual void CreateMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue, Queue<bool> requiredQueue) { }
		protected abstract IEntityFactory2 CreateEntityFactory();
		public IEntityFactory2 GetEntityFactory() { return CreateEntityFactory(); }
		protected virtual bool LLBLGenProIsSubType => false;
		protected virtual InheritanceHierarchyType LLBLGenProIsInHierarchyOfType => InheritanceHierarchyType.None;
		protected virtual int LLBLGenProEntityTypeValue => 0;
		protected virtual Dictionary<string, string> CustomPropertiesOfType => null;
		protected virtual Dictionary<string, Dictionary<string, string>> FieldsCustomPropertiesOfType => null;
		protected void FixupDeserialization(IFieldInfoProvider provider) { }
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) { }
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) { GetObjectData(info, context); }

		/// <summary>After a save: stored values are the current ones.</summary>
		internal void AcceptChanges()
		{
			foreach (IEntityField2 f in _fields) { f.DbValue = f.CurrentValue; f.IsChanged = false; }
			_fields.IsDirty = false;
			_fields.State = EntityState.Fetched;
		}
	}

	public interface IEntityCollection2 : IList
	{
		IEntityFactory2 EntityFactoryToUse { get; set; }
		bool ContainsDirtyContents { get; }
		Context ActiveContext { get; set; }
		bool Contains(IEntity2 entity);
		void Remove(IEntity2 entity);
		int Add(IEntity2 entity);
		void SetContainingEntityInfo(IEntity2 containingEntity, string containingEntityMemberName);
		event ListChangedEventHandler ListChanged;
	}

	/// <summary>List of entities; an owned collection (1:m navigator) keeps the child's m:1 navigator in step.</summary>
	[Serializable]
	public class EntityCollectionBase2<TEntity> : Collection<TEntity>, IEntityCollection2, IBindingList, IDisposable where TEntity : EntityBase2, IEntity2
	{
		public void Dispose() { }
		[NonSerialized] private EntityBase2 _containingEntity;
		private string _containingMemberName;
		private bool _isReadOnly;

		public EntityCollectionBase2() { }
		public EntityCollectionBase2(IEntityFactory2 entityFactoryToUse) { EntityFactoryToUse = entityFactoryToUse; }
		public EntityCollectionBase2(IEnumerable<TEntity> initialContents) { foreach (var e in initialContents) Add(e); }
		protected EntityCollectionBase2(SerializationInfo info, StreamingContext context) { }

		// without a factory given, the entity type's own factory
		public IEntityFactory2 EntityFactoryToUse { get { return _factory ?? (_factory = ((IEntity2)Activator.CreateInstance(typeof(TEntity))).GetEntityFactory()); } set { _factory = value; } }
		private IEntityFactory2 _factory;
		public Context ActiveContext { get; set; }
		public new bool IsReadOnly { get { return _isReadOnly; } set { _isReadOnly = value; } }
		public event ListChangedEventHandler ListChanged;
		public bool ContainsDirtyContents => this.Any(e => e.IsDirty || e.IsNew);

		public void SetContainingEntityInfo(IEntity2 containingEntity, string containingEntityMemberName)
		{
			_containingEntity = (EntityBase2)containingEntity; _containingMemberName = containingEntityMemberName;
		}

		public TEntity AddNew() { var e = (TEntity)EntityFactoryToUse.Create(); Add(e); return e; }
		public void AddRange(IEnumerable<TEntity> entities) { foreach (var e in entities) Add(e); }

		protected override void InsertItem(int index, TEntity item)
		{
			if (Contains(item)) return;
			base.InsertItem(index, item);
			if (_containingEntity != null && _containingMemberName != null) item.SetRelatedInternal(_containingEntity, _containingMemberName);
			ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index));
		}

		protected override void RemoveItem(int index)
		{
			var item = this[index];
			base.RemoveItem(index);
			// dereference the child unless it is already being dereferenced (its navigator no longer points here)
			if (_containingEntity != null && _containingMemberName != null && item.SyncedRelated.TryGetValue(_containingMemberName, out var link) && link.Key == _containingEntity)
				item.UnsetRelatedInternal(_containingEntity, _containingMemberName, false);
			ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}

		protected override void ClearItems()
		{
			while (Count > 0) RemoveItem(Count - 1);
			ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		bool IEntityCollection2.Contains(IEntity2 entity) { return entity is TEntity t && Contains(t); }
		void IEntityCollection2.Remove(IEntity2 entity) { if (entity is TEntity t) Remove(t); }
		int IEntityCollection2.Add(IEntity2 entity) { Add((TEntity)entity); return IndexOf((TEntity)entity); }

		// IBindingList: only the change notification is used
		bool IBindingList.AllowNew => true;
		bool IBindingList.AllowEdit => true;
		bool IBindingList.AllowRemove => true;
		bool IBindingList.SupportsChangeNotification => true;
		bool IBindingList.SupportsSearching => false;
		bool IBindingList.SupportsSorting => false;
		bool IBindingList.IsSorted => false;
		PropertyDescriptor IBindingList.SortProperty => null;
		ListSortDirection IBindingList.SortDirection => ListSortDirection.Ascending;
		object IBindingList.AddNew() { return AddNew(); }
		void IBindingList.AddIndex(PropertyDescriptor property) { }
		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
		int IBindingList.Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
		void IBindingList.RemoveIndex(PropertyDescriptor property) { }
		void IBindingList.RemoveSort() { }
	}

	[Serializable]
	public class EntityCollectionNonGeneric : EntityCollectionBase2<EntityBase2>
	{
		public EntityCollectionNonGeneric() { }
		public EntityCollectionNonGeneric(IEntityFactory2 entityFactoryToUse) : base(entityFactoryToUse) { }
		protected EntityCollectionNonGeneric(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>Identity map: one object per entity row among the collections added.</summary>
	public class Context
	{
		private readonly Dictionary<string, EntityBase2> _entities = new Dictionary<string, EntityBase2>();
		public void Add(IEntityCollection2 collection) { collection.ActiveContext = this; foreach (EntityBase2 e in collection) Add(e); }
		public void Add(IEntity2 entity) { _entities[Key((EntityBase2)entity)] = (EntityBase2)entity; }
		internal EntityBase2 Get(EntityBase2 fetched) { return _entities.TryGetValue(Key(fetched), out var e) ? e : null; }
		private static string Key(EntityBase2 e)
		{
			return e.LLBLGenProEntityName + "|" + string.Join("|", e.Fields.PrimaryKeyFields.Select(f => Convert.ToString(f.CurrentValue, System.Globalization.CultureInfo.InvariantCulture)));
		}
	}
}
