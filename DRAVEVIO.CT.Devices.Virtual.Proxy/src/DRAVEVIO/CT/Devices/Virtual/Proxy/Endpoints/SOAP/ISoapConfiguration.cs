using System.Xml.Serialization;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP
{
    /// <summary>
    /// Represents a configuration for a SOAP endpoint.
    /// </summary>
    public interface ISoapConfiguration : IDeviceConfiguration, IXmlSerializable
    {
        /// <summary>
        /// Gets or sets the port to which the SOAP service is going to listen.
        /// </summary>
        int SoapPort { get; set; }

        /// <summary>
        /// Gets or sets the address to which the device is registered.
        /// </summary>
        string DeviceAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating SOAP debugging should be enabled or not. It is normally used for full message dump for debugging purposes.
        /// </summary>
        bool IsSoapDebugEnabled { get; set; }

        /// <summary>
        /// Gets or sets the declared SOAP version for the service we are hosting.
        /// </summary>
        string SoapVersion { get; set; }
    }
}
