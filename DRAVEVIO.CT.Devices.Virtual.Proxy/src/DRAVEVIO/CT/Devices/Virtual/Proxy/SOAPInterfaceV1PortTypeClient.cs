using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
namespace DRAVEVIO.CT.Devices.Virtual.Proxy {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SOAPInterfaceV1PortTypeClient : System.ServiceModel.ClientBase<SOAPInterfaceV1PortType>, SOAPInterfaceV1PortType {
        
        public SOAPInterfaceV1PortTypeClient() {
        }
        
        public SOAPInterfaceV1PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SOAPInterfaceV1PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SOAPInterfaceV1PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SOAPInterfaceV1PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int GetErrorCodeValue(ErrorCode eErrorCode) {
            return base.Channel.GetErrorCodeValue(eErrorCode);
        }
        
        public int GetSubErrorCodeValue(SubErrorCode eSubErrorCode) {
            return base.Channel.GetSubErrorCodeValue(eSubErrorCode);
        }
        
        public ExceptionData GetExceptionData() {
            return base.Channel.GetExceptionData();
        }
        
        public GlobalIdExceptionData GetGlobalIdExceptionData() {
            return base.Channel.GetGlobalIdExceptionData();
        }
        
        public ChannelExceptionData GetChannelExceptionData() {
            return base.Channel.GetChannelExceptionData();
        }
        
        public ModeExceptionData GetModeExceptionData() {
            return base.Channel.GetModeExceptionData();
        }
        
        public RangeExceptionData GetRangeExceptionData() {
            return base.Channel.GetRangeExceptionData();
        }
        
        public TypeExceptionData GetTypeExceptionData() {
            return base.Channel.GetTypeExceptionData();
        }
        
        public FileExceptionData GetFileExceptionData() {
            return base.Channel.GetFileExceptionData();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetControllerTypeResponse SOAPInterfaceV1PortType.GetControllerType(GetControllerTypeRequest request) {
            return base.Channel.GetControllerType(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReleaseResponse SOAPInterfaceV1PortType.GetRelease(GetReleaseRequest request) {
            return base.Channel.GetRelease(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSoapInfoResponse SOAPInterfaceV1PortType.GetSoapInfo(GetSoapInfoRequest request) {
            return base.Channel.GetSoapInfo(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MakeDirResponse SOAPInterfaceV1PortType.MakeDir(MakeDirRequest request) {
            return base.Channel.MakeDir(request);
        }
        
        public void Reboot() {
            base.Channel.Reboot();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIPConfigResponse SOAPInterfaceV1PortType.GetIPConfig(GetIPConfigRequest request) {
            return base.Channel.GetIPConfig(request);
        }
        
        public MemInfo GetResourceInfo(out DiscInfo DiscInfo) {
            return base.Channel.GetResourceInfo(out DiscInfo);
        }
        
        public double GetSystemTimeUTC() {
            return base.Channel.GetSystemTimeUTC();
        }
        
        public void SetSystemTimeUTC(double dTime) {
            base.Channel.SetSystemTimeUTC(dTime);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetModuleInfoResponse SOAPInterfaceV1PortType.GetModuleInfo(GetModuleInfoRequest request) {
            return base.Channel.GetModuleInfo(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetControllerLoadResponse SOAPInterfaceV1PortType.GetControllerLoad(GetControllerLoadRequest request) {
            return base.Channel.GetControllerLoad(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWVUserEventsResponse SOAPInterfaceV1PortType.GetWVUserEvents(GetWVUserEventsRequest request) {
            return base.Channel.GetWVUserEvents(request);
        }
        
        public bool TriggerLoadMeasurement() {
            return base.Channel.TriggerLoadMeasurement();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigLoadMeasurementDurationResponse SOAPInterfaceV1PortType.ConfigLoadMeasurementDuration(ConfigLoadMeasurementDurationRequest request) {
            return base.Channel.ConfigLoadMeasurementDuration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigLoadMeasurementIntervalResponse SOAPInterfaceV1PortType.ConfigLoadMeasurementInterval(ConfigLoadMeasurementIntervalRequest request) {
            return base.Channel.ConfigLoadMeasurementInterval(request);
        }
        
        public uint FPGARead(uint address) {
            return base.Channel.FPGARead(address);
        }
        
        public void FPGAWrite(uint address, uint value) {
            base.Channel.FPGAWrite(address, value);
        }
        
        public ApplicationInfo GetApplicationInfo() {
            return base.Channel.GetApplicationInfo();
        }
        
        public void StopApplication() {
            base.Channel.StopApplication();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadInfoBufferResponse SOAPInterfaceV1PortType.ReadInfoBuffer(ReadInfoBufferRequest request) {
            return base.Channel.ReadInfoBuffer(request);
        }
        
        public void ClearInfoBuffer() {
            base.Channel.ClearInfoBuffer();
        }
        
        public LogBuffer ReadLogBuffer() {
            return base.Channel.ReadLogBuffer();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceTypeResponse SOAPInterfaceV1PortType.GetDeviceType(GetDeviceTypeRequest request) {
            return base.Channel.GetDeviceType(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceTypeOfIoResponse SOAPInterfaceV1PortType.GetDeviceTypeOfIo(GetDeviceTypeOfIoRequest request) {
            return base.Channel.GetDeviceTypeOfIo(request);
        }
        
        public void UpdateAndRebootIo(int iLinkMask) {
            base.Channel.UpdateAndRebootIo(iLinkMask);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckUpdateStatusResponse SOAPInterfaceV1PortType.CheckUpdateStatus(CheckUpdateStatusRequest request) {
            return base.Channel.CheckUpdateStatus(request);
        }
        
        public void RebootIo(int iLinkNumber, int iSector) {
            base.Channel.RebootIo(iLinkNumber, iSector);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCompleteDataResponse SOAPInterfaceV1PortType.GetCompleteData(GetCompleteDataRequest request) {
            return base.Channel.GetCompleteData(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetScanDataResponse SOAPInterfaceV1PortType.GetScanData(GetScanDataRequest request) {
            return base.Channel.GetScanData(request);
        }
        
        public string ReadMetaData() {
            return base.Channel.ReadMetaData();
        }
        
        public string ReadMetaDataOfIo(int iLinkNumber) {
            return base.Channel.ReadMetaDataOfIo(iLinkNumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WriteMetaDataResponse SOAPInterfaceV1PortType.WriteMetaData(WriteMetaDataRequest request) {
            return base.Channel.WriteMetaData(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WriteMetaDataForIoResponse SOAPInterfaceV1PortType.WriteMetaDataForIo(WriteMetaDataForIoRequest request) {
            return base.Channel.WriteMetaDataForIo(request);
        }
        
        public string ReadCalibrationData(int iOffset, int iLength) {
            return base.Channel.ReadCalibrationData(iOffset, iLength);
        }
        
        public string ReadCalibrationDataOfIo(int iLinkNumber, int iOffset, int iLength) {
            return base.Channel.ReadCalibrationDataOfIo(iLinkNumber, iOffset, iLength);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WriteCalibrationDataResponse SOAPInterfaceV1PortType.WriteCalibrationData(WriteCalibrationDataRequest request) {
            return base.Channel.WriteCalibrationData(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WriteCalibrationDataForIoResponse SOAPInterfaceV1PortType.WriteCalibrationDataForIo(WriteCalibrationDataForIoRequest request) {
            return base.Channel.WriteCalibrationDataForIo(request);
        }
        
        public void ResetSignalSaverSOData() {
            base.Channel.ResetSignalSaverSOData();
        }
        
        public void ClearEventBuffer() {
            base.Channel.ClearEventBuffer();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadEventBufferResponse SOAPInterfaceV1PortType.ReadEventBuffer(ReadEventBufferRequest request) {
            return base.Channel.ReadEventBuffer(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadEventBufferV11Response SOAPInterfaceV1PortType.ReadEventBufferV11(ReadEventBufferV11Request request) {
            return base.Channel.ReadEventBufferV11(request);
        }
        
        public bool NewEventsAvailable(uint uiLastEventCounter) {
            return base.Channel.NewEventsAvailable(uiLastEventCounter);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadEventListResponse SOAPInterfaceV1PortType.ReadEventList(ReadEventListRequest request) {
            return base.Channel.ReadEventList(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadEventListV11Response SOAPInterfaceV1PortType.ReadEventListV11(ReadEventListV11Request request) {
            return base.Channel.ReadEventListV11(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPendingEventsResponse SOAPInterfaceV1PortType.GetPendingEvents(GetPendingEventsRequest request) {
            return base.Channel.GetPendingEvents(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPendingEventsV11Response SOAPInterfaceV1PortType.GetPendingEventsV11(GetPendingEventsV11Request request) {
            return base.Channel.GetPendingEventsV11(request);
        }
        
        public int GetTransRecTriggerChannel(TransRecTriggerChannel eChannel) {
            return base.Channel.GetTransRecTriggerChannel(eChannel);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListTransRecsResponse SOAPInterfaceV1PortType.ListTransRecs(ListTransRecsRequest request) {
            return base.Channel.ListTransRecs(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigureTransRecStdResponse SOAPInterfaceV1PortType.ConfigureTransRecStd(ConfigureTransRecStdRequest request) {
            return base.Channel.ConfigureTransRecStd(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigureTransRecCfgResponse SOAPInterfaceV1PortType.ConfigureTransRecCfg(ConfigureTransRecCfgRequest request) {
            return base.Channel.ConfigureTransRecCfg(request);
        }
        
        public TransRecRecord ReadTransRecRam(uint uiRecorderId) {
            return base.Channel.ReadTransRecRam(uiRecorderId);
        }
        
        public TransRecRecord ReadTransRecFile(uint uiRecorderId, uint uiFileNumber) {
            return base.Channel.ReadTransRecFile(uiRecorderId, uiFileNumber);
        }
        
        public void ClearTransRec(uint uiRecorderId) {
            base.Channel.ClearTransRec(uiRecorderId);
        }
        
        public uint DeleteTransRecFiles() {
            return base.Channel.DeleteTransRecFiles();
        }
        
        public void TriggerTransRec(uint uiRecorderId) {
            base.Channel.TriggerTransRec(uiRecorderId);
        }

        public void CancelTransRec(uint uiRecorderId) {
            base.Channel.CancelTransRec(uiRecorderId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSignalValuesResponse SOAPInterfaceV1PortType.GetSignalValues(GetSignalValuesRequest request) {
            return base.Channel.GetSignalValues(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSignalValuesShortResponse SOAPInterfaceV1PortType.GetSignalValuesShort(GetSignalValuesShortRequest request) {
            return base.Channel.GetSignalValuesShort(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllSignalsResponse SOAPInterfaceV1PortType.GetAllSignals(GetAllSignalsRequest request) {
            return base.Channel.GetAllSignals(request);
        }
        
        public bool StoreSignals() {
            return base.Channel.StoreSignals();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetSignalValuesResponse SOAPInterfaceV1PortType.SetSignalValues(SetSignalValuesRequest request) {
            return base.Channel.SetSignalValues(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListTrendRecsResponse SOAPInterfaceV1PortType.ListTrendRecs(ListTrendRecsRequest request) {
            return base.Channel.ListTrendRecs(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigureTrendRecResponse SOAPInterfaceV1PortType.ConfigureTrendRec(ConfigureTrendRecRequest request) {
            return base.Channel.ConfigureTrendRec(request);
        }
        
        public TrendRecRecord ReadTrendRec(uint uiRecorderId, uint uiPrevBufferNumber) {
            return base.Channel.ReadTrendRec(uiRecorderId, uiPrevBufferNumber);
        }
        
        public void ClearTrendRec(uint uiRecorderId) {
            base.Channel.ClearTrendRec(uiRecorderId);
        }
        
        public string GetControllerType() {
            GetControllerTypeRequest inValue = new GetControllerTypeRequest();
            GetControllerTypeResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetControllerType(inValue);
            return retVal.ControllerType;
        }
        
        public string GetRelease() {
            GetReleaseRequest inValue = new GetReleaseRequest();
            GetReleaseResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetRelease(inValue);
            return retVal.Release;
        }
        
        public string GetSoapInfo(out int iNumberOfSockets, out int iTimeout) {
            GetSoapInfoRequest inValue = new GetSoapInfoRequest();
            GetSoapInfoResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetSoapInfo(inValue);
            iNumberOfSockets = retVal.iNumberOfSockets;
            iTimeout = retVal.iTimeout;
            return retVal.sVersion;
        }
        
        public void MakeDir(string Dir) {
            MakeDirRequest inValue = new MakeDirRequest();
            inValue.Dir = Dir;
            ((SOAPInterfaceV1PortType)(this)).MakeDir(inValue);
        }
        
        public IPPortConfig[] GetIPConfig(out IPGatewayConfig IPGatewayConfig) {
            GetIPConfigRequest inValue = new GetIPConfigRequest();
            GetIPConfigResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetIPConfig(inValue);
            IPGatewayConfig = retVal.IPGatewayConfig;
            return retVal.IPPortConfig;
        }
        
        public Modules GetModuleInfo() {
            GetModuleInfoRequest inValue = new GetModuleInfoRequest();
            GetModuleInfoResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetModuleInfo(inValue);
            return retVal.Modules;
        }
        
        public ControllerLoad GetControllerLoad() {
            GetControllerLoadRequest inValue = new GetControllerLoadRequest();
            GetControllerLoadResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetControllerLoad(inValue);
            return retVal.LoadStatistics;
        }
        
        public WVUserEvents GetWVUserEvents() {
            GetWVUserEventsRequest inValue = new GetWVUserEventsRequest();
            GetWVUserEventsResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetWVUserEvents(inValue);
            return retVal.WVUserEvents;
        }

        public void ConfigLoadMeasurementDuration(int iMeasurementDuration) {
            ConfigLoadMeasurementDurationRequest inValue = new ConfigLoadMeasurementDurationRequest();
            inValue.iMeasurementDuration = iMeasurementDuration;
            ((SOAPInterfaceV1PortType)(this)).ConfigLoadMeasurementDuration(inValue);
        }
        
        public void ConfigLoadMeasurementInterval(int iMeasurementInterval) {
            ConfigLoadMeasurementIntervalRequest inValue = new ConfigLoadMeasurementIntervalRequest();
            inValue.iMeasurementInterval = iMeasurementInterval;
            ((SOAPInterfaceV1PortType)(this)).ConfigLoadMeasurementInterval(inValue);
        }
        
        public IBEntry[] ReadInfoBuffer() {
            ReadInfoBufferRequest inValue = new ReadInfoBufferRequest();
            ReadInfoBufferResponse retVal = ((SOAPInterfaceV1PortType)(this)).ReadInfoBuffer(inValue);
            return retVal.pInfoBuffer;
        }
        
        public DeviceType GetDeviceType() {
            GetDeviceTypeRequest inValue = new GetDeviceTypeRequest();
            GetDeviceTypeResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetDeviceType(inValue);
            return retVal.pDeviceType;
        }
        
        public DeviceType GetDeviceTypeOfIo(int iLinkNumber) {
            GetDeviceTypeOfIoRequest inValue = new GetDeviceTypeOfIoRequest();
            inValue.iLinkNumber = iLinkNumber;
            GetDeviceTypeOfIoResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetDeviceTypeOfIo(inValue);
            return retVal.pDeviceType;
        }
        
        public DeviceLinkStatusEntry[] CheckUpdateStatus() {
            CheckUpdateStatusRequest inValue = new CheckUpdateStatusRequest();
            CheckUpdateStatusResponse retVal = ((SOAPInterfaceV1PortType)(this)).CheckUpdateStatus(inValue);
            return retVal.pDeviceLinks;
        }
        
        public CompleteData GetCompleteData() {
            GetCompleteDataRequest inValue = new GetCompleteDataRequest();
            GetCompleteDataResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetCompleteData(inValue);
            return retVal.CompleteData;
        }
        
        public ScanData GetScanData() {
            GetScanDataRequest inValue = new GetScanDataRequest();
            GetScanDataResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetScanData(inValue);
            return retVal.ScanData;
        }
        
        public void WriteMetaData(string pMetaData) {
            WriteMetaDataRequest inValue = new WriteMetaDataRequest();
            inValue.pMetaData = pMetaData;
            ((SOAPInterfaceV1PortType)(this)).WriteMetaData(inValue);
        }
        
        public void WriteMetaDataForIo(int iLinkNumber, string pMetaData) {
            WriteMetaDataForIoRequest inValue = new WriteMetaDataForIoRequest();
            inValue.iLinkNumber = iLinkNumber;
            inValue.pMetaData = pMetaData;
            ((SOAPInterfaceV1PortType)(this)).WriteMetaDataForIo(inValue);
        }
        
        public void WriteCalibrationData(int iOffset, string pCalibrationData) {
            WriteCalibrationDataRequest inValue = new WriteCalibrationDataRequest();
            inValue.iOffset = iOffset;
            inValue.pCalibrationData = pCalibrationData;
            ((SOAPInterfaceV1PortType)(this)).WriteCalibrationData(inValue);
        }
        
        public void WriteCalibrationDataForIo(int iLinkNumber, int iOffset, string pCalibrationData) {
            WriteCalibrationDataForIoRequest inValue = new WriteCalibrationDataForIoRequest();
            inValue.iLinkNumber = iLinkNumber;
            inValue.iOffset = iOffset;
            inValue.pCalibrationData = pCalibrationData;
            ((SOAPInterfaceV1PortType)(this)).WriteCalibrationDataForIo(inValue);
        }
        
        public EventVectorEB ReadEventBuffer(uint uiLastEventCounter, bool bDetailed) {
            ReadEventBufferRequest inValue = new ReadEventBufferRequest();
            inValue.uiLastEventCounter = uiLastEventCounter;
            inValue.bDetailed = bDetailed;
            ReadEventBufferResponse retVal = ((SOAPInterfaceV1PortType)(this)).ReadEventBuffer(inValue);
            return retVal.pEventBuffer;
        }
        
        public EventVectorEB ReadEventBufferV11(uint uiLastEventCounter, bool bDetailed) {
            ReadEventBufferV11Request inValue = new ReadEventBufferV11Request();
            inValue.uiLastEventCounter = uiLastEventCounter;
            inValue.bDetailed = bDetailed;
            ReadEventBufferV11Response retVal = ((SOAPInterfaceV1PortType)(this)).ReadEventBufferV11(inValue);
            return retVal.pEventBuffer;
        }
        
        public EventPSE[] ReadEventList() {
            ReadEventListRequest inValue = new ReadEventListRequest();
            ReadEventListResponse retVal = ((SOAPInterfaceV1PortType)(this)).ReadEventList(inValue);
            return retVal.pEvents;
        }
        
        public EventPSE[] ReadEventListV11() {
            ReadEventListV11Request inValue = new ReadEventListV11Request();
            ReadEventListV11Response retVal = ((SOAPInterfaceV1PortType)(this)).ReadEventListV11(inValue);
            return retVal.pEvents;
        }
        
        public EventPSE[] GetPendingEvents(bool bDetailed) {
            GetPendingEventsRequest inValue = new GetPendingEventsRequest();
            inValue.bDetailed = bDetailed;
            GetPendingEventsResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetPendingEvents(inValue);
            return retVal.pEvents;
        }
        
        public EventPSE[] GetPendingEventsV11(bool bDetailed) {
            GetPendingEventsV11Request inValue = new GetPendingEventsV11Request();
            inValue.bDetailed = bDetailed;
            GetPendingEventsV11Response retVal = ((SOAPInterfaceV1PortType)(this)).GetPendingEventsV11(inValue);
            return retVal.pEvents;
        }
        
        public TransRec[] ListTransRecs() {
            ListTransRecsRequest inValue = new ListTransRecsRequest();
            ListTransRecsResponse retVal = ((SOAPInterfaceV1PortType)(this)).ListTransRecs(inValue);
            return retVal.TransRec;
        }
        
        public void ConfigureTransRecStd(uint uiRecorderId, TransRecConfigStd ConfigStd) {
            ConfigureTransRecStdRequest inValue = new ConfigureTransRecStdRequest();
            inValue.uiRecorderId = uiRecorderId;
            inValue.ConfigStd = ConfigStd;
            ((SOAPInterfaceV1PortType)(this)).ConfigureTransRecStd(inValue);
        }
        
        public void ConfigureTransRecCfg(uint uiRecorderId, TransRecConfigCfg ConfigCfg) {
            ConfigureTransRecCfgRequest inValue = new ConfigureTransRecCfgRequest();
            inValue.uiRecorderId = uiRecorderId;
            inValue.ConfigCfg = ConfigCfg;
            ((SOAPInterfaceV1PortType)(this)).ConfigureTransRecCfg(inValue);
        }
        
        public double GetSignalValues(System.Nullable<uint>[] sigReadIds, bool bSigColdRetain, out BaseSignalInfo[] sigReadData) {
            GetSignalValuesRequest inValue = new GetSignalValuesRequest();
            inValue.sigReadIds = sigReadIds;
            inValue.bSigColdRetain = bSigColdRetain;
            GetSignalValuesResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetSignalValues(inValue);
            sigReadData = retVal.sigReadData;
            return retVal.dTimestamp;
        }
        
        public double GetSignalValuesShort(System.Nullable<uint>[] sigShortIds, out ShortSignalInfo[] sigReadShortData) {
            GetSignalValuesShortRequest inValue = new GetSignalValuesShortRequest();
            inValue.sigShortIds = sigShortIds;
            GetSignalValuesShortResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetSignalValuesShort(inValue);
            sigReadShortData = retVal.sigReadShortData;
            return retVal.dTimestamp;
        }

        public double GetAllSignals(bool bSigInputSignals, uint uiSigStartSignalId, out bool bInputSignals, out FullSignalInfo[] sigData, out bool bMoreSignalsAvailable) {
            GetAllSignalsRequest inValue = new GetAllSignalsRequest();
            inValue.bSigInputSignals = bSigInputSignals;
            inValue.uiSigStartSignalId = uiSigStartSignalId;
            GetAllSignalsResponse retVal = ((SOAPInterfaceV1PortType)(this)).GetAllSignals(inValue);
            bInputSignals = retVal.bInputSignals;
            sigData = retVal.sigData;
            bMoreSignalsAvailable = retVal.bMoreSignalsAvailable;
            return retVal.dTimestamp;
        }
        
        public double SetSignalValues(BaseSignalInfo[] sigWriteData, out WriteSignalInfo[] sigWriteData1) {
            SetSignalValuesRequest inValue = new SetSignalValuesRequest();
            inValue.sigWriteData = sigWriteData;
            SetSignalValuesResponse retVal = ((SOAPInterfaceV1PortType)(this)).SetSignalValues(inValue);
            sigWriteData1 = retVal.sigWriteData;
            return retVal.dTimestamp;
        }
        
        public TrendRec[] ListTrendRecs() {
            ListTrendRecsRequest inValue = new ListTrendRecsRequest();
            ListTrendRecsResponse retVal = ((SOAPInterfaceV1PortType)(this)).ListTrendRecs(inValue);
            return retVal.TrendRec;
        }
        
        public void ConfigureTrendRec(uint uiRecorderId, TrendRecConfig Config) {
            ConfigureTrendRecRequest inValue = new ConfigureTrendRecRequest();
            inValue.uiRecorderId = uiRecorderId;
            inValue.Config = Config;
            ((SOAPInterfaceV1PortType)(this)).ConfigureTrendRec(inValue);
        }
    }
}
