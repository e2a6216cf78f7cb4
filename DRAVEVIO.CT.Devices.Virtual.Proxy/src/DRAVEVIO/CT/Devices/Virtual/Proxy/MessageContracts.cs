// Message contracts of the SOAP port type that Reference.cs and PecRpcSignalsResponses.cs lack;
// element names as the controller's client (007) sends and reads them.
namespace DRAVEVIO.CT.Devices.Virtual.Proxy {
    using System.ServiceModel;
    using System.Xml.Serialization;
    using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

    [MessageContract(WrapperName="GetControllerType", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetControllerTypeRequest {
        public GetControllerTypeRequest() { }
    }
    [MessageContract(WrapperName="GetControllerTypeResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetControllerTypeResponse {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlElement(IsNullable=true)] public string ControllerType;
        public GetControllerTypeResponse() { }
        public GetControllerTypeResponse(string ControllerType) { this.ControllerType = ControllerType; }
    }
    [MessageContract(WrapperName="GetRelease", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetReleaseRequest {
        public GetReleaseRequest() { }
    }
    [MessageContract(WrapperName="GetReleaseResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetReleaseResponse {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlElement(IsNullable=true)] public string Release;
        public GetReleaseResponse() { }
        public GetReleaseResponse(string Release) { this.Release = Release; }
    }
    [MessageContract(WrapperName="GetSoapInfo", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetSoapInfoRequest {
        public GetSoapInfoRequest() { }
    }
    [MessageContract(WrapperName="GetSoapInfoResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetSoapInfoResponse {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlElement(IsNullable=true)] public string sVersion;
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=1)] public int iNumberOfSockets;
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=2)] public int iTimeout;
        public GetSoapInfoResponse() { }
        public GetSoapInfoResponse(string sVersion, int iNumberOfSockets, int iTimeout) { this.sVersion = sVersion; this.iNumberOfSockets = iNumberOfSockets; this.iTimeout = iTimeout; }
    }
    [MessageContract(WrapperName="MakeDir", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class MakeDirRequest {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlElement(IsNullable=true)] public string Dir;
        public MakeDirRequest() { }
        public MakeDirRequest(string Dir) { this.Dir = Dir; }
    }
    [MessageContract(WrapperName="MakeDirResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class MakeDirResponse {
        public MakeDirResponse() { }
    }
    [MessageContract(WrapperName="GetIPConfig", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetIPConfigRequest {
        public GetIPConfigRequest() { }
    }
    [MessageContract(WrapperName="GetIPConfigResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetIPConfigResponse {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlArray(IsNullable=true)] [XmlArrayItem(IsNullable=false)] public IPPortConfig[] IPPortConfig;
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=1)] [XmlElement(IsNullable=true)] public IPGatewayConfig IPGatewayConfig;
        public GetIPConfigResponse() { }
        
    }
    [MessageContract(WrapperName="GetModuleInfo", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetModuleInfoRequest {
        public GetModuleInfoRequest() { }
    }
    [MessageContract(WrapperName="GetModuleInfoResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetModuleInfoResponse {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlElement(IsNullable=true)] public Modules Modules;
        public GetModuleInfoResponse() { }
        public GetModuleInfoResponse(Modules Modules) { this.Modules = Modules; }
    }
    [MessageContract(WrapperName="GetControllerLoad", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetControllerLoadRequest {
        public GetControllerLoadRequest() { }
    }
    [MessageContract(WrapperName="GetControllerLoadResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetControllerLoadResponse {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlElement(IsNullable=true)] public ControllerLoad LoadStatistics;
        public GetControllerLoadResponse() { }
        public GetControllerLoadResponse(ControllerLoad LoadStatistics) { this.LoadStatistics = LoadStatistics; }
    }
    [MessageContract(WrapperName="GetWVUserEvents", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetWVUserEventsRequest {
        public GetWVUserEventsRequest() { }
    }
    [MessageContract(WrapperName="GetWVUserEventsResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetWVUserEventsResponse {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlElement(IsNullable=true)] public WVUserEvents WVUserEvents;
        public GetWVUserEventsResponse() { }
        public GetWVUserEventsResponse(WVUserEvents WVUserEvents) { this.WVUserEvents = WVUserEvents; }
    }
    [MessageContract(WrapperName="ConfigLoadMeasurementDuration", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ConfigLoadMeasurementDurationRequest {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] public int iMeasurementDuration;
        public ConfigLoadMeasurementDurationRequest() { }
        public ConfigLoadMeasurementDurationRequest(int iMeasurementDuration) { this.iMeasurementDuration = iMeasurementDuration; }
    }
    [MessageContract(WrapperName="ConfigLoadMeasurementDurationResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ConfigLoadMeasurementDurationResponse {
        public ConfigLoadMeasurementDurationResponse() { }
    }
    [MessageContract(WrapperName="ConfigLoadMeasurementIntervalResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ConfigLoadMeasurementIntervalResponse {
        public ConfigLoadMeasurementIntervalResponse() { }
    }
    [MessageContract(WrapperName="ReadInfoBuffer", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadInfoBufferRequest {
        public ReadInfoBufferRequest() { }
    }
    [MessageContract(WrapperName="ReadInfoBufferResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadInfoBufferResponse {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlArray(IsNullable=true)] [XmlArrayItem(IsNullable=false)] public IBEntry[] pInfoBuffer;
        public ReadInfoBufferResponse() { }
        public ReadInfoBufferResponse(IBEntry[] pInfoBuffer) { this.pInfoBuffer = pInfoBuffer; }
    }
    [MessageContract(WrapperName="GetDeviceType", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetDeviceTypeRequest {
        public GetDeviceTypeRequest() { }
    }
    [MessageContract(WrapperName="CheckUpdateStatus", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class CheckUpdateStatusRequest {
        public CheckUpdateStatusRequest() { }
    }
    [MessageContract(WrapperName="GetCompleteData", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetCompleteDataRequest {
        public GetCompleteDataRequest() { }
    }
    [MessageContract(WrapperName="WriteMetaData", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class WriteMetaDataRequest {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlElement(IsNullable=true)] public string pMetaData;
        public WriteMetaDataRequest() { }
        public WriteMetaDataRequest(string pMetaData) { this.pMetaData = pMetaData; }
    }
    [MessageContract(WrapperName="WriteMetaDataResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class WriteMetaDataResponse {
        public WriteMetaDataResponse() { }
    }
    [MessageContract(WrapperName="WriteMetaDataForIoResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class WriteMetaDataForIoResponse {
        public WriteMetaDataForIoResponse() { }
    }
    [MessageContract(WrapperName="WriteCalibrationDataResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class WriteCalibrationDataResponse {
        public WriteCalibrationDataResponse() { }
    }
    [MessageContract(WrapperName="WriteCalibrationDataForIoResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class WriteCalibrationDataForIoResponse {
        public WriteCalibrationDataForIoResponse() { }
    }
    [MessageContract(WrapperName="ReadEventBufferResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadEventBufferResponse {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] [XmlElement(IsNullable=true)] public EventVectorEB pEventBuffer;
        public ReadEventBufferResponse() { }
        public ReadEventBufferResponse(EventVectorEB pEventBuffer) { this.pEventBuffer = pEventBuffer; }
    }
    [MessageContract(WrapperName="ReadEventList", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadEventListRequest {
        public ReadEventListRequest() { }
    }
    [MessageContract(WrapperName="ReadEventListV11", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadEventListV11Request {
        public ReadEventListV11Request() { }
    }
    [MessageContract(WrapperName="GetPendingEvents", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetPendingEventsRequest {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] public bool bDetailed;
        public GetPendingEventsRequest() { }
        public GetPendingEventsRequest(bool bDetailed) { this.bDetailed = bDetailed; }
    }
    [MessageContract(WrapperName="GetPendingEventsV11", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetPendingEventsV11Request {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] public bool bDetailed;
        public GetPendingEventsV11Request() { }
        public GetPendingEventsV11Request(bool bDetailed) { this.bDetailed = bDetailed; }
    }
    [MessageContract(WrapperName="ListTransRecs", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ListTransRecsRequest {
        public ListTransRecsRequest() { }
    }
    [MessageContract(WrapperName="ConfigureTransRecStdResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ConfigureTransRecStdResponse {
        public ConfigureTransRecStdResponse() { }
    }
    [MessageContract(WrapperName="ConfigureTransRecCfgResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ConfigureTransRecCfgResponse {
        public ConfigureTransRecCfgResponse() { }
    }
    [MessageContract(WrapperName="GetAllSignals", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetAllSignalsRequest {
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=0)] public bool bSigInputSignals;
        [MessageBodyMember(Namespace="urn:pecv1-webservices", Order=1)] public uint uiSigStartSignalId;
        public GetAllSignalsRequest() { }
        public GetAllSignalsRequest(bool bSigInputSignals, uint uiSigStartSignalId) { this.bSigInputSignals = bSigInputSignals; this.uiSigStartSignalId = uiSigStartSignalId; }
    }
}
