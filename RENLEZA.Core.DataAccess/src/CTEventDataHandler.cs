/*
 * Maps device event entities from an EventEntityHandler to event descriptors in the locale set by
 * the base constructor. Unlike CTDataHandler, it keeps no cache, so every call queries the entity
 * handler and maps the result again.
 */
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.DataAccess.Entities.EntityClasses;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RENLEZA.Core.DataAccess
{
    public class CTEventDataHandler : DataHandlerBase<EventEntityHandler>, IEventMetaDataProvider
    {
        public CTEventDataHandler(EventEntityHandler entityHandler, CultureInfo locale) : base(entityHandler, locale)
        {
            
        }
        public IDeviceEventDescriptor GetEvent(string sourceId, string qualifiedName)
        {
            var entity = EntityHandler.GetEventEntity(sourceId, qualifiedName);
            return EventEntityMapper.MapEntityOnDeviceEvent(entity,
                EventEntityMapper.CreateDefaultEventDescriptor);
        }

        public string GetEventDescription(string sourceId, string qualifiedName)
        {
            return EntityHandler.GetEventDescription(sourceId, qualifiedName);
        }

        public IEnumerable<IDeviceEventDescriptor> GetAllEvents()
        {
            // Select is deferred: the entities are mapped only when the result is enumerated, and
            // each new enumeration maps them again into new descriptor objects.
            return EntityHandler.GetAllEvents().Select(entity => EventEntityMapper.MapEntityOnDeviceEvent(
                entity,EventEntityMapper.CreateDefaultEventDescriptor));
        }
    }
}
