namespace RENLEZA.Core.Platform.DeviceEvents
{
  /// <summary>
  /// Interface to provide event information for a device event object.
  /// </summary>
  public interface IEventMapping
  {
    int Id { get; set; }

    DeviceEventType Type { get; set; }

    string Name { get; set; }
  }
}
