namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Specifies the device status code, to report whether it is online or touch offline.
  /// </summary>
  public enum DeviceStatusCode
  {
    /// <summary>
    /// Unspecified status code.
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// The device is online.
    /// </summary>
    ConnectionEstablished,
    /// <summary>
    /// The device is offline.
    /// </summary>
    ConnectionLost,
    /// <summary>
    /// The device could not be reached.
    /// </summary>
    DestinationUnreachable,
    /// <summary>
    /// An unspecified device error occured.
    /// </summary>
    ConnectionError,
    /// <summary>
    /// Plain status information.
    /// </summary>
    StatusInformation = 99
  }
}
