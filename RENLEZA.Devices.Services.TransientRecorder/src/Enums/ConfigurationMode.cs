namespace RENLEZA.Devices.Services.TransientRecorder.Enums
{
  /// <summary>
  /// Different recorder configuration modes.
  /// </summary>
  public enum ConfigurationMode
  {
    /// <summary>
    /// Configuration mode is undefined
    /// </summary>
    Unmanaged,
    /// <summary>
    /// Selected device signals cannot be configured.
    /// </summary>
    Cyclic,
    /// <summary>
    /// Selected data points and therefore the parameters which are sobserved can be configured.
    /// </summary>
    Configurable,
  }
}
