namespace RENLEZA.Core.Platform.DeviceEvents
{
  /// <summary>
  /// Specifies the acknowledgement requirement of a device event.
  /// </summary>
  public enum Acknowledgement
  {
    /// <summary>
    /// No defined acknowledgement state.
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// No possibility to acknowledge this event. This is eg an event long gone.
    /// </summary>
    Unsupported,
    /// <summary>
    /// This event is not acknowledged. There is no explicit action to take on the device side.
    /// </summary>
    Required,
    /// <summary>
    /// An action to take on the device side has been triggered.
    /// </summary>
    Acknowledged     
  }
}
