using System;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util
{
    public class DeviceInfoReadEventArgs : EventArgs
    {
        private readonly DeviceInformation deviceInfo;

        public DeviceInformation DeviceInfo
        {
            get { return deviceInfo; }
        }

        /// <summary>
        /// Gets the <code>string</code> holding the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return message; }
        }


        private string message = string.Empty;

        /// <summary>
        /// Initializes a new instance of the<see cref="DeviceInfoReadEventArgs"/> class with a message and which device the message belongs to
        /// </summary>
        /// <param name="message">A <see cref="System.String"/> holding the message</param>
        /// <param name="deviceInfo">The device info.</param>
        public DeviceInfoReadEventArgs(string message, DeviceInformation deviceInfo)
        {
            this.deviceInfo = deviceInfo;
            this.message = message;
        }
    }
}
