namespace RENLEZA.Core.Common.DSManager
{
  /// <summary>
  /// Interface for the configuration of logging for DataSource specific settings.
  /// </summary>
  public interface ILoggingModule
  {
    /// <summary>
    /// Gets the absolute path to the log file to be used.<br />
    /// Default returns "\[Assembly and Company Name]\Log\DeviceId\DeviceId_datestamp.txt"
    /// </summary>
    /// <returns>Absolute path to the log file</returns>
    string GetLogDirectory();
  }
}
