using RENLEZA.Core.Platform;


namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// Provides an interface for a <see cref="ITransientRecorder "/> log.
  /// </summary>
  public interface ITrecLog : IDataPointLog
  {
    #region public interface (1)

    /// <summary> Gets the log information.
    /// </summary>
    /// <value>The log information.</value>
    ITrecLogInformation LogInformation { get; }

    #endregion public interface
  }
}
