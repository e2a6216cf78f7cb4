using System;
using System.Diagnostics;

namespace RENLEZA.Core.Platform.Devices
{


    /// <summary>
    /// Event arguments when there is an relevant event in the device
    /// </summary>
    public class DeviceEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the ID of the entity that raised the event.
        /// </summary>
        public string SourceId
        {
            get { return this.sourceId; }
        }

        /// <summary>
        /// Gets the device status code.
        /// </summary>
        public DeviceStatusCode StatusCode
        {
            get { return this.statusCode; }
        }

        /// <summary>
        /// Gets the severity of the event.
        /// </summary>
        public TraceEventType Severity
        {
            get { return this.severity; }
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }

        public IDeviceInformation DeviceInfo
        {
            get { return deviceInfo; }
        }

        public ConnectionStatus ConnectionState
        {
            get { return connectionState; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEventArgs"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info for which to raise an event.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="status">The status.</param>
        public DeviceEventArgs(IDeviceInformation deviceInfo, string sourceId, DeviceStatusCode status)
            : this(deviceInfo, sourceId, status, ConnectionStatus.Undefined)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEventArgs"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info for which to raise an event.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="message">The message.</param>
        public DeviceEventArgs(IDeviceInformation deviceInfo, string sourceId, string message)
            : this(deviceInfo, sourceId, DeviceStatusCode.Undefined, ConnectionStatus.Undefined, TraceEventType.Information, message)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEventArgs"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info for which to raise an event.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="connectionState">connection state</param>
        public DeviceEventArgs(IDeviceInformation deviceInfo, string sourceId, ConnectionStatus connectionState)
            : this(deviceInfo, sourceId, DeviceStatusCode.StatusInformation, connectionState, string.Empty)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEventArgs"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info for which to raise an event.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="status">The status.</param>
        /// <param name="connectionState">state of the connection</param>
        public DeviceEventArgs(IDeviceInformation deviceInfo, string sourceId, DeviceStatusCode status, ConnectionStatus connectionState)
            : this(deviceInfo, sourceId, status, connectionState, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEventArgs"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info for which to raise an event.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="status">The status.</param>
        /// <param name="message">The message.</param>
        public DeviceEventArgs(IDeviceInformation deviceInfo, string sourceId, DeviceStatusCode status, string message)
            : this(deviceInfo, sourceId, status, ConnectionStatus.Undefined, TraceEventType.Information, message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEventArgs"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info for which to raise an event.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="status">The status.</param>
        /// <param name="connectionState">state of the connection</param>
        /// <param name="message">The message.</param>
        public DeviceEventArgs(IDeviceInformation deviceInfo, string sourceId, DeviceStatusCode status, ConnectionStatus connectionState, string message)
            : this(deviceInfo, sourceId, status, connectionState, TraceEventType.Information, message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEventArgs"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info for which to raise an event.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="connectionState">state of the connection</param>
        /// <param name="severity">The severity.</param>
        public DeviceEventArgs(IDeviceInformation deviceInfo, string sourceId, ConnectionStatus connectionState, TraceEventType severity)
            : this(deviceInfo, sourceId, DeviceStatusCode.Undefined, connectionState, severity, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEventArgs"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info for which to raise an event.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="message">The message.</param>
        /// <param name="severity">The severity.</param>
        public DeviceEventArgs(IDeviceInformation deviceInfo, string sourceId, string message, TraceEventType severity)
            : this(deviceInfo, sourceId, DeviceStatusCode.Undefined, ConnectionStatus.Undefined, severity, message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEventArgs"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info for which to raise an event.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="status">The status.</param>
        /// <param name="connectionState">The state of the connection</param>
        /// <param name="severity">The severity.</param>
        /// <param name="message">The message.</param>
        public DeviceEventArgs(IDeviceInformation deviceInfo, string sourceId, DeviceStatusCode status, ConnectionStatus connectionState, TraceEventType severity, string message)
        {
            if (deviceInfo == null)
            {
                throw new ArgumentNullException("deviceInfo");
            }
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            this.deviceInfo = deviceInfo;
            this.sourceId = sourceId;
            this.statusCode = status;
            this.connectionState = connectionState;
            this.severity = severity;
            this.message = message;
        }

        private string sourceId;
        private DeviceStatusCode statusCode;
        private TraceEventType severity = TraceEventType.Information;
        private string message = string.Empty;
        private ConnectionStatus connectionState;
        private IDeviceInformation deviceInfo;

    }//end DeviceEventArgs
}
