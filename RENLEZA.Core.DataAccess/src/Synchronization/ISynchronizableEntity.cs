/*
 * Synchronizable entities combine IWriteableEntity with LLBLGen's IEntity2 and add a SyncStatus, a
 * SyncedEntity of the same interface, and IsDeletedResolved. ISynchronizable<T> adds a typed
 * SyncItem and ResetSynchronizationLinks, which takes a default status.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Defines an interface for entities that are synchronizable.
    /// </summary>
    public interface ISynchronizableEntity : IWriteableEntity, IEntity2
    {
        SyncStatus SyncStatus {get;set;}
        ISynchronizableEntity SyncedEntity {get;}
        bool IsDeletedResolved { get; }
    }
    public interface ISynchronizable<T>:ISynchronizableEntity
    {
        T SyncItem { get; set; }
        void ResetSynchronizationLinks(SyncStatus defaultStatus);
    }
}
