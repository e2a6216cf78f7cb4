using System.Collections.Generic;
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Configuration;
using RENLEZA.Devices.AC800Pec.Net;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    /// <summary>
    /// Event service settings for soap communication.
    /// </summary>
    public class EventServiceSoapSettings
    {
        public EventServiceSoapSettings()
        {
            EventFilters = new List<DeviceEventType>();
            EventMappings = new EventMappingCollection();
            EventOverrides = new QualifiedItemCollection<IDeviceEventDescriptorEx>();
        }

        /// <summary>
        /// Custom event properties on a per event basis.
        /// </summary>
        public QualifiedItemCollection<IDeviceEventDescriptorEx> EventOverrides { get; set; }

        /// <summary>
        /// Mappings between AC800 Pec Events and CT Device Core Events
        /// </summary>
        public EventMappingCollection EventMappings { get; set; }

        /// <summary>
        /// Gets or sets the event types used as filters.
        /// </summary>
        public List<DeviceEventType> EventFilters { get; set; }
    }
}
