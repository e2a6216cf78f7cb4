/*
 * Extends the data point bit field entity with synchronization state: a status and a link to the
 * matching entity on the other side. Setters raise property-changed notifications for the
 * properties derived from them. A status change is also reported on the owning SyncDataPoint, if
 * there is one, so views bound to either refresh.
 */
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.Core.DataAccess.Util;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Entities
{
    public class SyncDpBitField : DpBitFieldEntity, ISynchronizable<SyncDpBitField>, ISynchronizableEntity
    {
        #region Class Member Declarations
        private SyncStatus _syncStatus;
        private SyncDpBitField _syncItem;
        #endregion

        /// <summary>
        /// CTor
        /// </summary>
        public SyncDpBitField(IEntityFields2 fields) : base(fields) {}

        /// <summary>
        /// CTor
        /// </summary>
        public SyncDpBitField() {}

        /// <summary>
        /// Syncronization status
        /// </summary>
        public SyncStatus SyncStatus
        {
            get { return _syncStatus; }
            set
            {
                _syncStatus = value;
                // SyncStatusResolved reads the same field, so it must be announced together with
                // SyncStatus.
                PropagateStatusChange("SyncStatus");
                PropagateStatusChange("SyncStatusResolved");
                var dp = DataPoint as SyncDataPoint;
                if (dp != null)
                    dp.PropagateStatusChange("SyncStatusResolved");
            }
        }

        public SyncStatus SyncStatusResolved { get { return _syncStatus; } }
        public ISynchronizableEntity SyncedEntity { get { return _syncItem; } }
        public bool IsDeletedResolved { get { return IsDeleted; } }

        public SyncDpBitField SyncItem
        {
            get { return _syncItem; }
            set
            {
                _syncItem = value;
                PropagateStatusChange("SyncItem");
                PropagateStatusChange("SyncStatus");
                PropagateStatusChange("SyncStatusResolved");
            }
        }

        public EntityEditStatus EditStatus
        {
            get
            {
                if (IsDeleted)
                    return EntityEditStatus.Deleted;
                if (IsNew)
                    return EntityEditStatus.New;
                // Checks run in priority order: a deleted entity reports Deleted even if it is
                // also new, and a new one reports New even when dirty. An otherwise unchanged
                // entity still counts as Changed when its localized rows or roles are dirty.
                if (IsDirty || EntityUtil.CheckIfDirty(DpBitFieldsLocalized) || EntityUtil.CheckIfDirty(Roles))
                    return EntityEditStatus.Changed;
                return EntityEditStatus.Unchanged;
            }
        }

        public EntityEditStatus EditStatusResolved
        {
            get
            {
                var dp = DataPoint as SyncDataPoint;
                // A bit field whose owning data point is resolved as deleted reports
                // DeletedAncestor regardless of its own state.
                return dp == null ? EditStatus : (dp.IsDeletedResolved ? EntityEditStatus.DeletedAncestor : EditStatus);
            }
        }

        public void PropagateStatusChange(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        public override bool IsDeleted
        {
            get { return base.IsDeleted; }
            set
            {
                base.IsDeleted = value;
                PropagateStatusChange("IsDeletedResolved");
            }
        }

        public void ResetSynchronizationLinks(SyncStatus defaultStatus)
        {
            // The partner's back-link is cleared first, while SyncItem still points at it; the
            // partner's own status is left as it is.
            if (SyncItem != null)
            {
                SyncItem.SyncItem = null;
            }
            SyncItem = null;
            SyncStatus = defaultStatus;
        }
    }
}
