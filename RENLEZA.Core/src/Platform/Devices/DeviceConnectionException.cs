using System;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.Platform.Devices
{
    /// <summary>
    /// Raised when the connection to a device (or a server serving it) cannot be made.
    /// </summary>
    [Serializable]
    public class DeviceConnectionException : ControlTerminalException
    {
        public DeviceConnectionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Raised when a device is used while it is not connected.
    /// </summary>
    [Serializable]
    public class DeviceNotConnectedException : ControlTerminalException
    {
        public DeviceNotConnectedException() : base("The device is not connected.")
        {
        }
    }
}
