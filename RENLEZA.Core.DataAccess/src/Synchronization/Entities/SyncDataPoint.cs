/*
 * SyncDataPoint adds synchronization state to the DataPoint entity: a sync status, a link to a
 * counterpart data point, and user-defined column values kept by a ColumnValueEditor. Property
 * setters and ListChanged events on child collections raise notifications for derived properties
 * such as EditStatus and SyncStatusResolved, and pass them up to a parent SyncGroup. ColumnsList
 * merges local column values with the counterpart's values. That read shares one lock with the
 * SyncItem setter and ResetSynchronizationLinks. The editor is created only in OnInitialized, so
 * the column methods depend on that having run.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.Core.Platform;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

#endregion

namespace RENLEZA.Core.DataAccess.Synchronization.Entities
{
    /// <summary>
    /// Entity class which represents the entity 'DataPoint', using the profile named 'Synchronization'. 
    /// </summary>
    public class SyncDataPoint : DataPointEntity, ISynchronizable<SyncDataPoint>, ISynchronizableEntity, IEditableEntity, IUserColumnsEntity
    {
        SyncStatus _syncStatus;

        /// <summary>
        /// Counterpart data point from the other side of the synchronization.
        /// ResetSynchronizationLinks clears the link in both directions.
        /// </summary>
        SyncDataPoint _syncItem;

        /// <summary>
        /// Guards reads of _syncItem in ColumnsList and writes to it in SyncItem and
        /// ResetSynchronizationLinks.
        /// </summary>
        private readonly object _locker = new object();

        #region Class Member Declarations
        ColumnValueEditor _columnValueEditor;
        
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncDataPoint"/> class.
        /// </summary>
        public SyncDataPoint()
        {
        }

#pragma warning disable 1591 // disables showing warning CS1591, which is "docs missing for this code block"
        public SyncDataPoint(int dataPointId) : base(dataPointId)
        {
        }
#pragma warning restore 1591

#pragma warning disable 1591 // disables showing warning CS1591, which is "docs missing for this code block"
        internal SyncDataPoint(IEntityFields2 fields) : base(fields)
        {
        }
#pragma warning restore 1591

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // A single shared handler, so a change in any of these child collections re-raises the
            // edit status notifications.
            ListChangedEventHandler handler = (a, b) => PropagateEditStatusChange();
            Localizations.ListChanged += handler;
            Tags.ListChanged += handler;
            DpBitFields.ListChanged += handler;
            RelationDpRole.ListChanged += handler;
            Enumerations.ListChanged += handler;
            // Tags changes also raise a "Tags" notification, on top of the edit status ones.
            Tags.ListChanged += (a,b) => PropagateStatusChange("Tags");
            // The getter and setter delegates let the editor read UserDefinedColumns and write its
            // edits back to that property.
            _columnValueEditor = new ColumnValueEditor(newValue => UserDefinedColumns = newValue, () => UserDefinedColumns);

        }

        public void RegisterNewValue(UserDefinedColumnValue createValueInstance)
        {
            _columnValueEditor.AddNewColumn(createValueInstance);
        }

        public override bool IsDeleted
        {
            get
            {
                return base.IsDeleted;
            }
            set
            {
                base.IsDeleted = value;
                PropagateStatusChange("IsDeletedResolved");
            }
        }

        #region Sync Members
        public SyncStatus SyncStatus
        {
            get { return _syncStatus; }
            set
            {
                _syncStatus = value;
                PropagateStatusChange("SyncStatus");
                PropagateStatusChange("SyncStatusResolved");
                // A group's resolved sync status depends on its children, so the change is pushed
                // upward.
                var parent = this.ParentGroup as SyncGroup;
                if (parent != null)
                {
                    parent.PropagateStatusChange(EventPropagationDirection.Up, "SyncStatusResolved");
                }
            }
        }

        public RENLEZA.Core.Platform.CTDataType DataType
        {
            // DataTypeId is stored as Int16. OnPropertyChanged maps a "DataTypeId" change to a
            // "DataType" notification.
            get { return (RENLEZA.Core.Platform.CTDataType)DataTypeId; }
            set { DataTypeId = (Int16)value; }
        }

        public DPAccess AccessRights
        {
            get { return (DPAccess)AccessId; }
            set { AccessId = (Int16)value; }
        }

        public ReadOnlyCollection<UserDefinedColumnValue> ColumnsList
        {
            get
            {
                lock (_locker)
                {
                    // Local values come first, then counterpart values whose Name is not already
                    // present. For example, local {A, B} and counterpart {B, C} give {A, B
                    // (local), C}.
                    if (this._syncItem != null)
                    {
                        var list = new List<UserDefinedColumnValue>(LocalColumnsList);
                        foreach (var syncColumn in _syncItem.LocalColumnsList)
                        {
                            var value = syncColumn;
                            if (list.Any(c => c.Name == value.Name)) continue;
                            list.Add(syncColumn);
                        }
                        return new ReadOnlyCollection<UserDefinedColumnValue>(list);

                    }
                    // With no counterpart, the editor's own collection is returned unchanged.
                    return LocalColumnsList;
                }
            }
        }

        public ReadOnlyCollection<UserDefinedColumnValue> LocalColumnsList
        {
            get { return _columnValueEditor.Columns; }
        }

        [Browsable(false)]
        public SyncDataPoint SyncItem
        {
            get { return _syncItem; }
            set
            {
                // Only the assignment is locked. The notifications are raised after the lock is
                // released.
                lock (_locker)
                {
                    _syncItem = value;
                }
                PropagateStatusChange("SyncItem");
                PropagateStatusChange("SyncStatus");
                PropagateStatusChange("SyncStatusResolved");
            }
        }

        [Browsable(false)]
        public ISynchronizableEntity SyncedEntity
        {
            get { return this._syncItem; }
        }

        #endregion
        /// <summary>
        /// Gets or sets the related Unit of this entity, using a a m:1 relation, via field UnitID
        /// </summary>
        [Browsable(true)]
        public override UnitEntity Unit
        {
            get { return base.Unit; }
            set 
            {
                base.Unit = value;
                this.OnPropertyChanged("Unit");
            }
        }

        /// <summary>
        /// Gets or sets the related Enumeration of this entity, using a a m:1 relation, via field EnumID
        /// </summary>
        public override EnumEntity Enum
        {
            get { return base.Enum; }
            set 
            { 
                base.Enum = value;
                this.OnPropertyChanged("Enum");
            }
        }

        /// <summary>
        /// Holds the same value as SyncStatus. It is raised under its own name whenever the status
        /// or the link changes.
        /// </summary>
        public SyncStatus SyncStatusResolved {get{return _syncStatus;}}

        public string EnumName
        {
            get { return Enum != null ? Enum.Name : string.Empty;}
        }

        public EntityEditStatus EditStatus
        {
            get
            {
                // Order decides precedence: deleted beats new, and new beats changed.
                if (IsDeleted) return EntityEditStatus.Deleted;
                if (IsNew) return EntityEditStatus.New;
                if (IsDataPointDirty()) return EntityEditStatus.Changed;
                return EntityEditStatus.Unchanged;
            }
        }

        private bool IsDataPointDirty()
        {
            // Dirtiness also covers the related Enum entity and the child collections, not just
            // this entity's own fields.
            var hasDirtyEntityParts = Enum != null && Enum.IsDirty;
            return hasDirtyEntityParts
                   || IsDirty
                   || EntityUtil.CheckIfDirty(Localizations)
                   || EntityUtil.CheckIfDirty(Tags)
                   || EntityUtil.CheckIfDirty(DpBitFields)
                   || EntityUtil.CheckIfDirty(RelationDpRole);
        }

        public EntityEditStatus EditStatusResolved
        {
            get
            {
                var parent = this.ParentGroup as SyncGroup;
                if (parent == null) return this.EditStatus;
                // If the parent resolves as deleted, DeletedAncestor is reported even when this
                // data point is itself unchanged.
                var parentSuperseded = parent.IsDeletedResolved;
                return parentSuperseded ? EntityEditStatus.DeletedAncestor : this.EditStatus;
            }
        }

        public bool IsDeletedResolved
        {
            get
            {
                var parent = this.ParentGroup as SyncGroup;
                // Deleted if this data point is marked deleted or its parent group resolves as
                // deleted.
                return IsDeleted || (parent != null && parent.IsDeletedResolved);
            }
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            // Also raises the wrapper property names for the raw Int16 fields, so bindings to
            // DataType and AccessRights refresh.
            base.OnPropertyChanged(propertyName);
            switch (propertyName)
            {
                case "DataTypeId": base.OnPropertyChanged("DataType");
                    break;
                case "AccessId": base.OnPropertyChanged("AccessRights");
                    break;
            }
            // Every property change refreshes the edit status, because any field may make the
            // entity dirty.
            PropagateEditStatusChange();
        }

        public void PropagateEditStatusChange()
        {
            PropagateStatusChange("EditStatus");
            PropagateStatusChange("EditStatusResolved");
            var parent = ParentGroup as SyncGroup;
            if (parent != null)
            {
                parent.PropagateStatusChange(EventPropagationDirection.Up, "EditStatusResolved");
            }
        }

        public void PropagateStatusChange(string propertyName)
        {
            // This calls the base method directly, bypassing the override. Going through
            // OnPropertyChanged would call PropagateEditStatusChange again and recurse without
            // end.
            base.OnPropertyChanged(propertyName);
        }

        public void ResetSynchronizationLinks(SyncStatus defaultStatus)
        {
            lock (_locker)
            {
                // The counterpart's back-link is cleared before this one. The nested SyncItem
                // setter takes the same lock again on this thread, which Monitor allows.
                if (SyncItem != null) SyncItem.SyncItem = null;
                SyncItem = null;
            }
            SyncStatus = defaultStatus;
            // The links are already cleared at this point, so ColumnsList yields only this data
            // point's local values.
            foreach (var syncColumn in ColumnsList)
            {
                syncColumn.SyncStatus = defaultStatus;
            }
        }

        public void DeleteColumnValue(string toDeleteColumnName)
        {
            _columnValueEditor.RemoveColumn(toDeleteColumnName);
        }

        /// <summary>
        /// After a column rename, the editor rebuilds the stored column values.
        /// </summary>
        public void ChangeColumnName()
        {
            _columnValueEditor.UpdateColumnValues();
        }
    }
}
