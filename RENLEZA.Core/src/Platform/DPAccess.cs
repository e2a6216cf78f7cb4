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
    ReadWrite,
    /// <summary>
    /// Can be read from but is not writable by users (often denoted in the device's settings for quick use).
    /// </summary>
    ReadOnly,
    /// <summary>
    /// Is only writable, cannot be read from.
    /// </summary>
    Write,
    /// <summary>
    /// The data point can neither be read nor written.
    /// </summary>
    None,
    /// <summary>
    /// The data point is not shown to users.
    /// </summary>
    Hidden,
    /// <summary>
    /// Writable, while reads are answered from the cache.
    /// </summary>
    ReadCacheOnly
  }
}
