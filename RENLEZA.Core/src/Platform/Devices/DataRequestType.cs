namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Specifies the type of data request.
  /// </summary>
  public enum DataRequestType
  {
    /// <summary>
    /// The data request type was not defined.
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// The data point value is to be read.
    /// </summary>
    Read,
    /// <summary>
    /// The data point value is to be written.
    /// </summary>
    Write
  }
}
