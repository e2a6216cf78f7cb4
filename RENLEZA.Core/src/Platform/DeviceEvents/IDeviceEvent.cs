using RENLEZA.Core.Util.Properties;
using System;

namespace RENLEZA.Core.Platform.DeviceEvents
{
  /// <summary>
  /// Interface to describe a device event.
  /// </summary>
  public interface IDeviceEvent : IComparable<IDeviceEvent>
  {
    /// <summary>
    /// Gets the event descriptor.
    /// </summary>
    IDeviceEventDescriptor EventDescriptor { get; }

    /// <summary>
    /// Gets the instance id.
    /// </summary>
    string InstanceId { get; }

    /// <summary>
    /// Gets the acknowledgement state of this event.
    /// </summary>
    Acknowledgement Acknowledgement { get; }

    /// <summary>
    /// Gets the date/time a device event was last acknowledged. Can be null.
    /// </summary>
    Nullable<DateTime> LastAckTimestamp { get; }

    /// <summary>
    /// Gets the status of a device event.
    /// </summary>
    DeviceEventStatus Status { get; }

    /// <summary>
    /// Gets the timestamp of the device event.
    /// </summary>
    DateTime Timestamp { get; }

    /// <summary>
    /// Gets the instance remarks regarding the device event.
    /// </summary>
    string Remarks { get; }

    /// <summary>
    /// Gets a collection of additional properties.
    /// </summary>
    CTPropertyCollection EventProperties { get; }
  }
}
