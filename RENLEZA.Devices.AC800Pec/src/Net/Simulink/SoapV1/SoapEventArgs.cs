/*
 * Carries a SOAP connection status change to event subscribers. It holds the device status code,
 * the connection state and a text describing the status code, all set by the constructor and
 * exposed only through read-only properties.
 */
using System;

using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    public class SoapEventArgs : EventArgs
    {
        /// <summary>
        /// Error code / static information
        /// </summary>
        public DeviceStatusCode StatusCode
        {
            get { return statusCode; }
        }

        /// <summary>
        /// Connection state
        /// </summary>
        public ConnectionStatus ConnectionState
        {
            get { return connectionState; }
        }

        private DeviceStatusCode statusCode;
        private ConnectionStatus connectionState;

        /// <summary>
        /// The description of the status code.
        /// </summary>
        public string Message
        {
            get { return message; }
        }

        private string message = string.Empty;

        /// <summary>
        /// Message starts as an empty string, but this constructor always overwrites it with the
        /// argument, so a null argument gives a null Message.
        /// </summary>
        public SoapEventArgs(DeviceStatusCode status, ConnectionStatus connectionState, string message)
        {
            statusCode = status;
            this.message = message;
            this.connectionState = connectionState;
        }
    }
}
