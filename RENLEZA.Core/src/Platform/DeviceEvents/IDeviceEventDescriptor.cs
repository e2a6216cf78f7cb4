using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Core.Platform.DeviceEvents
{
  /// <summary>
  /// Interface to describe a device event.
  /// </summary>
  public interface IDeviceEventDescriptor : IDeviceQualifiedEventDescriptor, IQualifiedItem, ITaggable, System.Xml.Serialization.IXmlSerializable
  {
    /// <summary>
    /// Gets or sets the device identifier information this event descriptor belongs to.
    /// </summary>
    IDeviceInformation DeviceInformation { get; set; }

    /// <summary>
    /// Gets or sets a text that describes the event type.
    /// </summary>
    string EventTypeText { get; set; }
  }

  /// <summary>
  /// Interface that describes an extended event descriptor.
  /// </summary>
  public interface IDeviceEventDescriptorEx : IDeviceQualifiedEventDescriptor, IQualifiedItem
  {
    /// <summary>
    /// Gets or sets the event descripion.
    /// </summary>
    string Description { get; set; }
  }

  public interface IDeviceQualifiedEventDescriptor : IQualifiedItem
  {
    /// <summary>
    /// Gets or sets a device event name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets or sets the type of device event.
    /// </summary>
    DeviceEventType EventType { get; set; }
  }
}
