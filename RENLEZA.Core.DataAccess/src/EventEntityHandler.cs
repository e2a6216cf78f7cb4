/*
 * Looks up device events by qualified name and an optional source id, loading their localizations
 * for the target locale and, for detailed lookups, their tags as well. A lookup must match exactly
 * one row: no match and several matches both raise InvalidDeviceEventException with a message
 * formatted with the database file. CorePrefetchPath is the base that DetailedPrefetchPath
 * extends, and both are built anew on every get.
 */
namespace RENLEZA.Core.DataAccess
{
    using System.Collections.Generic;
    using System.Linq;
    using RENLEZA.Core.DataAccess.Properties;
    using RENLEZA.Core.Platform;
    using RENLEZA.Core.Platform.DeviceEvents;
    using RENLEZA.DataAccess.Entities;
    using RENLEZA.DataAccess.Entities.EntityClasses;
    using RENLEZA.DataAccess.Entities.HelperClasses;
    using SD.LLBLGen.Pro.ORMSupportClasses;

    public class EventEntityHandler : EntityHandlerBase
    {
        public EventEntityHandler(string databaseFile)
            : base(databaseFile)
        {
        }

        private IPrefetchPath2 DetailedPrefetchPath
        {
            get
            {
                // Starts from a newly built core path, so adding the tag element changes no other
                // path.
                var prefetchPath = this.CorePrefetchPath;
                var tagPrefetch = EventEntity.PrefetchPathTags;
                tagPrefetch.SubPath.Add(EventTagEntity.PrefetchPathAppTag);
                prefetchPath.Add(tagPrefetch);

                return prefetchPath;
            }
        }

        private IPrefetchPath2 CorePrefetchPath
        {
            get
            {
                var prefetchPath = new PrefetchPath2((int)EntityType.EventEntity);
                var locPrefetch = EventEntity.PrefetchPathLocalizations;
                var locFilter = new PredicateExpression(EventLocalizationFields.Locale == TargetLocale.Name);
                prefetchPath.Add(locPrefetch, 0, locFilter);

                return prefetchPath;
            }
        }

        public EventEntity GetEventEntity(string sourceId, string qualifiedName)
        {
            // The private overload takes qualifiedName before sourceId, so the arguments swap
            // order here.
            return GetEventEntity(qualifiedName, sourceId, this.DetailedPrefetchPath);
        }

        public string GetEventDescription(string sourceId, string qualifiedName)
        {
            EventEntity eventEntity = GetEventEntity(qualifiedName, sourceId, this.CorePrefetchPath);
            // A missing localization for the target locale yields an empty string rather than an
            // error; SingleOrDefault still throws if more than one row matches.
            EventLocalizationEntity eventLocalizationEntity = eventEntity.Localizations.SingleOrDefault();
            if (eventLocalizationEntity != null)
            {
                return eventLocalizationEntity.LocalizedDescription;
            }

            return string.Empty;
        }

        private EventEntity GetEventEntity(string qualifiedName, string sourceId, IPrefetchPath2 prefetchPath2)
        {
            if (qualifiedName == null)
            {
                throw new System.ArgumentNullException("qualifiedName");
            }

            EntityCollection<EventEntity> events = new EntityCollection<EventEntity>();
            // A null sourceId drops the source filter, so the name must then be unique across all
            // sources.
            var bucket = new RelationPredicateBucket(EventFields.QualifiedName == qualifiedName);
            if (sourceId != null)
            {
                bucket.PredicateExpression.Add(EventFields.SourceId == sourceId);
            }

            using (var adapter = this.CreateAdapter())
            {
                // 0 sets no row limit and null no sort order.
                adapter.FetchEntityCollection(events, bucket, 0, null, prefetchPath2);

                if (events.Count == 0)
                {
                    // Source id "dev1" and name "Overheat" give "dev1:Overheat"; a null sourceId
                    // formats as empty, giving ":Overheat".
                    var id = string.Format(@"{0}:{1}", sourceId, qualifiedName);
                    var msg = Resources.Error_UnknownEventId;
                    msg = string.Format(msg, DatabaseFile, id);
                    throw new InvalidDeviceEventException(msg);
                }
                else if (events.Count > 1)
                {
                    var msg = Resources.Error_NonUniqueEventName;
                    msg = string.Format(msg, DatabaseFile, sourceId, qualifiedName);
                    throw new InvalidDeviceEventException(msg);
                }

                return events[0];
            }
        }

        public IEnumerable<EventEntity> GetAllEvents()
        {
            EntityCollection<EventEntity> events = new EntityCollection<EventEntity>();
            // An empty bucket applies no filter, so every event is returned with its localizations
            // but without tags.
            var bucket = new RelationPredicateBucket();
            using (var adapter = this.CreateAdapter())
            {
                adapter.FetchEntityCollection(events, bucket, 0, null, this.CorePrefetchPath);
                return events;
            }
        }
    }
}
