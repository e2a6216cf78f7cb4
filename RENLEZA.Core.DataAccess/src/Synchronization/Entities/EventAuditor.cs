/*
 * Keeps the provider's event cache, looked up by source id and qualified name, in step when either
 * of those two fields is set. The old entry is removed using the original value of the changed
 * field together with the current value of the other. The event is then cached again under its new
 * pair; changes to any other field are ignored.
 */
using RENLEZA.DataAccess.Entities;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Entities
{
    public class EventAuditor : AuditorBase
    {
        readonly CachedEntityProviderBase provider;

        public EventAuditor(CachedEntityProviderBase provider)
        {
            this.provider = provider;
        }

        public override void AuditEntityFieldSet(IEntityCore entity, int fieldIndex, object originalValue)
        {
            var eventIndex = (EventFieldIndex)fieldIndex;
            var evt = (SyncEvent)entity;
            switch (eventIndex)
            {
                case EventFieldIndex.QualifiedName:
                    provider.RemoveEventFromCache(evt.SourceId, (string)originalValue);
                    provider.CacheEvent(evt);
                    break;
                case EventFieldIndex.SourceId:
                    var oldSourceId = (string)originalValue;
                    provider.RemoveEventFromCache(oldSourceId, evt.QualifiedName);
                    provider.CacheEvent(evt);
                    break;
            }
        }
    }
}
