/*
 * Serves the controller's SOAP port type from a simulated device. Each operation reads request
 * fields, calls the matching device part (system functionality, clock with time converter, info
 * and event buffers, transient and trend recorders, or signals) and wraps the result in the
 * response type. Operations that need real hardware, such as FPGA access, IO updates, metadata and
 * calibration, throw NotSupportedException. Initialize must run before any device-backed
 * operation, since the device's parts are null until then. Times come from the device clock as UTC
 * DateTime values and are returned as controller seconds through the time converter. The contract
 * owns the device and disposes it along with itself.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using System.Globalization;
using System.Linq;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Contracts.SOAP
{
    [Serializable]
    public class DeviceSoapContract<TDevice> : ISoapContract, SOAPInterfaceV1PortType, IDisposable
        where TDevice : class, IDevice
    {
        /// <summary>
        /// Set once Initialize has passed the call on to the device, so later calls return early.
        /// </summary>
        private bool _initialized;
        private ISoapConfiguration _configuration;
        private readonly string _soapVersion;
        /// <summary>
        /// Reported unchanged by GetSoapInfo as the socket count and the timeout; no other code
        /// here reads them.
        /// </summary>
        private const int NumberOfSockets = 2;
        private const int Timeout = 1;
        /// <summary>
        /// Zero serves both as the file number for RAM reads of transient recorders and as the
        /// fixed count returned by DeleteTransRecFiles.
        /// </summary>
        private const uint DefaultDeleteRecordsResponse = 0;
        /// <summary>
        /// All four arguments are required; the device is only stored here and is initialized later
        /// by Initialize.
        /// </summary>
        public DeviceSoapContract(string deviceId, string soapVersion, TDevice device, ISoapConfiguration configuration)
        {
            if (deviceId == null)
            {
                throw new ArgumentNullException("deviceId");
            }
            if (soapVersion == null)
            {
                throw new ArgumentNullException("soapVersion");
            }
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            this.DeviceId = deviceId;
            _soapVersion = soapVersion;
            _device = device;
            _configuration = configuration;
        }
        private readonly TDevice _device;
        public TDevice Device
        {
            get { return this._device; }
        }
        #region Implementation of SOAPInterfaceV1PortType
        /// <summary>
        /// The exception-data helpers are not served by the simulation; each one throws
        /// NotSupportedException.
        /// </summary>
        public int GetErrorCodeValue(ErrorCode eErrorCode)
        {
            throw new NotSupportedException();
        }
        public int GetSubErrorCodeValue(SubErrorCode eSubErrorCode)
        {
            throw new NotSupportedException();
        }
        public ExceptionData GetExceptionData()
        {
            throw new NotSupportedException();
        }
        public GlobalIdExceptionData GetGlobalIdExceptionData()
        {
            throw new NotSupportedException();
        }
        public ChannelExceptionData GetChannelExceptionData()
        {
            throw new NotSupportedException();
        }
        public ModeExceptionData GetModeExceptionData()
        {
            throw new NotSupportedException();
        }
        public RangeExceptionData GetRangeExceptionData()
        {
            throw new NotSupportedException();
        }
        public TypeExceptionData GetTypeExceptionData()
        {
            throw new NotSupportedException();
        }
        public FileExceptionData GetFileExceptionData()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Answers from the system functionality's DeviceType; GetDeviceType reports the same value
        /// wrapped in a DeviceType object.
        /// </summary>
        public GetControllerTypeResponse GetControllerType(GetControllerTypeRequest request)
        {
            return new GetControllerTypeResponse(
                this._device.SystemFunctionality.DeviceType);
        }
        public GetReleaseResponse GetRelease(GetReleaseRequest request)
        {
            return new GetReleaseResponse(this._device.SystemFunctionality.DeviceRelease);
        }
        /// <summary>
        /// Answers from the version string and the two constants without touching the device, so it
        /// also works before Initialize.
        /// </summary>
        public GetSoapInfoResponse GetSoapInfo(GetSoapInfoRequest request)
        {
            return new GetSoapInfoResponse(
                _soapVersion,
                DeviceSoapContract<TDevice>.NumberOfSockets,
                DeviceSoapContract<TDevice>.Timeout);
        }
        /// <summary>
        /// Creates the requested directory through system functionality and returns an empty
        /// response.
        /// </summary>
        public MakeDirResponse MakeDir(MakeDirRequest request)
        {
            this._device.SystemFunctionality.MakeDir(request.Dir);
            return new MakeDirResponse();
        }
        /// <summary>
        /// Reboot and StopApplication hand off to the device's own abstract implementations.
        /// </summary>
        public void Reboot()
        {
            this._device.Reboot();
        }
        public GetIPConfigResponse GetIPConfig(GetIPConfigRequest request)
        {
            throw new NotSupportedException();
        }
        public MemInfo GetResourceInfo(out DiscInfo discInfo)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Reads the clock's current UTC time and converts it to controller seconds with
        /// ToPecSpecificSeconds.
        /// </summary>
        public double GetSystemTimeUTC()
        {
            return this._device.TimeConverter.ToPecSpecificSeconds(this._device.DeviceClock.GetCurrentTimeUtc());
        }
        /// <summary>
        /// Reverses the GetSystemTimeUTC path: SecondsToTicks turns the seconds into ticks,
        /// ToPecSpecificTicks turns those into controller ticks, and the clock is reset to that
        /// value.
        /// </summary>
        public void SetSystemTimeUTC(double dTime)
        {
            this._device.DeviceClock.Reset(this._device.TimeConverter.ToPecSpecificTicks(this._device.TimeConverter.SecondsToTicks(dTime)));
        }
        public GetModuleInfoResponse GetModuleInfo(GetModuleInfoRequest request)
        {
            Modules modules = this._device.SystemFunctionality.GetModuleInfo();
            return new GetModuleInfoResponse(modules);
        }
        public GetControllerLoadResponse GetControllerLoad(GetControllerLoadRequest request)
        {
            return new GetControllerLoadResponse(this._device.SystemFunctionality.GetControllerLoad());
        }
        /// <summary>
        /// Returns an empty response without consulting the device.
        /// </summary>
        public GetWVUserEventsResponse GetWVUserEvents(GetWVUserEventsRequest request)
        {
            return new GetWVUserEventsResponse();
        }
        public bool TriggerLoadMeasurement()
        {
            return this._device.SystemFunctionality.TriggerLoadMeasurement();
        }
        /// <summary>
        /// The load measurement settings pass the raw request values straight to system
        /// functionality.
        /// </summary>
        public ConfigLoadMeasurementDurationResponse ConfigLoadMeasurementDuration(ConfigLoadMeasurementDurationRequest request)
        {
            this._device.SystemFunctionality.ConfigLoadMeasurementDuration(request.iMeasurementDuration);
            return new ConfigLoadMeasurementDurationResponse();
        }
        public ConfigLoadMeasurementIntervalResponse ConfigLoadMeasurementInterval(ConfigLoadMeasurementIntervalRequest request)
        {
            this._device.SystemFunctionality.ConfigLoadMeasurementInterval(request.iMeasurementInterval);
            return new ConfigLoadMeasurementIntervalResponse();
        }
        public uint FPGARead(uint address)
        {
            throw new NotSupportedException();
        }
        public void FPGAWrite(uint address, uint value)
        {
            throw new NotSupportedException();
        }
        public ApplicationInfo GetApplicationInfo()
        {
            return this._device.SystemFunctionality.GetApplicationInfo();
        }
        public void StopApplication()
        {
            this._device.StopApplication();
        }
        public ReadInfoBufferResponse ReadInfoBuffer(ReadInfoBufferRequest request)
        {
            // ToArray enumerates the buffer at once, so the response holds a snapshot taken at
            // call time.
            return new ReadInfoBufferResponse(this._device.InfoBuffer.ReadInfoBuffer().ToArray());
        }
        public void ClearInfoBuffer()
        {
            this._device.InfoBuffer.ClearInfoBuffer();
        }
        public LogBuffer ReadLogBuffer()
        {
            throw new NotSupportedException();
        }
        public GetDeviceTypeResponse GetDeviceType(GetDeviceTypeRequest request)
        {
            DeviceType retVal = new DeviceType
            {
                DeviceType1 = this._device.SystemFunctionality.DeviceType
            };
            return new GetDeviceTypeResponse(retVal);
        }
        public GetDeviceTypeOfIoResponse GetDeviceTypeOfIo(GetDeviceTypeOfIoRequest request)
        {
            throw new NotSupportedException();
        }
        public void UpdateAndRebootIo(int iLinkMask)
        {
            throw new NotSupportedException();
        }
        public CheckUpdateStatusResponse CheckUpdateStatus(CheckUpdateStatusRequest request)
        {
            throw new NotSupportedException();
        }
        public void RebootIo(int iLinkNumber, int iSector)
        {
            throw new NotSupportedException();
        }
        public GetCompleteDataResponse GetCompleteData(GetCompleteDataRequest request)
        {
            throw new NotSupportedException();
        }
        public GetScanDataResponse GetScanData(GetScanDataRequest request)
        {
            throw new NotSupportedException();
        }
        public string ReadMetaData()
        {
            throw new NotSupportedException();
        }
        public string ReadMetaDataOfIo(int iLinkNumber)
        {
            throw new NotSupportedException();
        }
        public WriteMetaDataResponse WriteMetaData(WriteMetaDataRequest request)
        {
            throw new NotSupportedException();
        }
        public WriteMetaDataForIoResponse WriteMetaDataForIo(WriteMetaDataForIoRequest request)
        {
            throw new NotSupportedException();
        }
        public string ReadCalibrationData(int iOffset, int iLength)
        {
            throw new NotSupportedException();
        }
        public string ReadCalibrationDataOfIo(int iLinkNumber, int iOffset, int iLength)
        {
            throw new NotSupportedException();
        }
        public WriteCalibrationDataResponse WriteCalibrationData(WriteCalibrationDataRequest request)
        {
            throw new NotSupportedException();
        }
        public WriteCalibrationDataForIoResponse WriteCalibrationDataForIo(WriteCalibrationDataForIoRequest request)
        {
            throw new NotSupportedException();
        }
        public void ResetSignalSaverSOData()
        {
            throw new NotSupportedException();
        }
        public void ClearEventBuffer()
        {
            this._device.EventProvider.ClearEventBuffer();
        }
        /// <summary>
        /// The plain and V11 buffer reads both call the same ReadEventBuffer with the client's last
        /// event counter; only the response type differs.
        /// </summary>
        public ReadEventBufferResponse ReadEventBuffer(ReadEventBufferRequest request)
        {
            return new ReadEventBufferResponse(this._device.EventProvider.ReadEventBuffer(request.uiLastEventCounter));
        }
        public ReadEventBufferV11Response ReadEventBufferV11(ReadEventBufferV11Request request)
        {
            return new ReadEventBufferV11Response(this._device.EventProvider.ReadEventBuffer(request.uiLastEventCounter));
        }
        public bool NewEventsAvailable(uint uiLastEventCounter)
        {
            return this._device.EventProvider.NewEventsAvailable(uiLastEventCounter);
        }
        /// <summary>
        /// Cast throws InvalidCastException if any listed event is not an EventPSE; the same holds
        /// for the pending-event operations below.
        /// </summary>
        public ReadEventListResponse ReadEventList(ReadEventListRequest request)
        {
            return new ReadEventListResponse(this._device.EventProvider.EventsList.Cast<EventPSE>().ToArray());
        }
        public ReadEventListV11Response ReadEventListV11(ReadEventListV11Request request)
        {
            return new ReadEventListV11Response(this._device.EventProvider.EventsList.Cast<EventPSE>().ToArray());
        }
        public GetPendingEventsResponse GetPendingEvents(GetPendingEventsRequest request)
        {
            return new GetPendingEventsResponse(this._device.EventProvider.PendingEventsList.Cast<EventPSE>().ToArray());
        }
        public GetPendingEventsV11Response GetPendingEventsV11(GetPendingEventsV11Request request)
        {
            return new GetPendingEventsV11Response(this._device.EventProvider.PendingEventsList.Cast<EventPSE>().ToArray());
        }
        public int GetTransRecTriggerChannel(TransRecTriggerChannel eChannel)
        {
            return this._device.TransientRecordersProvider.GetTransRecTriggerChannel(eChannel);
        }
        /// <summary>
        /// Lists the configuration of every transient recorder, in the order the provider yields
        /// them.
        /// </summary>
        public ListTransRecsResponse ListTransRecs(ListTransRecsRequest request)
        {
            return new ListTransRecsResponse(this._device.TransientRecordersProvider.TransientRecorders.Select(recorder => recorder.TransientRecorderConfiguration).ToArray());
        }
        /// <summary>
        /// The provider-wide UpdateConfiguration follows every single-recorder change; the Cfg
        /// variant does the same, while ConfigureTrendRec calls no such update.
        /// </summary>
        public ConfigureTransRecStdResponse ConfigureTransRecStd(ConfigureTransRecStdRequest request)
        {
            this._device.TransientRecordersProvider.GetTransientRecorder(request.uiRecorderId).Configure(request.ConfigStd);
            this._device.TransientRecordersProvider.UpdateConfiguration();
            return new ConfigureTransRecStdResponse();
        }
        public ConfigureTransRecCfgResponse ConfigureTransRecCfg(ConfigureTransRecCfgRequest request)
        {
            this._device.TransientRecordersProvider.GetTransientRecorder(request.uiRecorderId).Configure(request.ConfigCfg);
            this._device.TransientRecordersProvider.UpdateConfiguration();
            return new ConfigureTransRecCfgResponse();
        }
        /// <summary>
        /// A recorder set to write to file cannot be read from RAM and throws
        /// TransientRecorderUnavailable with its id; a RAM read passes zero as the file number.
        /// </summary>
        public TransRecRecord ReadTransRecRam(uint uiRecorderId)
        {
            var recorder = this._device.TransientRecordersProvider.GetTransientRecorder(uiRecorderId);
            if (recorder.TransientRecorderConfiguration.StaticConfig.bWriteToFile)
            {
                throw new TransientRecorderUnavailable(uiRecorderId.ToString(CultureInfo.InvariantCulture));
            }
            return recorder.ReadTransientRecord(DefaultDeleteRecordsResponse);
        }
        /// <summary>
        /// This mirrors ReadTransRecRam: only recorders that write to file accept this read, and
        /// the client's file number is passed through.
        /// </summary>
        public TransRecRecord ReadTransRecFile(uint uiRecorderId, uint uiFileNumber)
        {
            var recorder = this._device.TransientRecordersProvider.GetTransientRecorder(uiRecorderId);
            if (!recorder.TransientRecorderConfiguration.StaticConfig.bWriteToFile)
            {
                throw new TransientRecorderUnavailable(uiRecorderId.ToString(CultureInfo.InvariantCulture));
            }
            return recorder.ReadTransientRecord(uiFileNumber);
        }
        /// <summary>
        /// Clearing, triggering and cancelling each look up one recorder by id and act on it alone.
        /// </summary>
        public void ClearTransRec(uint uiRecorderId)
        {
            this._device.TransientRecordersProvider.GetTransientRecorder(uiRecorderId).ClearTransientRecorder();
        }
        /// <summary>
        /// Clears only the recorders set to write to file, and always returns zero however many
        /// were cleared.
        /// </summary>
        public uint DeleteTransRecFiles()
        {
            foreach (var recorder in this._device.TransientRecordersProvider.TransientRecorders.Where(recorder => recorder.TransientRecorderConfiguration.StaticConfig.bWriteToFile))
            {
                recorder.ClearTransientRecorder();
            }
            return DefaultDeleteRecordsResponse;
        }
        public void TriggerTransRec(uint uiRecorderId)
        {
            this._device.TransientRecordersProvider.GetTransientRecorder(uiRecorderId).TriggerTransientRecorder();
        }
        public void CancelTransRec(uint uiRecorderId)
        {
            this._device.TransientRecordersProvider.GetTransientRecorder(uiRecorderId).CancelTransientRecorder();
        }
        /// <summary>
        /// One timestamp is taken before the loop, so every value and the response time refer to
        /// the same instant. A null id is skipped and leaves a null entry at its index, which keeps
        /// results aligned with the request; for example, ids {5, null, 7} give entries for 5,
        /// nothing, then 7. The cold retain flag is passed to each lookup.
        /// </summary>
        public GetSignalValuesResponse GetSignalValues(GetSignalValuesRequest request)
        {
            var timestamp = this._device.DeviceClock.GetCurrentTimeUtc();
            var sigData = new BaseSignalInfo[request.sigReadIds.Length];
            for (int i = 0; i < request.sigReadIds.Length; i++)
            {
                var sigReadId = request.sigReadIds[i];
                if (sigReadId == null) continue;
                var signal = this._device.SignalsProvider.GetSignal((uint)sigReadId, request.bSigColdRetain);
                var value = signal.GetValue(timestamp);
                sigData[i] = new BaseSignalInfo
                                 {
                                     dValue = value,
                                     eType = signal.SignalInfo.DataType,
                                     uiGlobalId = (uint)sigReadId,
                                 };
            }
            return new GetSignalValuesResponse(this._device.TimeConverter.ToPecSpecificSeconds(timestamp), sigData);
        }
        /// <summary>
        /// Works like GetSignalValues, but without the cold retain flag and without the data type
        /// in each entry.
        /// </summary>
        public GetSignalValuesShortResponse GetSignalValuesShort(GetSignalValuesShortRequest request)
        {
            var timestamp = this._device.DeviceClock.GetCurrentTimeUtc();
            var sigData = new ShortSignalInfo[request.sigShortIds.Length];
            for (int i = 0; i < request.sigShortIds.Length; i++)
            {
                var sigShortId = request.sigShortIds[i];
                if (sigShortId == null) continue;
                var signal = this._device.SignalsProvider.GetSignal((uint)sigShortId);
                var value = signal.GetValue(timestamp);
                sigData[i] = new ShortSignalInfo
                                 {
                                     dValue = value,
                                     uiGlobalId = (uint)sigShortId,
                                 };
            }
            return new GetSignalValuesShortResponse(this._device.TimeConverter.ToPecSpecificSeconds(timestamp), sigData);
        }
        /// <summary>
        /// Returns one page of signals starting at the requested id; MoreSignalsAvailable is passed
        /// through so the client can request the next page. All values share one timestamp, read
        /// after the page is fetched.
        /// </summary>
        public GetAllSignalsResponse GetAllSignals(GetAllSignalsRequest request)
        {
            var signalsInfo = this._device.SignalsProvider.GetAllSignals(request.bSigInputSignals, request.uiSigStartSignalId);
            var timestamp = this._device.DeviceClock.GetCurrentTimeUtc();
            var signalInfos = new System.Collections.Generic.List<FullSignalInfo>();
            foreach (var signal in signalsInfo.Signals)
            {
                var info = signal.SignalInfo;
                signalInfos.Add(new FullSignalInfo
                {
                    bColdRetain = info.ColdRetain,
                    bWriteable = info.Writeable,
                    dDefaultValue =  info.DefaultValue,
                    dMax = info.MaxValue,
                    dMin = info.MinValue,
                    dStep = info.Step,
                    dValue = signal.GetValue(timestamp),
                    eType = info.DataType,
                    sName = info.Name,
                    sUnit = info.Unit,
                    uiGlobalId = info.GlobalId,
                    uiGroup = info.Group,
                    uiSize = info.DataSize,
                    uiSubGroup = info.SubGroup,
                });
            }
            return new GetAllSignalsResponse(this._device.TimeConverter.ToPecSpecificSeconds(timestamp), request.bSigInputSignals, signalInfos.ToArray(), signalsInfo.MoreSignalsAvailable);
        }
        /// <summary>
        /// Every signal is asked to store itself, even after one has failed. The result is false if
        /// any failed and true otherwise, including when there are no signals. For example, results
        /// true, false, true give false after all three calls.
        /// </summary>
        public bool StoreSignals()
        {
            bool retVal = true;
            foreach (var signal in this._device.SignalsProvider.Signals)
            {
                if (signal.StoreSignal())
                {
                    continue;
                }
                if (retVal)
                {
                    retVal = false;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Each entry carries both the requested value and the value SetValue reports as written,
        /// which can differ. The id comes from the signal's own info rather than from the request,
        /// and all writes share one timestamp.
        /// </summary>
        public SetSignalValuesResponse SetSignalValues(SetSignalValuesRequest request)
        {
            var timestamp = this._device.DeviceClock.GetCurrentTimeUtc();
            var sigData = new WriteSignalInfo[request.sigWriteData.Length];
            int i = 0;
            foreach (var requestSigWriteData in request.sigWriteData)
            {
                var signal = this._device.SignalsProvider.GetSignal(requestSigWriteData.uiGlobalId);
                sigData[i++] = new WriteSignalInfo
                                   {
                                       dValueToWrite = requestSigWriteData.dValue,
                                       dWrittenValue = signal.SetValue(timestamp, requestSigWriteData.dValue),
                                       eType = signal.SignalInfo.DataType,
                                       uiGlobalId = signal.SignalInfo.GlobalId,
                                   };
            }
            return new SetSignalValuesResponse(this._device.TimeConverter.ToPecSpecificSeconds(timestamp), sigData);
        }
        public ListTrendRecsResponse ListTrendRecs(ListTrendRecsRequest request)
        {
            return new ListTrendRecsResponse(this._device.TrendingRecordersProvider.TrendingRecoders.Select(recorder => recorder.TrendingRecorderConfiguration).ToArray());
        }
        /// <summary>
        /// Unlike the transient variants, no provider-wide update follows this configure call.
        /// </summary>
        public ConfigureTrendRecResponse ConfigureTrendRec(ConfigureTrendRecRequest request)
        {
            this._device.TrendingRecordersProvider.GetTrendingRecoder(request.uiRecorderId).Configure(request.Config);
            return new ConfigureTrendRecResponse();
        }
        /// <summary>
        /// The previous buffer number goes to the recorder, which decides what to return from it.
        /// </summary>
        public TrendRecRecord ReadTrendRec(uint uiRecorderId, uint uiPrevBufferNumber)
        {
            return this._device.TrendingRecordersProvider.GetTrendingRecoder(uiRecorderId).ReadTrendingRecords(uiPrevBufferNumber);
        }
        public void ClearTrendRec(uint uiRecorderId)
        {
            this._device.TrendingRecordersProvider.GetTrendingRecoder(uiRecorderId).ClearTrendingRecorder();
        }
        #endregion
        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public string DeviceId { get; protected set; }
        /// <summary>
        /// Repeated calls after a success do nothing. If device initialization throws, the flag
        /// stays false and a later call tries again.
        /// </summary>
        public void Initialize()
        {
            if (this._initialized)
            {
                return;
            }
            this._device.Initialize();
            _initialized = true;
        }

        public ISoapConfiguration SoapConfiguration
        {
            get { return _configuration; }
            set
            {
                // Keeps the constructor's rule that the configuration is never null.
                if (value == null) throw new ArgumentNullException("value");
                this._configuration = value;
            }
        }

        /// <summary>
        /// Because the contract owns the device, disposing the contract disposes the device too.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this._device.Dispose();
            }
        }
        #endregion
    }
}
