// Wire types of the controller's SOAP interface (namespace urn:pecv1-webservices) that the global
// svcutil types of PEDev1Service.cs refer to: the sub error code carried in every fault and
// ExceptionData, the exception data kinds and the transient recorder signal configuration.
#pragma warning disable

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public enum SubErrorCode {
    SoapNoFault,
    SoapOutOfMemoryFault,
    SoapInternalErrorFault,
    SoapTransRecRecorderIdFault,
    SoapTransRecGetPseDrvFault,
    SoapTransRecGetRecorderDataFault,
    SoapTransRecConfigWhileRecordingFault,
    SoapTransRecConfigNumSamplesFault,
    SoapTransRecConfigNumPretrigFault,
    SoapTransRecConfigNumDecFault,
    SoapTransRecConfigModeFault,
    SoapTransRecConfigTriggerArraySizeFault,
    SoapTransRecConfigSignalArraySizeFault,
    SoapTransRecConfigGlobalIdFault,
    SoapTransRecConfigChannelFault,
    SoapTransRecResetNotFullFault,
    SoapTransRecResetWriteToFileFault,
    SoapTransRecReadNotFullFault,
    SoapTransRecReadFilenameFault,
    SoapTransRecReadFileOpenFault,
    SoapTransRecReadFileReadFault,
    SoapTransRecReadFileReadBufferFault,
    SoapTransRecReadFileCloseFault,
    SoapTransRecDeleteFileFault,
    SoapTransRecTriggerFault,
    SoapTransRecCancelFault,
    SoapSignalGetPseDrvFault,
    SoapSignalValueNotAvailableFault,
    SoapSignalGlobalIdFault,
    SoapSignalTypeMismatchFault,
    SoapSignalReadColdRetainFileFault,
    SoapControllerGetLoadStatFault,
    SoapControllerPSSRemoveFault,
    SoapControllerMakeDirFault,
    SoapControllerRebootFault,
    SoapControllerMACAddressFault,
    SoapControllerIPAddressFault,
    SoapControllerGatewayAddressFault,
    SoapControllerMemInfoFault,
    SoapControllerDiscSpaceFault,
    SoapControllerAppDiscSpaceFault,
    SoapControllerFpgaDiscSpaceFault,
    SoapControllerDataDiscSpaceFault,
    SoapControllerDiscSpaceInfoFault,
    SoapControllerNoTimestampFault,
    SoapControllerSetTimeFault,
    SoapControllerFPGAReadFault,
    SoapControllerFPGAWriteFault,
    SoapEventClearEventBufferFault,
    SoapEventGetModelDriverFault,
    SoapInfoBufferUninitializedFault,
    SoapInfoBufferReadFault,
    SoapInfoBufferClearFault,
    SoapApplicationCAStopFault,
    SoapApplicationControlITStopFault,
    SoapApplicationNoAppFault,
    SoapApplicationNoFPGAInfoFault,
    SoapTrendRecGetManagerFault,
    SoapTrendRecRecorderIdFault,
    SoapTrendRecConfigChannelFault,
    SoapTrendRecConfigNumSamplesFault,
    SoapTrendRecConfigNumDecFault,
    SoapTrendRecConfigGlobalIdFault,
    SoapTrendRecConfigSignalArraySizeFault,
    SoapTrendRecReadNoBufferAvailableFault,
    SoapTrendRecReadBufferOverwrittenWhileCopyingFault,
    SoapTrendRecReadBufferNoLongerAvailableFault,
    SoapTrendRecReadBufferNotYetAvailableFault,
    SoapTrendRecReadBufferCurrentlyWrittenByBlockFault,
    SoapRMSaveConfigFault,
    SoapRMGetInstanceFault,
    SoapDeviceDiagnosticsReadLogBufferFault,
    SoapDeviceReportingMemoryFault,
    SoapDeviceReportingSingletonFault,
    SoapDeviceReportingTimeoutFault,
    SoapDeviceReportingXmlFormatFault,
    SoapDeviceReportingXmlParserFault,
    SoapDeviceReportingInvalidLinkFault,
    SoapDeviceReportingRetrieveIdFault,
    SoapDeviceReportingRetrieveIpFault,
    SoapDeviceReportingFpgaFileConfigFault,
    SoapDeviceReportingOpenAssemblyFault,
    SoapDeviceReportingOpenCalibFault,
    SoapDeviceReportingOpenFpgaConfigFault,
    SoapDeviceReportingOpenFpgaFault,
    SoapDeviceReportingReadAssemblyFault,
    SoapDeviceReportingReadCalibFault,
    SoapDeviceReportingReadFpgaConfigFault,
    SoapDeviceReportingReadFpgaFault,
    SoapDeviceReportingWriteAssemblyFault,
    SoapDeviceReportingCreateFpgaOpFault,
    SoapDeviceReportingInitTransactionFault,
    SoapDeviceReportingScheduleTransactionFault,
    SoapDeviceReportingWaitForTransactionFault,
    SoapDeviceReportingExecuteTransactionFault,
    SoapDeviceReportingTransactionResultFault,
    SoapDeviceReportingServiceLinkAccessFault,
    SoapDeviceReportingDeviceLinkBusyFault,
    SoapDeviceReportingDeviceLinkNotEnabledFault,
    SoapDeviceReportingDeviceLinkNotConnectedFault,
    SoapDeviceReportingDeviceLinkStatusFault,
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public partial class GlobalIdExceptionData : ExceptionData {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public partial class ChannelExceptionData : ExceptionData {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public partial class ModeExceptionData : ExceptionData {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public partial class RangeExceptionData : ExceptionData {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public partial class TypeExceptionData : ExceptionData {
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public DataTypes eRequestedType { get; set; }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public DataTypes eTargetType { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public partial class FileExceptionData : ExceptionData {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(TransRecSignalConfig))]
public partial class TransRecSignalConfigShort {
    
    public bool bEnabled { get; set; }
    
    public uint uiChannel { get; set; }
    
    public uint uiGlobalId { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public partial class TransRecSignalConfig : TransRecSignalConfigShort {
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string sName { get; set; }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string sUnit { get; set; }
    
    public DataTypes eDataTypeId { get; set; }
    
    public uint uiDataTypeSize { get; set; }
    
    public bool bIsPSEData { get; set; }
}
