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
    Ok,
    /// <summary>
    /// The device is offline.
    /// </summary>
    Offline,
    /// <summary>
    /// The device could not be reached.
    /// </summary>
    NotReachable,
    /// <summary>
    /// An unspecified device error occured.
    /// </summary>
    WriteError,
    /// <summary>
    /// The first call after a working connection failed.
    /// </summary>
    IoFailure,
    /// <summary>
    /// Calls keep failing.
    /// </summary>
    CommunicationFailure,
    /// <summary>
    /// The connection is not configured correctly.
    /// </summary>
    ConfigurationError,
    /// <summary>
    /// The connection is being tried again.
    /// </summary>
    Retrying,
    /// <summary>
    /// Another SOAP status was reported.
    /// </summary>
    SoapOther,
    /// <summary>
    /// Plain status information.
    /// </summary>
    StatusInformation = 99
  }
}
