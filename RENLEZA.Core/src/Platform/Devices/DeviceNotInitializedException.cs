using System;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.Platform.Devices
{
    /// <summary>
    /// Raised when a device is used before its connection and data model are set up.
    /// </summary>
    [Serializable]
    public class DeviceNotInitializedException : ControlTerminalException
    {
        public DeviceNotInitializedException(string message) : base(message)
        {
        }

        public DeviceNotInitializedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
