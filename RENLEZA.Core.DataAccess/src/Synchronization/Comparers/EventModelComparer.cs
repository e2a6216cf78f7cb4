/*
 * Walks every source event, finds its counterpart in the target by SourceId and QualifiedName, and
 * gives the pair to one shared EventComparer with the comparer context. A second pass over the
 * target then gives each event whose SyncItem is null to the same comparer, with no source side.
 */
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Comparers
{
    public class EventModelComparer : IDiffer<IWriteableEventEntityProvider, IEventEntityProvider>
    {
        private readonly IComparerContext _context;

        public EventModelComparer(IComparerContext context)
        {
            _context = context;
        }

        public void RunDiffer(IWriteableEventEntityProvider target, IEventEntityProvider source)
        {
            var comparer = new EventComparer();
            EntityCollection<SyncEvent> events = source.GetEvents();
            foreach (var eventEntity in events)
            {
                var targetEvent = target.TryGetEvent(eventEntity.SourceId, eventEntity.QualifiedName);
                comparer.RunDiffer(eventEntity, targetEvent, _context);
            }

            var targetEvents = target.GetEvents();
            foreach (var eventEntity in targetEvents)
            {
                if (eventEntity.SyncItem == null)
                {
                    // Null fills the source slot, so the comparer gets a target event that has no
                    // source match.
                    comparer.RunDiffer(null, eventEntity, _context);
                }
            }
        }
    }
}
