namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Specifies the current connection status of a device.
  /// </summary>
  public enum ConnectionStatus
  {
    /// <summary>
    /// The status is undefined (perhaps uninitialized).
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// The device is disconnected.
    /// </summary>
    Disconnected,
    /// <summary>
    /// The device is connecting.
    /// </summary>
    Connecting,
    /// <summary>
    /// The device is connected, data points can be accessed.
    /// </summary>
    Connected,
    /// <summary>
    /// Denotes the connection status when the device is resetting, and no connection is possible.
    /// </summary>
    Resetting,
    Unused = 99
  }
}
