/*
 * Refuses a new qualified name or source id on an event when the resulting pair of source id and
 * qualified name already belongs to another cached event. In that case it records a field error on
 * the event and returns false. Other fields, and values that pass, go on to the base validation.
 */
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Entities
{
    public class EventValidator : ValidatorBase
    {
        readonly CachedEntityProviderBase provider;

        public EventValidator(CachedEntityProviderBase provider)
        {
            this.provider = provider;
        }
        
        public override bool ValidateFieldValue(IEntityCore involvedEntity, int fieldIndex, object value)
        {
            var evt = (SyncEvent)involvedEntity;
            switch ((EventFieldIndex)fieldIndex)
            {
                case EventFieldIndex.QualifiedName:
                    var evtQualifedSource = provider.TryGetEvent(evt.SourceId, (string)value);
                    // The reference check lets an event keep or re-set its own key. For example,
                    // with source id A, setting the name to x while a different cached event holds
                    // A:x produces "Duplicate qualified name 'A:x'" naming that event's id.
                    if (evtQualifedSource != null && 
                        !ReferenceEquals(evtQualifedSource, evt))
                    {
                        var msg = "Duplicate qualified name '{0}:{1}'. " +
                                  "Event '{2}' already has the same name.";
                        msg = string.Format(msg, evt.SourceId, value, evtQualifedSource.Id);
                        evt.SetEntityFieldError(EventFields.QualifiedName.Name, msg, false);
                        return false;
                    }
                    break;
                case EventFieldIndex.SourceId:
                    var qualifiedSourceIdName = (string)value;
                    // Here the proposed source id is paired with the event's current qualified
                    // name.
                    var eventS = provider.TryGetEvent(qualifiedSourceIdName, evt.QualifiedName);
                    if (eventS != null &&
                        !ReferenceEquals(eventS, evt))
                    {
                        var msg = "Duplicate qualified name '{0}:{1}'. " +
                                  "Event '{2}' already has the same name.";
                        msg = string.Format(msg, value, evt.QualifiedName, eventS.Id);
                        evt.SetEntityFieldError(GroupFields.SourceId.Name, msg, false);
                        return false;
                    }
                    break;
            }
            return base.ValidateFieldValue(involvedEntity, fieldIndex, value);
        }
    }
}
