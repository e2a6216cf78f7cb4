namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Interface for device services that can be loaded from a file.
  /// </summary>
  public interface IDeserializableDeviceService
  {
    /// <summary>
    /// Deserializes the service data from the given file.
    /// </summary>
    /// <param name="fileName"></param>
    void Deserialize(string fileName);
  }
}
