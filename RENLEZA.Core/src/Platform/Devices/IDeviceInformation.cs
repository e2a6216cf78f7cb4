using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Interface to offer information about a device.
  /// </summary>
  public interface IDeviceInformation : System.Xml.Serialization.IXmlSerializable
  {
    /// <summary>
    /// Gets the model name of this device.
    /// </summary>
    string ModelName { get; }

    /// <summary>
    /// Gets the device type of the devices.
    /// </summary>
    string DeviceManagerId { get; }

    /// <summary>
    /// Gets the device name (target name).
    /// </summary>
    string DeviceName { get; }

    /// <summary>
    /// Gets the serial id of the device.
    /// </summary>
    string DeviceId { get; }

    /// <summary>
    /// Gets the device version.
    /// </summary>
    LeadingZeroesLeavingVersion DeviceVersion { get; }

    /// <summary>
    /// Gets the name of the device's application.
    /// </summary>
    string ApplicationName { get; }

    /// <summary>
    /// Gets the version of the device's application.
    /// </summary>
    LeadingZeroesLeavingVersion ApplicationVersion { get; }

    /// <summary>
    /// Gets a collection containing additional, device specific properties of this device information instance.
    /// </summary>
    /// <returns></returns>
    CTPropertyCollection GetAdditionalProperties();
  }
}
