/*
 * Applies source events to a writable target. Each source event is matched to a target event by
 * SourceId and QualifiedName, and one EventSynchronizer handles the pair, also receiving the
 * writable target and the context. After that, every target event with a null SyncItem goes to the
 * same synchronizer with a null source, in the same two-pass order that EventModelComparer uses.
 */
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    public class EventModelSynchronizer: ISynchronizer<IEventEntityProvider, IWriteableEventEntityProvider>
    {
        private readonly ISynchronizerContext _context;

        public EventModelSynchronizer(ISynchronizerContext context)
        {
            _context = context;
        }

        public void SynchronizeProviders(IEventEntityProvider source, IWriteableEventEntityProvider target)
        {
            var synchronizer = new EventSynchronizer();
            EntityCollection<SyncEvent> events = source.GetEvents();
            foreach (var eventEntity in events)
            {
                var targetEvent = target.TryGetEvent(eventEntity.SourceId, eventEntity.QualifiedName);
                synchronizer.RunSynchronization(eventEntity, targetEvent, target, _context);
            }
            
            // The target's events are read only after every source event has been handled.
            var targetEvents = target.GetEvents();
            foreach (var eventEntity in targetEvents)
            {
                if (eventEntity.SyncItem == null)
                {
                    // Null in the source slot marks an event that exists only on the target side.
                    synchronizer.RunSynchronization(null, eventEntity, target, _context);
                }
            }
        }
    }
}
