/*
 * Pairs target and source events that share a source id and qualified name. The first parallel
 * pass links each target event to its source match, passing null when there is none. The second
 * pass starts only after the first finishes and clears the link of each source event the target
 * lacks.
 */
using System.Threading.Tasks;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    public class EventModelMatcher : Matcher<IWriteableEventEntityProvider, IEventEntityProvider>
    {
        public override void RunDiffer(IWriteableEventEntityProvider targetProvider, IEventEntityProvider sourceProvider)
        {
            Parallel.ForEach(targetProvider.GetEvents(), targetEvent =>
            {
                var sourceEvent = sourceProvider.TryGetEvent(targetEvent.SourceId, targetEvent.QualifiedName);
            
                LinkEntities(sourceEvent, targetEvent);
            });

            Parallel.ForEach(sourceProvider.GetEvents(), sourceEvent =>
            {
                var targetEvent = targetProvider.TryGetEvent(sourceEvent.SourceId, sourceEvent.QualifiedName);
                if (targetEvent == null)
                    sourceEvent.SyncItem = null;
            });
        }
    }
}
