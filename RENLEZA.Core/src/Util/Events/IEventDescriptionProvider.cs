using RENLEZA.Core.Platform.DeviceEvents;

namespace RENLEZA.Core.Util.Events
{
  /// <summary>
  /// Interface that provides the description for a given event descriptor.
  /// </summary>
  public interface IEventDescriptionProvider
  {
    string GetEventDescription(IDeviceEventDescriptor descriptor);
  }
}
