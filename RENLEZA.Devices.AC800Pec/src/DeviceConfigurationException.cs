using System;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Raised when a device configuration is not of the expected kind or cannot be read.
    /// </summary>
    [Serializable]
    public class DeviceConfigurationException : ControlTerminalException
    {
        public DeviceConfigurationException()
            : base(Net.Properties.Strings.DeviceConfigurationSerializationError)
        {
        }

        public DeviceConfigurationException(string message) : base(message)
        {
        }

        public DeviceConfigurationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
