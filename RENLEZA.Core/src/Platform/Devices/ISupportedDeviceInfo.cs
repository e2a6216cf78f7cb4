using RENLEZA.Core.Platform.Util;

namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Provides information about a device (i.e. types) supported by an extension or DeviceFactory etc.
  /// </summary>
  public interface ISupportedDeviceInfo
  {
    /// <summary>
    /// Gets a value that represents the unique key of a device. This must be a value that can be
    /// converted into a ushort as it is also taken as target _type in the OPC XML-DA nomenclature.
    /// </summary>
    string DeviceManagerId { get; }

    /// <summary>
    /// Gets the model name of the device.
    /// </summary>
    string ModelName { get; }

    /// <summary>
    /// Gets the device description text (HTML).
    /// </summary>
    string DeviceDescription { get; }
  }
}
