/*
 * Static helpers for the events UI. One fetches a device's event service and returns null when the
 * device cannot supply it. The other maps an event type to its configured colour scheme.
 */
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Plugins;
using RENLEZA.Core.Plugins.ColorSchemes;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Devices.Services.DeviceEvents.Logging.Csv;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Services
{
    public class EventsService
    {
        public static IDeviceEventService GetEventService(IDeviceManager manager)
        {
            try
            {
                return manager.ServiceProvider.GetDeviceService<IDeviceEventService>();
            }
            catch (DeviceServiceException)
            {
                return null;
            }
        }

        public static ColorSchemeConfiguration GetColors(ICTEnvironment environment, DeviceEventType eventType)
        {
            // Any event type not listed below keeps the EventInit scheme.
            ColorScheme key = ColorScheme.EventInit;
            switch (eventType)
            {
                case DeviceEventType.Error:
                case DeviceEventType.Critical:
                    // Error and Critical share the trip colours, and Alarm and InService share the
                    // alarm colours.
                    key = ColorScheme.EventTrip;
                    break;
                case DeviceEventType.Alarm:
                case DeviceEventType.InService:
                    key = ColorScheme.EventAlarm;
                    break;
            }
            // The chosen key must exist in the environment's colour schemes.
            return environment.ColorSchemes[key];
        }
    }
}
