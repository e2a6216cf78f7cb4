namespace RENLEZA.Core.Platform.DeviceEvents
{
  /// <summary>
  /// Specifies the current device event status.
  /// </summary>
  public enum DeviceEventStatus
  {
    /// <summary>
    /// No defined status.
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// Specifies that an event is active.
    /// </summary>
    Active,
    /// <summary>
    /// Specifies that this event was resolved and reported (no longer monitored).
    /// </summary>
    Inactive,
    /// <summary>
    /// Specifies that an action was taken to resolve this event.
    /// </summary>
    Resolving,
    /// <summary>
    /// Specifies that an event has been resolved.
    /// </summary>
    Resolved,
    /// <summary>
    /// Specifies that an event is disabled.
    /// </summary>
    Disabled,
    /// <summary>
    /// Specifies that an event is still on: the device reports it as pending since an earlier report.
    /// </summary>
    On
  }
}
