namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Specifies the status of a device data request.
  /// </summary>
  public enum DataRequestStatus
  {
    /// <summary>
    /// Read or write completed successfully.
    /// </summary>
    Success = 0,
    /// <summary>
    /// The device could not read the data point value.
    /// </summary>
    ReadFailed,
    /// <summary>
    /// The device could not write the data point value or the value was incorrect.
    /// </summary>
    InvalidValue,
    /// <summary>
    /// An unspecified error occured.
    /// </summary>
    Failure,
    /// <summary>
    /// An exception was raised while the request was processed.
    /// </summary>
    InternalException
  }
}
