using System;

namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// Provides an interface for a transient recorder log information.
  /// </summary>
  public interface ITrecLogInformation
  {
    #region properties (8)

    /// <summary>
    /// Gets the device id.
    /// </summary>
    string DeviceId { get; }

    /// <summary>
    /// Gets the recorder id.
    /// </summary>
    int RecorderId { get; }

    /// <summary>
    /// Gets the file id.
    /// </summary>
    int FileId { get; }

    /// <summary>
    /// Gets the first timestamp.
    /// </summary>
    DateTime FirstTimestamp { get; }

    /// <summary>
    /// Gets the last timestamp.
    /// </summary>
    DateTime LastTimestamp { get; }

    /// <summary>
    /// Gets the size of the log.
    /// </summary>
    long LogSize { get; }

    /// <summary>
    ///Gets the sample interval in ms.
    /// </summary>
    int SamplingInterval { get; }

    /// <summary>
    /// Gets the time of trigger.
    /// </summary>
    DateTime TriggerTime { get; }

    #endregion properties
  }
}
