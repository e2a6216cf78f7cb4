namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// Describes the transient log storage mode.
  /// </summary>
  public enum StorageMode
  {
    /// <summary>
    /// Storage mode is undefined.
    /// </summary>
    Undefined,

    /// <summary>
    /// No persistency. Stored data is lost after computer or servertime restart or overwriting the configuration /
    /// log folder.
    /// </summary>
    Memory,
    /// <summary>
    /// Persistent storage.
    /// </summary>
    File
  }
}
