using System;

namespace RENLEZA.Core.Platform.DeviceEvents
{
  /// <summary>
  /// Specifies the type of a device event.
  /// </summary>
  [Flags]
  public enum DeviceEventType
  {
    /// <summary>
    /// No device event type spefied.
    /// </summary>
    None = 0,
    /// <summary>
    /// Specifies the informational value of a device event.
    /// </summary>
    Information = 1,
    /// <summary>
    /// Specifies the warning value of a device event.
    /// </summary>
    Warning = 2,
    /// <summary>
    /// Specifies the error value of a device event.
    /// </summary>
    Error = 4,
    /// <summary>
    /// Specifies the critical value of a device event.
    /// </summary>
    Critical = 8,
    /// <summary>
    /// Specifies the alarm value of a device evnet.
    /// </summary>
    Alarm = 16,
    /// <summary>
    /// Caution is advised when wanting to use the a Reset event. The device returns to default after a reset. All settings are lost.
    /// </summary>
    Reset = 32,
    /// <summary>
    /// An event of a class the device reports that has no type of its own.
    /// </summary>
    Other = 64,
    /// <summary>
    /// An alarm of the device's system (e.g. a trip).
    /// </summary>
    SystemAlarm = 128,
    /// <summary>
    /// A warning of the device's system (e.g. a system event).
    /// </summary>
    SystemWarning = 256,
    /// <summary>
    /// An event the device marks as important (shown by the default event filter).
    /// </summary>
    Important = 512,
    /// <summary>
    /// An event telling that the device (or a part of it) went into service.
    /// </summary>
    InService = 1024
  }
}
