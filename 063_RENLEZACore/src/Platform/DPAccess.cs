namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Specifies whether a data point can be read from and written to.
  /// </summary>
  public enum DPAccess
  {
    /// <summary>
    /// The data point access is not defined (perhaps by <see cref="IDataPointDescriptor"/>.
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// The data point can be read from and written to.
    /// </summary>
    Full,
    /// <summary>
    /// Can be read from but is not writable by users (often denoted in the device's settings for quick use).
    /// </summary>
    ReadOnly,
    /// <summary>
    /// Is only writable, cannot be read from.
    /// </summary>
    WriteOnly
  }
}
