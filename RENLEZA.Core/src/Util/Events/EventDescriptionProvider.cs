using System;
using RENLEZA.Core.Platform.DeviceEvents;

namespace RENLEZA.Core.Util.Events
{
    /// <summary>
    /// Implentation of <see cref="IEventDescriptionProvider"/> which wraps 
    /// a event meta data provider, and is registered in the RENLEZA plugin service.
    /// </summary>
    public class EventDescriptionProvider : IEventDescriptionProvider
    {
        private readonly IEventMetaDataProvider _eventMetaDataProvider;

        /// <summary>
        /// Constructs the wrapper around an underlying meta data provider.
        /// </summary>
        /// <param name="eventMetaDataProvider"></param>
        public EventDescriptionProvider(IEventMetaDataProvider eventMetaDataProvider)
        {
            if (eventMetaDataProvider == null)
                throw new ArgumentNullException("eventMetaDataProvider");

            _eventMetaDataProvider = eventMetaDataProvider;
        }

        /// <summary>
        /// Gets the associated event description
        /// </summary>
        /// <param name="descriptor">Descriptor of event for which description is to be returned.</param>
        /// <returns>Associated event description (if any)</returns>
        public string GetEventDescription(IDeviceEventDescriptor descriptor)
        {
            return _eventMetaDataProvider.GetEventDescription(descriptor.SourceId, descriptor.QualifiedName);
        }

        /// <summary>
        /// Empty event description provider
        /// </summary>
        public static IEventDescriptionProvider Empty = new EmptyEventDescriptionProvider();

        private class EmptyEventDescriptionProvider : IEventDescriptionProvider
        {
            public string GetEventDescription(IDeviceEventDescriptor descriptor)
            {
                return string.Empty;
            }
        }
    }
}
