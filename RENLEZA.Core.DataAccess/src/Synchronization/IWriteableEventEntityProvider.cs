/*
 * Combines the event, data and writeable provider interfaces and adds registering and
 * unregistering single events.
 */
using RENLEZA.Core.DataAccess.Synchronization;
using RENLEZA.Core.DataAccess.Synchronization.Entities;


namespace RENLEZA.Core.DataAccess.Synchronization
{
    public interface IWriteableEventEntityProvider : IEventEntityProvider, IDataEntityProvider, IWriteableEntityProvider
    {
        void RegisterEvent(SyncEvent eventEntity);

        bool UnregisterEvent(SyncEvent eventEntity);
    }
}
