using System;
using RENLEZA.Core.Platform;

namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// Provides an interface for transient recorders.
  /// </summary>
  public interface ITransientRecorder
  {
    #region properties (10)
    /// <summary>
    /// Gets the parent device id.
    /// </summary>
    string ParentDeviceId { get; }

    /// <summary>
    /// Gets the recorder id.
    /// </summary>
    int RecorderId { get; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets a value indicating if the data shall be read automatically when the trigger occured.
    /// </summary>
    bool AutoRead { get; }

    /// <summary>
    /// Gets the configuration mode.
    /// </summary>
    /// <value>The configuration mode.</value>
    Enums.ConfigurationMode ConfigurationMode { get; }

    /// <summary>
    /// Gets the storage mode.
    /// </summary>
    /// <value>The storage mode.</value>
    StorageMode StorageMode { get; }

    /// <summary>
    /// Gets the max monitored data points.
    /// </summary>
    int MaxMonitoredDataPoints { get; }

    /// <summary>
    /// Maximum number of samples required to save the largest possible configuration.
    /// </summary>
    int MaxNumberOfSamples { get; }

    /// <summary>
    /// Maximum sampling interval in ms.
    /// </summary>
    long MaxSamplingInterval { get; }

    /// <summary>
    /// Minimum sampling interval in ms.
    /// </summary>
    int MinSamplingInterval { get; }

    #endregion properties

    /// <summary>
    /// Occurs when the configuration has changed.
    /// </summary>
    event EventHandler<TrecConfigurationEventArgs> ConfigurationChanged;

    /// <summary>
    /// Gets the current configuration in use by the recorder.
    /// </summary>
    ITrecConfiguration GetCurrentConfigurationClone();

    #region public interface (1)

    #region platform specific

    /// <summary>
    /// Gets a value indicating whether this instance is for dravevio eyes only.
    /// </summary>
    bool IsForDravevioEyesOnly { get; }

    #endregion platform specific

    #endregion public interface
  }
}
