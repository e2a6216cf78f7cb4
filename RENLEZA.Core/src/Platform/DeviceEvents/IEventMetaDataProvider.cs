namespace RENLEZA.Core.Platform.DeviceEvents
{
  /// <summary>
  /// Interface to provide meta data for accessing device events.
  /// </summary>
  public interface IEventMetaDataProvider : IMetaDataProvider
  {
    /// <summary>
    /// Gets the device event descriptor for a event which was built from a given separation task ex:
    /// sourceId := deviceId, qualifiedName := event name.
    /// </summary>
    /// <param name="sourceId"></param>
    /// <param name="qualifiedName"></param>
    /// <returns></returns>
    IDeviceEventDescriptor GetEvent(string sourceId, string qualifiedName);

    /// <summary>
    /// Gets the description of a given device event identified by <paramref name="sourceId" /> and <paramref name="qualifiedName" />.
    /// </summary>
    /// <param name="sourceId"></param>
    /// <param name="qualifiedName"></param>
    /// <returns></returns>
    string GetEventDescription(string sourceId, string qualifiedName);
  }
}
