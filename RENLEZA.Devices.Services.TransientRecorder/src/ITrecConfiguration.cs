using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// Provides an interface fot a transient recorder configuration.
  /// </summary>
  public interface ITrecConfiguration : IEquatable<ITrecConfiguration>, ICloneable
  {
    #region properties (9)

    /// <summary>
    /// Gets the device id.
    /// </summary>
    string DeviceId { get; }

    /// <summary>
    /// Gets the recorder id.
    /// </summary>
    int RecorderId { get; }

    /// <summary>
    /// Gets the list of recorded data points.
    /// </summary>
    IList<IListedDataPoint> RecordedDataPoints { get; }

    /// <summary>
    /// Gets the configuration mode.
    /// </summary>
    /// <value>The configuration mode.</value>
    Enums.ConfigurationMode ConfigurationMode { get; }

    /// <summary>
    /// Gets or sets the trigger signal.
    /// </summary>
    IDataPointDescriptor TriggerSignal { get; set; }

    /// <summary>
    /// Gets or sets the cancel signal.
    /// </summary>
    /// <value>The cancel signal.</value>
    IDataPointDescriptor CancelSignal { get; set; }

    /// <summary>
    /// Gets or sets the size of the log.
    /// </summary>
    /// <value>The size of the log.</value>
    long LogSize { get; set; }

    /// <summary>
    /// Gets or sets the pre trigger item count.
    /// </summary>
    /// <value>The pre trigger item count.</value>
    long PreTriggerItemCount { get; set; }
    /// <summary>
    /// Gets or sets the sampling interval in ms.
    /// </summary>
    /// <value>The sampling interval.</value>
    int SamplingInterval { get; set; }

    #endregion properties
  }
}
