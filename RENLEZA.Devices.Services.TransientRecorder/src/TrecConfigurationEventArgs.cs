using System;

namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// Provides data on a configuration event.
  /// </summary>
  public class TrecConfigurationEventArgs : EventArgs
  {
    #region private data members (2)

    private readonly ITransientRecorder recorder;
    private readonly ITrecConfiguration configuration;

    #endregion private data members
    #region public interface (2)

    /// <summary>
    /// Gets the recorder.
    /// </summary>
    public ITransientRecorder Recorder
    {
      get
      {
        return recorder;
      }
    }

    /// <summary>
    /// Gets the configuration.
    /// </summary>
    /// <value>The configuration.</value>
    public ITrecConfiguration Configuration
    {
      get
      {
        return configuration;
      }
    }

    #endregion public interface
    #region [CONSTRUCTION] --------------------------------------------

    /// <summary>
    /// Initializes a new instance of the <see cref="T:TrecConfigurationEventArgs"/> class.
    /// </summary>
    /// <param name="recorder">The recorder.</param>
    /// <param name="configuration">The configuration.</param>
    public TrecConfigurationEventArgs(ITransientRecorder recorder, ITrecConfiguration configuration)
    {
      this.recorder = recorder;
      this.configuration = configuration;
    }

    #endregion [CONSTRUCTION] -----------------------------------------
  }
}
