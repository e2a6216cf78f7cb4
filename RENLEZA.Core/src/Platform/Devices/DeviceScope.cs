namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Specifies whether something applies to a single device or to a device type.
  /// </summary>
  public enum DeviceScope
  {
    /// <summary>
    /// Applies to a single device.
    /// </summary>
    Device = 0,
    /// <summary>
    /// Applies to all devices of a type.
    /// </summary>
    DeviceType = 1
  }
}
