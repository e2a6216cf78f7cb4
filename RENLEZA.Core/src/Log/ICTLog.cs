using System;
using System.Diagnostics;

namespace RENLEZA.Core.Log
{
  /// <summary>
  /// Common interface for logging features.
  /// </summary>
  public interface ICTLog
  {
    #region Methods

    /// <summary>
    /// Logs a message under <see cref="TraceEventType.Information"/>.
    /// </summary>
    /// <param name="message"></param>
    void Log(string message);

    /// <summary>
    /// Logs a message for a specific target under <see cref="TraceEventType.Information"/>.
    /// This can be used to identify the source of the message as a link to the method or device id, etc.
    /// </summary>
    /// <param name="target">A link to a specific message target.</param>
    /// <param name="message"></param>
    void Log(string target, string message);

    /// <summary>
    /// Logs an exception under <see cref="TraceEventType.Error"/>.
    /// </summary>
    /// <param name="exception"></param>
    void Log(Exception exception);

    /// <summary>
    /// Log message to be written together with an exception.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="exception"></param>
    void Log(string message, System.Exception exception);

    /// <summary>
    /// Log message to be written with a specific severity.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="severity"></param>
    void Log(string message, TraceEventType severity);

    void Log(string message, System.Exception exception, TraceEventType severity);

    #endregion Methods
  }
}
