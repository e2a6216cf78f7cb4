using System;
using RENLEZA.Util.Logs;

namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// Provides an interface for log group infos for <see cref="ITransientRecorder"/>.
  /// </summary>
  public interface ITrecLogGroupInfo : ILogGroupInfo
  {
    #region properties (3)

    /// <summary> Gets the name of the recorder.
    /// </summary>
    /// <value>The name of the recorder.</value>
    string RecorderName { get; }

    /// <summary>
    /// Gets the trigger date.
    /// </summary>
    /// <value>The trigger date.</value>
    DateTime TriggerDate { get; }


    /// <summary>
    /// Gets the sampling interval.
    /// </summary>
    /// <value>The sampling interval.</value>
    int SamplingInterval { get; }


    #endregion properties
  }
}
