/*
 * Builds event descriptors for a device by reading its event list over the SOAP interface. Every
 * event starts as type Other, named by its id, with a fixed source id. Events that are detailed
 * get their name and type from the detailed data. Event classes without a mapping are logged as
 * warnings and stay Other.
 */
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.Util
{
    public static class SimulinkEventScanner
    {
        static SimulinkEventScanner()
        {
            // The static constructor runs once before the class is first used. The setting it
            // makes is process-wide, so from then on web requests that specify no proxy use none.
            WebRequest.DefaultWebProxy = null;
        }

        public static List<IDeviceEventDescriptor> BrowseEvents(string deviceAddress, int portNumber)
        {
            // Only the address is checked here; the port is passed on unvalidated.
            if (deviceAddress == null)
            {
                throw new ArgumentNullException("deviceAddress");
            }

            var wrapper = SoapInterfaceCreator.CreateSoapInterface(deviceAddress, portNumber);
            var pseEvents = wrapper.ReadEventList();

            var result = new List<IDeviceEventDescriptor>();

            foreach (EventPSE pseEvent in pseEvents)
            {
                // QualifiedName always stays the numeric id, even when Name is later replaced.
                var eventDescriptor = new DeviceEventDescriptor
                {
                    EventType = DeviceEventType.Other,
                    Name = pseEvent.id.ToString(),
                    QualifiedName = pseEvent.id.ToString(),
                    SourceId = "M/S"
                };

                // Example: a detailed event with id 42, name "Pump trip" and the trip class gives
                // Name "Pump trip", QualifiedName "42" and type SystemAlarm.
                var eventPSEDetailed = pseEvent as EventPSEDetailed;

                if (eventPSEDetailed != null)
                {
                    eventDescriptor.Name = eventPSEDetailed.name;
                    eventDescriptor.EventType = GetEventType(eventPSEDetailed.evclass,
                                                             eventPSEDetailed.name,
                                                             eventPSEDetailed.id.ToString(),
                                                             wrapper.Url);
                }

                result.Add(eventDescriptor);
            }

            return result;
        }

        /// <summary>
        /// Maps the four known event classes onto platform types; trip maps to SystemAlarm and the
        /// plain event class to SystemWarning.
        /// </summary>
        private static DeviceEventType GetEventType(EventClass evClass, string name, string id, string deviceName)
        {
            switch (evClass)
            {
                case EventClass.SoapEventClassAlarm:
                    return DeviceEventType.Alarm;
                case EventClass.SoapEventClassWarning:
                    return DeviceEventType.Warning;
                case EventClass.SoapEventClassTrip:
                    return DeviceEventType.SystemAlarm;
                case EventClass.SoapEventClassEvent:
                    return DeviceEventType.SystemWarning;
                default:
                    // The warning names the class, event name, id and the interface URL, which
                    // serves as the device name.
                    string message = Strings.UnsupportedEventTypeOnTarget;
                    message = string.Format(message, new object[] { evClass, name, id, deviceName });
                    CTLog.Instance.Log(message, TraceEventType.Warning);
                    return DeviceEventType.Other;
            }
        }
    }
}
