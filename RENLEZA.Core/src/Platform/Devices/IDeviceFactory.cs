using System;
using System.Collections.Generic;
using System.Xml;

namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Interface for devices that can instantiate an <see cref="IDeviceManager"/> for a given device configuration.
  /// </summary>
  public interface IDeviceFactory : IDisposable
  {
    #region Methods
    bool SupportsDevice(string deviceManagerId);

    /// <summary>
    /// Creates a <see cref="IDeviceManager"/> for a given device configuration.
    /// </summary>
    /// <param name="configuration"></param>
    /// <returns></returns>
    IDeviceManager CreateManager(IDeviceConfiguration configuration);

    /// <summary>
    /// Returns a default configuration for a given device.
    /// </summary>
    /// <param name="targetDevice"></param>
    /// <returns></returns>
    IDeviceConfiguration GetDefaultConfiguration(ISupportedDeviceInfo targetDevice);

    /// <summary>
    /// Returns a default configuration for a given device.
    /// </summary>
    /// <param name="deviceManagerId"></param>
    /// <returns></returns>
    IDeviceConfiguration GetDefaultConfiguration(string deviceManagerId);

    IDeviceConfiguration DeserializeConfiguration(XmlReader reader);

    /// <summary>
    /// Gets a list of supported devices.
    /// </summary>
    /// <returns></returns>
    IList<ISupportedDeviceInfo> GetSupportedDevices();

    IDeviceConfiguration GetDefaultConfigurationWithoutOPC(string deviceManagerId);

    #endregion Methods
  }
}
