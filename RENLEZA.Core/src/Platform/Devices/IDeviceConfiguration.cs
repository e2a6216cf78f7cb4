using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Interface defining a device configuration (TargetNode). Devices are dynamically constructed using it.
  /// </summary>
  public interface IDeviceConfiguration : System.Xml.Serialization.IXmlSerializable
  {
    #region Properties

    /// <summary>
    /// Gets the device manager id.
    /// </summary>
    string DeviceManagerId { get; set; }

    /// <summary>
    /// Gets the device id.
    /// </summary>
    string DeviceId { get; set; }

    /// <summary>
    /// Gets the device name.
    /// </summary>
    string DeviceName { get; set; }

    /// <summary>
    /// Gets or sets a value whether a device should connect at startup.
    /// </summary>
    bool ConnectAtStartup { get; set; }

    /// <summary>
    /// Gets a collection containing device specific settings;
    /// </summary>
    CTPropertyCollection DeviceSettings { get; }

    #endregion Properties

    #region Methods
    /// <summary>
    /// Gets the value of a device setting.
    /// </summary>
    object GetPropertyValue(string propertyId);

    /// <summary>
    /// Sets the device setting to given value.
    /// </summary>
    /// <param name="propertyId"></param>
    /// <param name="propertyValue"></param>
    void SetPropertyValue(string propertyId, object propertyValue);
    #endregion Methods
  }
}
