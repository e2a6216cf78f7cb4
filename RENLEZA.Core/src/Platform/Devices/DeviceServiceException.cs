using System;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.Platform.Devices
{
    /// <summary>
    /// Raised when no device service, or more than one, matches a request.
    /// </summary>
    [Serializable]
    public class DeviceServiceException : ControlTerminalException
    {
        public DeviceServiceException(string message) : base(message)
        {
        }

        public DeviceServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
