/*
 * Adds event lookups to an entity provider: all events, events of one source, or one event by
 * source id and qualified name.
 */
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    public interface IEventEntityProvider : IEntityProvider
    {
        EntityCollection<SyncEvent> GetEvents();

        EntityCollection<SyncEvent> GetEvents(string sourceId);

        SyncEvent TryGetEvent(string sourceId, string qualifiedName);
    }
}
