using System;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// The result of a <see cref="ITrecManager.SetConfiguration"/> request which informs of the validity of the request as well as
  /// corrected values.
  /// </summary>
  [Serializable()]
  public class ConfigurationRequestResult
  {
    #region private data members (3)

    private DataRequestStatus status;
    private ITransientRecorder recorder;
    private ITrecConfiguration configuration;

    #endregion private data members
    #region public interface (3)

    /// <summary>
    /// Gets or sets the <see cref="DataRequestStatus"/>.
    /// </summary>
    /// <value>The status.</value>
    public DataRequestStatus Status
    {
      get
      {
        return status;
      }
      set
      {
        status = value;
      }
    }

    /// <summary>
    /// Gets or sets the recorder.
    /// </summary>
    public ITransientRecorder Recorder
    {
      get
      {
        return recorder;
      }
      set
      {
        recorder = value;
      }
    }

    /// <summary>
    /// Gets or sets the configuration.
    /// </summary>
    /// <value>The configuration.</value>
    public ITrecConfiguration Configuration { 
      get
      {
        return configuration;
      }
      set
      {
        configuration = value;
      }
    }

    #endregion public interface

    #region [CONSTRUCTION] -------------------------------------------

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigurationRequestResult"/> class.
    /// </summary>
    /// <param name="recorder">The recorder.</param>
    /// <param name="configuration">The configuration.</param>
    /// <param name="status">The status.</param>
    public ConfigurationRequestResult(ITransientRecorder recorder, ITrecConfiguration configuration,
      DataRequestStatus status)
    {
      this.recorder = recorder;
      this.configuration = configuration;
      this.status = status;
    }

    #endregion [CONSTRUCTION] ----------------------------------------

    #region [CONSTRUCTION] -------------------------------------------

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigurationRequestResult"/> class.
    /// </summary>
    public ConfigurationRequestResult()
    {
    }
    #endregion [CONSTRUCTION] ----------------------------------------
  }
}
