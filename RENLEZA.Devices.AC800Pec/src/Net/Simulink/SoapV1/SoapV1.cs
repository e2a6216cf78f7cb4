/*
 * Declares the callback signatures that carry answers based on the SOAP interface types back to
 * their callers. These cover controller load, transient and trending recorders, events, info and
 * log buffers, modules and resources. Each delegate's parameters are the whole payload of its
 * answer. The parameterless handlers pass no data at all, only the fact that they were invoked.
 */
using RENLEZA.Core.Platform;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    #region Delegates

    public delegate void GetControllerLoadAnswerCallbackHandler(ControllerLoad controllerLoad);

    public delegate void GetControllerLoadV2AnswerCallbackHandler(ControllerLoadV2 controllerLoad);

    /// <summary>
    /// Carries no parameters, unlike the event buffer variant below, which reports whether clearing
    /// happened.
    /// </summary>
    public delegate void ClearInfoBufferAnswerCallbackHandler();

    public delegate void ClearEventBufferAnswerCallbackHandler(bool cleared);

    public delegate void ControllerTypeAnswerCallbackHandler(string controller);

    public delegate void ListAllTransientRecorderBlocksAnswerCallbackHandler(TransRec[] transientRecorders);

    public delegate void ListAllTrendingRecorderBlocksAnswerCallbackHandler(TrendRec[] trendingRecorders);

    public delegate void ConfigureTransientRecorderAnswerCallbackHandler(bool configOK);

    public delegate void ConfigureTrendingRecorderAnswerCallbackHandler(bool configOK);

    public delegate void TriggerTransientRecorderAnswerCallbackHandler();

    /// <summary>
    /// A transient recorder answer pairs a record header with its log collection.
    /// </summary>
    public delegate void ReadTransientRecorderDataAnswerCallbackHandler(TransRecRecordHeader header, LogCollection logcoll);

    /// <summary>
    /// A trending recorder answer adds the buffer number and sample configuration to its log
    /// collection.
    /// </summary>
    public delegate void ReadTrendingRecorderDataAnswerCallbackHandler(TrendRecBufferNumber buffer, TrendRecSampleConfig sampleConfig, LogCollection logcoll);

    public delegate void CancelTransientRecorderAnswerCallbackHandler();

    public delegate void ClearTransientRecorderAnswerCallbackHandler();

    public delegate void ApplicationInfoAnswerCallbackHandler(ApplicationInfo applicationInfo);

    public delegate void NewEventsAvailableAnswerCallbackHandler(bool newAvailable);

    public delegate void GetEventListAnswerCallbackHandler(EventPSE[] eventList);

    public delegate void ReadInfoBufferAnswerCallbackHandler(IBEntry[] infoBufferEntries);

    public delegate void ReadEventBufferAnswerCallbackHandler(EventVectorEB eventBufferEntries);

    /// <summary>
    /// The SOAP info answer arrives as three loose values: version text, socket count and timeout.
    /// </summary>
    public delegate void GetSoapInfoAnswerCallbackHandler(string version, int numberOfSockets, int timeout);

    public delegate void ReadLogBufferCallbackHandler(LogBuffer logBuffer);

    public delegate void TriggerLoadMeasurementCallbackHandler(bool isSuccessfull);

    public delegate void GetModuleInfoCallbackHandler(Modules modules);

    public delegate void ReleaseAnswerCallbackHandler(string release);

    /// <summary>
    /// A resource answer reports memory and disk information together.
    /// </summary>
    public delegate void ResourceInfoAnswerCallbackHandler(MemInfo memoryInfo, DiscInfo diskInfo);

    #endregion
}
