namespace DRAVEVIO.CT.Devices.Virtual.Proxy {
    using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:pecv1-webservices", ConfigurationName="SOAPInterfaceV1PortType")]
    public interface SOAPInterfaceV1PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="iValue")]
        int GetErrorCodeValue(ErrorCode eErrorCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="iValue")]
        int GetSubErrorCodeValue(SubErrorCode eSubErrorCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ChannelExceptionData")]
        ChannelExceptionData GetChannelExceptionData();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="FileExceptionData")]
        FileExceptionData GetFileExceptionData();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ExceptionData")]
        ExceptionData GetExceptionData();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GlobalIdExceptionData")]
        GlobalIdExceptionData GetGlobalIdExceptionData();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ModeExceptionData")]
        ModeExceptionData GetModeExceptionData();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="RangeExceptionData")]
        RangeExceptionData GetRangeExceptionData();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TypeExceptionData")]
        TypeExceptionData GetTypeExceptionData();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ControllerType")]
        GetControllerTypeResponse GetControllerType(GetControllerTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="dTimestamp")]
        GetSignalValuesResponse GetSignalValues(GetSignalValuesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Release")]
        GetReleaseResponse GetRelease(GetReleaseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="sVersion")]
        GetSoapInfoResponse GetSoapInfo(GetSoapInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MakeDirResponse MakeDir(MakeDirRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void Reboot();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="IPPortConfig")]
        GetIPConfigResponse GetIPConfig(GetIPConfigRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="MemInfo")]
        MemInfo GetResourceInfo(out DiscInfo DiscInfo);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="dTime")]
        double GetSystemTimeUTC();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        void SetSystemTimeUTC(double dTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Modules")]
        GetModuleInfoResponse GetModuleInfo(GetModuleInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="LoadStatistics")]
        GetControllerLoadResponse GetControllerLoad(GetControllerLoadRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="WVUserEvents")]
        GetWVUserEventsResponse GetWVUserEvents(GetWVUserEventsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="bSuccess")]
        bool TriggerLoadMeasurement();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        ConfigLoadMeasurementDurationResponse ConfigLoadMeasurementDuration(ConfigLoadMeasurementDurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        ConfigLoadMeasurementIntervalResponse ConfigLoadMeasurementInterval(ConfigLoadMeasurementIntervalRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="value")]
        uint FPGARead(uint address);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        void FPGAWrite(uint address, uint value);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ApplicationInfo")]
        ApplicationInfo GetApplicationInfo();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void StopApplication();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pInfoBuffer")]
        ReadInfoBufferResponse ReadInfoBuffer(ReadInfoBufferRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ClearInfoBuffer();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="LogBuffer")]
        LogBuffer ReadLogBuffer();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pDeviceType")]
        GetDeviceTypeResponse GetDeviceType(GetDeviceTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pDeviceType")]
        GetDeviceTypeOfIoResponse GetDeviceTypeOfIo(GetDeviceTypeOfIoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void UpdateAndRebootIo(int iLinkMask);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pDeviceLinks")]
        CheckUpdateStatusResponse CheckUpdateStatus(CheckUpdateStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        void RebootIo(int iLinkNumber, int iSector);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CompleteData")]
        GetCompleteDataResponse GetCompleteData(GetCompleteDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ScanData")]
        GetScanDataResponse GetScanData(GetScanDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pMetaData")]
        string ReadMetaData();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pMetaData")]
        string ReadMetaDataOfIo(int iLinkNumber);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        WriteMetaDataResponse WriteMetaData(WriteMetaDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        WriteMetaDataForIoResponse WriteMetaDataForIo(WriteMetaDataForIoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pCalibrationData")]
        string ReadCalibrationData(int iOffset, int iLength);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pCalibrationData")]
        string ReadCalibrationDataOfIo(int iLinkNumber, int iOffset, int iLength);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        WriteCalibrationDataResponse WriteCalibrationData(WriteCalibrationDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        WriteCalibrationDataForIoResponse WriteCalibrationDataForIo(WriteCalibrationDataForIoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ResetSignalSaverSOData();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ClearEventBuffer();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pEventBuffer")]
        ReadEventBufferResponse ReadEventBuffer(ReadEventBufferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pEventBuffer")]
        ReadEventBufferV11Response ReadEventBufferV11(ReadEventBufferV11Request request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="bNewEventsAvailable")]
        bool NewEventsAvailable(uint uiLastEventCounter);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pEvents")]
        ReadEventListResponse ReadEventList(ReadEventListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pEvents")]
        ReadEventListV11Response ReadEventListV11(ReadEventListV11Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pEvents")]
        GetPendingEventsResponse GetPendingEvents(GetPendingEventsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pEvents")]
        GetPendingEventsV11Response GetPendingEventsV11(GetPendingEventsV11Request request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="iValue")]
        int GetTransRecTriggerChannel(TransRecTriggerChannel eChannel);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TransRec")]
        ListTransRecsResponse ListTransRecs(ListTransRecsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ConfigureTransRecStdResponse ConfigureTransRecStd(ConfigureTransRecStdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ConfigureTransRecCfgResponse ConfigureTransRecCfg(ConfigureTransRecCfgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TransRecRecordRam")]
        TransRecRecord ReadTransRecRam(uint uiRecorderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TransRecRecordFile")]
        TransRecRecord ReadTransRecFile(uint uiRecorderId, uint uiFileNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ClearTransRec(uint uiRecorderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="uiNumDeletedFiles")]
        uint DeleteTransRecFiles();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void TriggerTransRec(uint uiRecorderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void CancelTransRec(uint uiRecorderId);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="dTimestamp")]
        GetSignalValuesShortResponse GetSignalValuesShort(GetSignalValuesShortRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="dTimestamp")]
        GetAllSignalsResponse GetAllSignals(GetAllSignalsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="bSigStoreSuccess")]
        bool StoreSignals();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="dTimestamp")]
        SetSignalValuesResponse SetSignalValues(SetSignalValuesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TrendRecConfig")]
        ListTrendRecsResponse ListTrendRecs(ListTrendRecsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ConfigureTrendRecResponse ConfigureTrendRec(ConfigureTrendRecRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TrendRecRecord")]
        TrendRecRecord ReadTrendRec(uint uiRecorderId, uint uiPrevBufferNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseApplicationInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ClearTrendRec(uint uiRecorderId);
    }
}
