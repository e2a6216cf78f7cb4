using System;
using RENLEZA.Devices.Opc.OpcClient.Properties;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
    /// <summary>
    /// Helper methods for OPC events.
    /// </summary>
    internal static class OpcEventUtil
    {
        /// <summary>
        /// Converts a raw OPC event type value to an <see cref="OpcEventType"/>.
        /// </summary>
        public static OpcEventType ConvertEventType(int eventType)
        {
            switch (eventType)
            {
                case 1: // simple event
                    return OpcEventType.Simple;
                case 2: // tracking event
                    return OpcEventType.Tracking;
                case 4: // condition event
                    return OpcEventType.Condition;
                default:
                    string message = string.Format(Resources.Error_UnknownOpcEventType, eventType);
                    throw new ArgumentOutOfRangeException("eventType", eventType, message);
            }
        }
    }
}
