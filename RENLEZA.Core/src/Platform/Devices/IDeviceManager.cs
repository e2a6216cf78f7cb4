using System;
using System.Collections.Generic;
using System.Globalization;

namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Interface for situated device managers (i.e. managers in a network) that can update the device configuration upon connection.
  /// </summary>
  public interface IDeviceManager : IDisposable
  {
    #region Methods

    void Connect();

    void Disconnect();

    /// <summary>
    /// Gets the device id of the target device if temporarily not bound to a specific device.
    /// </summary>
    IDeviceInformation GetDeviceInformation();

    /// <summary>
    /// Reads the device time from the target device and invokes the callback as soon as it is available.
    /// </summary>
    /// <param name="callback"></param>
    void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback);

    /// <summary>
    /// Gets the current manager connection status.
    /// </summary>
    /// <returns></returns>
    ConnectionStatus GetConnectionStatus();

    /// <summary>
    /// Gets the connection status of a given sub device (e.g. module channel).
    /// </summary>
    /// <param name="sourceId"></param>
    /// <returns></returns>
    ConnectionStatus GetConnectionStatus(string sourceId);

    /// <summary>
    /// Gets an enumeration of source ids.
    /// </summary>
    /// <returns></returns>
    IEnumerable<string> GetSourceIds();

    void GetAndCopyOpcServerFiles();
    #endregion Methods

    #region Properties

    /// <summary>
    /// Gets the unique id of this manager instance.
    /// </summary>
    string DeviceManagerId { get; }

    /// <summary>
    /// Gets the device id this manager is associated with.
    /// </summary>
    string DeviceId { get; }

    /// <summary>
    /// Gets the name of the device/target.
    /// </summary>
    string DeviceName { get; }

    /// <summary>
    /// Retrieves the targeted culture this manager is communicating with. <c>NULL</c> if none is specified.
    /// </summary>
    CultureInfo TargetCulture { get; }

    /// <summary>
    /// Gets a value indicating whether this manager is connected to its device or not.
    /// </summary>
    bool IsConnected { get; }

    /// <summary>
    /// Specifies if the device was correctly initialized.
    /// </summary>
    bool IsInitialized { get; }

    /// <summary>
    /// Gets the <see cref="IDeviceDataProvider"/> that allows to get and set data point values.
    /// </summary>
    IDeviceDataProvider DataProvider { get; }

    /// <summary>
    /// Gets the <see cref="IDeviceServiceProvider"/> to obtain additional services.
    /// </summary>
    IDeviceServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Gets a boolean reflecting whether this device is not a real controller, but provides a representation of controller files
    /// </summary>
    bool IsOfflineController { get; }

    event EventHandler<DeviceEventArgs> StatusChange;
    event EventHandler<DeviceEventArgs> ConnectionStatusChange;
    #endregion
  }
}
