using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.TransientRecorder
{
  #region delegates

  /// <summary>
  /// A Delegate for <see cref="ITrecManager.SetConfiguration"/>.
  /// </summary>
  /// <param name="requestResult">The validity of the request as well as corrected.</param>
  public delegate void TrecConfigurationStatusHandler(ConfigurationRequestResult requestResult);

  /// <summary>
  /// Delegate for <see cref="ITrecManager"/> that is called when a data transmission has begun.
  /// </summary>
  /// <param name="recorder">The recorder.</param>
  public delegate void TrecDataTransmissionStateChangeHandler(ITransientRecorder recorder);

  /// <summary>
  /// Provides a Delegatefor log requests.
  /// </summary>
  /// <param name="status">The status.</param>
  /// <param name="recorder">The recorder.</param>
  /// <param name="logs">The trec logs.</param>
  public delegate void TrecLogHandler(DataRequestStatus status, ITransientRecorder recorder, TrecLogGroup logs);

  /// <summary>
  /// Provides a Delegate for <see cref="ITrecManager"/>s log information retrieval.
  /// </summary>
  /// <param name="recorder">The recorder.</param>
  /// <param name="infos">The retrieved infos.</param>
  public delegate void TrecLogInformationHandler(ITransientRecorder recorder, TrecLogInformationCollection infos);

  /// <summary>
  /// Delegate for <see cref="ITrecManager"/> that is called when one to many logs are ready for retrieval.
  /// </summary>
  /// <param name="sender">The sender.</param>
  /// <param name="logGroups">The retrieved info.</param>
  public delegate void TrecLogLogFilesLoadedHandler(object sender, IList<RENLEZA.Util.Logs.LogGroupInfo> logGroups);

  /// <summary>
  /// Describes the browse operation.
  /// </summary>
  /// <param name="manager">The manager.</param>
  /// <param name="infos">The retrieved information log.</param>
  public delegate void RecorderBrowseHandler(ITrecManager manager,
    IDictionary<int, TrecLogInformationCollection> infos);

  /// <summary>
  /// A Delegate for <see cref="ITrecManager.ReadLogs(IList{ITrecLogInformation}, TrecLogListHandler)"/>.
  /// </summary>
  /// <param name="status">The status</param>
  /// <param name="logs">The retrieved logs.</param>
  public delegate void TrecLogListHandler(DataRequestStatus status, IList<TrecLogGroup> logs);

  #endregion delegates

  /// <summary>
  /// Provides an interface for transient recorder device handling.
  /// </summary>
  public interface ITrecManager : IDeviceService
  {
    #region [INTERFACE: ITrecManager]---------------------------------------------------------------
    /// <summary>
    /// Provides a list with all data points which are readable in the system.
    /// </summary>
    IDataPointGroup GetRecordableItems();

    #endregion [INTERFACE: ITrecManager]------------------------------------------------------------

    #region events (4)

    /// <summary> Occurs when the automatic read logs has been retrieved.
    /// </summary>
    event TrecLogHandler AutoReadLogsRetrieved;

    /// <summary>
    /// Occurs after automatic read of logs has been done. Clients can read the log info.
    /// </summary>
    event TrecLogLogFilesLoadedHandler LogFilesLoadedEvent;

    /// <summary>
    /// Occurs when the data transmission has finally begun and is currently happening.
    /// </summary>
    event TrecDataTransmissionStateChangeHandler AutoReadBegin;

    /// <summary>
    /// Occurs when the data transmission is over.
    /// </summary>
    event TrecDataTransmissionStateChangeHandler AutoReadFinished;

    #endregion events

    #region public interface (12)

    /// <summary>
    /// Gets the recorders.
    /// </summary>
    TransientRecorderCollection GetRecorders();

    /// <summary>
    /// Reads the stored log information.
    /// </summary>
    /// <param name="recorderId">The recorder id.</param>
    /// <param name="callback">The callback.</param>
    void ReadStoredLogInformation(int recorderId, TrecLogInformationHandler callback);

    /// <summary>
    /// Asyncrhonously start a reading process for the recorders.
    /// </summary>
    /// <param name="callback">The callback.</param>
    void BrowseStoredLogInformation(RecorderBrowseHandler callback);

    /// <summary>
    /// Asynchronously read a log information and call the callback when finished reading.
    /// </summary>
    /// <param name="logInformation">The log information.</param>
    /// <param name="callback">The callback.</param>
    void ReadLogs(ITrecLogInformation logInformation, TrecLogHandler callback);

    /// <summary>
    /// Asynchronously read a list of log informations and call the callback when finished reading.
    /// </summary>
    /// <param name="logInformation">The log information.</param>
    /// <param name="callback">The callback.</param>
    void ReadLogs(IList<ITrecLogInformation> logInformation, TrecLogListHandler callback);

    /// <summary>
    /// Keeps reading data from the specified recorder into the specified file. If the file exists its content
    /// will be erased and replaced.
    /// </summary>
    /// <param name="recorderId">The recorder id.</param>
    /// <param name="parentFolder">The parent folder.</param>
    void StartAutoRead(int recorderId, string parentFolder);

    /// <summary>
    /// Stops the automatic reading process.
    /// </summary>
    /// <param name="recorderId">The recorder id.</param>
    void StopAutoRead(int recorderId);

    /// <summary>
    /// Sets the configuration at the recorder if the recording is not in process.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    /// <param name="callback">The callback.</param>
    void SetConfiguration(ITrecConfiguration configuration, TrecConfigurationStatusHandler callback);


    /// <summary>
    /// Triggers the specified recorder that is awaiting the signal.
    /// </summary>
    /// <param name="recorderId">The recorder id.</param>
    void TriggerRecorder(int recorderId);

    /// <summary>
    /// Clears the recorder in case it was in triggered or recording state and returns to
    /// preperation mode.
    /// </summary>
    /// <param name="recorderId">The recorder id.</param>
    void ClearRecorder(int recorderId);

    /// <summary>
    /// Deletes all transient recorders and their configurations.
    /// </summary>
    /// <remarks>
    /// This may not delete all configurations, since they will continue to exist
    /// unless overwritten by the recorder.
    /// </remarks>
    /// <param name="callback">The callback.</param>
    void DeleteTransientRecorders(Action callback);

    /// <summary>
    /// Cancels a recording if the signal for cancellation is specified and true.
    /// </summary>
    /// <param name="recorderId">The recorder id.</param>
    void CancelRecorder(int recorderId);

    #endregion public interface
  }
}
