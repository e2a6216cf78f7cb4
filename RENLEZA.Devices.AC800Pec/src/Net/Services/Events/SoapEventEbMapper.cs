/*
 * Turns PEC SOAP event records into DeviceEvent objects. GetDeviceEvent picks one of three
 * handlers by the record's runtime type. Each handler converts the PEC timestamp and looks up a
 * descriptor from the metadata provider under the "M/S" qualifier and the event id. It then builds
 * a DeviceEvent whose id joins the device id, qualifier, event id, state and tick count. Event
 * types and texts come either from the mappings in the SOAP settings or from a fixed class switch.
 * Ids that fail lookup or carry unsupported classes are remembered, so each is logged only once
 * per mapper instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using PecSoapV1 = RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    /// <summary>
    /// Value converter responsible for converting values from Soap format to EB format.
    /// </summary>
    public class SoapEventEbMapper
    {
        /// <summary>
        /// Holds the event ids whose descriptor lookup failed; all three handlers share it, so an
        /// id already logged by one handler is not logged again by another.
        /// </summary>
        private readonly List<uint> _unsupportedEventList;
        /// <summary>
        /// Holds the event ids already reported with an unsupported class by
        /// GetEventType(EventClass, string, uint).
        /// </summary>
        private readonly List<uint> _unsupportedEventTypeList = new List<uint>();

        private readonly IDeviceInformation _deviceInformation;
        private readonly IEventMetaDataProvider _dataProvider;
        private readonly string _deviceId;
        private readonly EventServiceSoapSettings _serviceSoapSettings;


        /// <summary>
        ///     Default constructor.
        /// </summary>
        public SoapEventEbMapper(IEventMetaDataProvider dataProvider, 
                                        EventServiceSoapSettings serviceSoapSettings,
                                        IDeviceInformation deviceInformation)
        {
            _unsupportedEventList = new List<uint>();
            _unsupportedEventTypeList = new List<uint>();
            _dataProvider = dataProvider;
            _serviceSoapSettings = serviceSoapSettings;
            _deviceInformation = deviceInformation;
            // DeviceId is read once here and becomes the first part of every unique event id this
            // mapper builds.
            _deviceId = deviceInformation.DeviceId;
        }

        /// <summary>
        /// It will create sdevice event object from pec event structure
        /// </summary>
        /// <param name="eventEb">Pec event object retreived from target.</param>
        /// <returns>Device event.</returns>
        internal DeviceEvent GetDeviceEvent(PecSoapV1.EventEB eventEb)
        {
            // Any EventEB that is neither detailed type goes to ProcessDefaultEvent, which sets
            // status from the state alone and takes no type or text from the mappings.
            return eventEb is PecSoapV1.EventEBDetailed ?
                ProcesEventEbDetailed(eventEb) :
                (eventEb is PecSoapV1.EventEBDetailedV11 ?
                     ProcessEventEbDetailedV11(eventEb) :
                     ProcessDefaultEvent(eventEb));
        }

        private DeviceEvent ProcessDefaultEvent(PecSoapV1.EventEB eventEb)
        {
            PecSoapV1.EventEB pecEvent = eventEb;

            // Ticks are computed outside the try, so the unique id and the error message still get
            // a number when the local-time conversion fails.
            long timeStamp = PecDateTimeConverter.PecTimestampToTicks(pecEvent.timestamp);
            DateTime timeStampTime;
            string message;
            try
            {
                timeStampTime = PecDateTimeConverter.PecTimestampToLocalTime(pecEvent.timestamp);
            }
            catch (ArgumentOutOfRangeException)
            {
                // An out-of-range timestamp does not drop the event: it is logged, and the event
                // is kept with DateTime.MaxValue as its time.
                timeStampTime = DateTime.MaxValue;
                message = Strings.InvalidSoapEventTimestamp;
                message = String.Format(message, pecEvent.timestamp, timeStamp, pecEvent.id, pecEvent.id);
                CTLog.Instance.Log(message, TraceEventType.Error);
            }            

            IDeviceEventDescriptor deviceEventDescriptor = null;
            try
            {
                // If GetEvent returns null, the next line throws NullReferenceException, so an
                // unknown id is reported through the catch, unlike the V11 handler, which returns
                // null without logging.
                deviceEventDescriptor = _dataProvider.GetEvent("M/S", pecEvent.id.ToString());
                deviceEventDescriptor.DeviceInformation = _deviceInformation;
            }
            catch
            {
                // Only the first failure for an id is logged; later events with the same id are
                // dropped with no message.
                if (!_unsupportedEventList.Contains(pecEvent.id))
                {
                    _unsupportedEventList.Add(pecEvent.id);
                    message = Strings.InvalidSoapEvent;
                    message = String.Format(message, pecEvent.id, pecEvent.id);
                    CTLog.Instance.Log(message, TraceEventType.Error);
                }
            }

            if (deviceEventDescriptor != null)
            {
                // Example: device "D1", event id 42, state 1 and 637000000000000000 ticks give
                // "D1_M/S_42_1_637000000000000000".
                var uniqueEventId = string.Format("{0}_{1}_{2}_{3}_{4}",
                                                  _deviceId,
                                                  "M/S",
                                                  pecEvent.id,
                                                  pecEvent.state,
                                                  timeStamp);
                // Here state 0 means inactive and any other value means active; the detailed
                // handlers reverse this for raising triggers.
                var deviceEvent = new DeviceEvent(deviceEventDescriptor, uniqueEventId)
                {
                    Timestamp = timeStampTime.ToLocalTime(),
                    Status = pecEvent.state == 0 ? DeviceEventStatus.Inactive : DeviceEventStatus.Active,
                };

                return deviceEvent;
            }
            return null;
        }

        private DeviceEvent ProcessEventEbDetailedV11(PecSoapV1.EventEB eventEb)
        {
            PecSoapV1.EventEBDetailedV11 pecEvent = (PecSoapV1.EventEBDetailedV11)eventEb;
            // Negative classes return null before any timestamp or descriptor work, so they are
            // never logged.
            if(pecEvent.evclass < 0)
            {
                // "Other" events are not included due to typo when
                // generating SOAP interface. This will have classId
                // -1
                return null;
            }

            long timeStamp = PecDateTimeConverter.PecTimestampToTicks(pecEvent.timestamp);
            DateTime timeStampTime;
            string message;
            try
            {
                timeStampTime = PecDateTimeConverter.PecTimestampToLocalTime(pecEvent.timestamp);
            }
            catch (ArgumentOutOfRangeException)
            {
                timeStampTime = DateTime.MaxValue;
                message = Strings.InvalidSoapEventTimestamp;
                message = String.Format(message, pecEvent.timestamp, timeStamp, pecEvent.name, pecEvent.id);
                CTLog.Instance.Log(message, TraceEventType.Error);
            }

            IDeviceEventDescriptor deviceEventDescriptor = null;
            try
            {
                // Unlike the other handlers, a null descriptor returns null at once without
                // logging; only exceptions reach the catch.
                deviceEventDescriptor = _dataProvider.GetEvent("M/S", pecEvent.id.ToString());
                if (deviceEventDescriptor == null)
                    return null;
                deviceEventDescriptor.DeviceInformation = _deviceInformation;
            }
            catch
            {
                if (!_unsupportedEventList.Contains(pecEvent.id))
                {
                    _unsupportedEventList.Add(pecEvent.id);
                    message = Strings.InvalidSoapEvent;
                    message = String.Format(message, pecEvent.name, pecEvent.id);
                    CTLog.Instance.Log(message, TraceEventType.Error);
                }
            }

            if (deviceEventDescriptor != null)
            {
                // The PEC name is copied onto the descriptor only when the provider's type is
                // exactly TransientEventDataProvider, not a subclass of it.
                if ((_dataProvider).GetType() == typeof(TransientEventDataProvider))
                {
                    ((IDeviceQualifiedEventDescriptor)deviceEventDescriptor).Name = pecEvent.name;
                }
                
                ((IDeviceQualifiedEventDescriptor)deviceEventDescriptor).EventType = GetEventType(pecEvent.evclass);
                // Type and text always come from the settings' event mappings in this handler: an
                // unmapped class gives DeviceEventType.Other and a null text.
                deviceEventDescriptor.EventTypeText = GetEventText(pecEvent.evclass);
                var uniqueEventId = string.Format("{0}_{1}_{2}_{3}_{4}",
                                                  _deviceId,
                                                  "M/S",
                                                  pecEvent.id,
                                                  pecEvent.state,
                                                  timeStamp);
                // Status is set after construction because the rule depends on the trigger.
                var deviceEvent = new DeviceEvent(deviceEventDescriptor, uniqueEventId)
                {
                    Timestamp = timeStampTime.ToLocalTime()
                };
                
                // What the state means depends on the trigger: with a raising trigger, state 1 is
                // inactive and any other value is active; otherwise state 0 is inactive and any
                // other value is active. Example: state 1 gives Inactive with a raising trigger
                // and Active with any other trigger.
                if(pecEvent.trigger == EventTrigger.SoapEventTriggerRaising)
                { 
                    deviceEvent.Status = pecEvent.state == 1 ? DeviceEventStatus.Inactive : DeviceEventStatus.Active;
                }
                else
                {
                    deviceEvent.Status = pecEvent.state == 0 ? DeviceEventStatus.Inactive : DeviceEventStatus.Active; 
                }

                return deviceEvent;
            }
            return null;
        }

        private DeviceEvent ProcesEventEbDetailed(PecSoapV1.EventEB eventEb)
        {
            PecSoapV1.EventEBDetailed pecEvent = (PecSoapV1.EventEBDetailed)eventEb;

            // Records of class Event are dropped here, so the Information case of GetEventType is
            // never reached from this handler.
            if (pecEvent.evclass == EventClass.SoapEventClassEvent)
            {
                // Events with evClass "Information" are not shown or processed in any way
                // by PEX
                // PEX only shows the four other type of events. 
                return null;
            }

            long timeStamp = PecDateTimeConverter.PecTimestampToTicks(pecEvent.timestamp);

            DateTime timeStampTime;
            string message;
            try
            {
                timeStampTime = PecDateTimeConverter.PecTimestampToLocalTime(pecEvent.timestamp);
            }
            catch (ArgumentOutOfRangeException)
            {
                timeStampTime = DateTime.MaxValue;
                message = Strings.InvalidSoapEventTimestamp;
                message = String.Format(message, pecEvent.timestamp, timeStamp, pecEvent.name, pecEvent.id);
                CTLog.Instance.Log(message, TraceEventType.Error);
            }
        
            IDeviceEventDescriptor deviceEventDescriptor = null;
            try
            {
                // As in the default handler, a null descriptor throws at the next line and is
                // logged once through the catch.
                deviceEventDescriptor = _dataProvider.GetEvent("M/S", pecEvent.id.ToString());
                deviceEventDescriptor.DeviceInformation = _deviceInformation;
            }
            catch
            {
                if (!_unsupportedEventList.Contains(pecEvent.id))
                {
                    _unsupportedEventList.Add(pecEvent.id);
                    message = Strings.InvalidSoapEvent;
                    message = String.Format(message, pecEvent.name, pecEvent.id);
                    CTLog.Instance.Log(message, TraceEventType.Error);
                }
            }

            if (deviceEventDescriptor != null)
            {
                // The type is set only for the transient provider, from the fixed class switch;
                // with any other provider the descriptor keeps its own type, and no mapping is
                // consulted.
                if ((_dataProvider).GetType() == typeof(TransientEventDataProvider))
                {
                    ((IDeviceQualifiedEventDescriptor)deviceEventDescriptor).Name = pecEvent.name;
                    ((IDeviceQualifiedEventDescriptor)deviceEventDescriptor).EventType = GetEventType(pecEvent.evclass, pecEvent.name, pecEvent.id);
                }

                var uniqueEventId = string.Format("{0}_{1}_{2}_{3}_{4}",
                                                  _deviceId,
                                                  "M/S",
                                                  pecEvent.id,
                                                  pecEvent.state,
                                                  timeStamp);
                var deviceEvent = new DeviceEvent(deviceEventDescriptor, uniqueEventId)
                {
                    Timestamp = timeStampTime.ToLocalTime()
                };

                // Uses the same trigger rule as the V11 handler.
                if (pecEvent.trigger == EventTrigger.SoapEventTriggerRaising)
                {
                    deviceEvent.Status = pecEvent.state == 1 ? DeviceEventStatus.Inactive : DeviceEventStatus.Active;
                }
                else
                {
                    deviceEvent.Status = pecEvent.state == 0 ? DeviceEventStatus.Inactive : DeviceEventStatus.Active;
                }
                
                return deviceEvent;
            }
            return null;
        }


        /// <summary>
        ///     Converts the soap event info into EB format.
        /// </summary>
        /// <param name="evClass">
        ///     The Soap format class.
        /// </param>
        /// <returns>The EB format class.</returns>
        internal DeviceEventType GetEventType(int evClass)
        {
            // Looks the class up in the settings' mappings, and a class with no mapping becomes
            // Other. Example: if class 3 is present in the mappings with type Alarm, class 3 gives
            // Alarm and an absent class 7 gives Other.
            if (_serviceSoapSettings.EventMappings.Contains(evClass))
                return _serviceSoapSettings.EventMappings[evClass].Type;
            return DeviceEventType.Other;
        }

        /// <summary>
        ///     Converts the soap event info into EB format.
        /// </summary>
        /// <param name="evClass">
        ///     The Soap format class id.
        /// </param>
        /// <returns>The EB format class name/text.</returns>
        internal string GetEventText(int evClass)
        {
            // Returns null when the class is unmapped, which leaves EventTypeText null on the
            // descriptor.
            if (_serviceSoapSettings.EventMappings.Contains(evClass))
                return _serviceSoapSettings.EventMappings[evClass].Name;
            return null;
        }


        internal DeviceEventType GetEventType(EventClass evClass, string name, uint id)
        {
            // EB 5.X only supports event types: failure, Warning, Soft and Alarm
            // while 6.0 supports: Alarm, Audit, Crash, Endeavour, Error, Failure, Hard,
            // Info, Message, Perform, Soft, SQL, Trigger, wARM and Warning
            switch (evClass)
            {
                case EventClass.SoapEventClassTrip:
                    return DeviceEventType.Error;
                case EventClass.SoapEventClassWarning:
                    return DeviceEventType.Warning;
                case EventClass.SoapEventClassAlarm:
                    return DeviceEventType.Alarm;
                case EventClass.SoapEventClassEvent:
                    return DeviceEventType.Information;
                default:
                    // Any other class yields Other; the warning is logged once per event id, not
                    // once per class, so two ids with the same unknown class each log once.
                    if (!_unsupportedEventTypeList.Contains(id))
                    {
                        _unsupportedEventTypeList.Add(id);
                        string message = Strings.UnsupportedEventTypeOnTarget;
                        message = String.Format(message, evClass, name, id, _deviceInformation.DeviceName);
                        CTLog.Instance.Log(message, TraceEventType.Warning);
                    }
                    break;
            }
            return DeviceEventType.Other;
        }
    }
}
