namespace DRAVEVIO.CT.Devices.Virtual.Proxy {
    using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConfigLoadMeasurementInterval", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ConfigLoadMeasurementIntervalRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        public int iMeasurementInterval;
        
        public ConfigLoadMeasurementIntervalRequest() {
        }
        
        public ConfigLoadMeasurementIntervalRequest(int iMeasurementInterval) {
            this.iMeasurementInterval = iMeasurementInterval;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceTypeResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetDeviceTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DeviceType pDeviceType;
        
        public GetDeviceTypeResponse() {
        }
        
        public GetDeviceTypeResponse(DeviceType pDeviceType) {
            this.pDeviceType = pDeviceType;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceTypeOfIo", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetDeviceTypeOfIoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        public int iLinkNumber;
        
        public GetDeviceTypeOfIoRequest() {
        }
        
        public GetDeviceTypeOfIoRequest(int iLinkNumber) {
            this.iLinkNumber = iLinkNumber;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceTypeOfIoResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetDeviceTypeOfIoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DeviceType pDeviceType;
        
        public GetDeviceTypeOfIoResponse() {
        }
        
        public GetDeviceTypeOfIoResponse(DeviceType pDeviceType) {
            this.pDeviceType = pDeviceType;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckUpdateStatusResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class CheckUpdateStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Entry")]
        public DeviceLinkStatusEntry[] pDeviceLinks;
        
        public CheckUpdateStatusResponse() {
        }
        
        public CheckUpdateStatusResponse(DeviceLinkStatusEntry[] pDeviceLinks) {
            this.pDeviceLinks = pDeviceLinks;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompleteDataResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetCompleteDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CompleteData CompleteData;
        
        public GetCompleteDataResponse() {
        }
        
        public GetCompleteDataResponse(CompleteData CompleteData) {
            this.CompleteData = CompleteData;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetScanData", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetScanDataRequest {
        
        public GetScanDataRequest() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetScanDataResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetScanDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ScanData ScanData;
        
        public GetScanDataResponse() {
        }
        
        public GetScanDataResponse(ScanData ScanData) {
            this.ScanData = ScanData;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WriteMetaDataForIo", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class WriteMetaDataForIoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        public int iLinkNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pMetaData;
        
        public WriteMetaDataForIoRequest() {
        }
        
        public WriteMetaDataForIoRequest(int iLinkNumber, string pMetaData) {
            this.iLinkNumber = iLinkNumber;
            this.pMetaData = pMetaData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WriteCalibrationData", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class WriteCalibrationDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        public int iOffset;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pCalibrationData;
        
        public WriteCalibrationDataRequest() {
        }
        
        public WriteCalibrationDataRequest(int iOffset, string pCalibrationData) {
            this.iOffset = iOffset;
            this.pCalibrationData = pCalibrationData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WriteCalibrationDataForIo", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class WriteCalibrationDataForIoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        public int iLinkNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=1)]
        public int iOffset;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pCalibrationData;
        
        public WriteCalibrationDataForIoRequest() {
        }
        
        public WriteCalibrationDataForIoRequest(int iLinkNumber, int iOffset, string pCalibrationData) {
            this.iLinkNumber = iLinkNumber;
            this.iOffset = iOffset;
            this.pCalibrationData = pCalibrationData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReadEventBuffer", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadEventBufferRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        public uint uiLastEventCounter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=1)]
        public bool bDetailed;
        
        public ReadEventBufferRequest() {
        }
        
        public ReadEventBufferRequest(uint uiLastEventCounter, bool bDetailed) {
            this.uiLastEventCounter = uiLastEventCounter;
            this.bDetailed = bDetailed;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReadEventBufferV11", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadEventBufferV11Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        public uint uiLastEventCounter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=1)]
        public bool bDetailed;
        
        public ReadEventBufferV11Request() {
        }
        
        public ReadEventBufferV11Request(uint uiLastEventCounter, bool bDetailed) {
            this.uiLastEventCounter = uiLastEventCounter;
            this.bDetailed = bDetailed;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReadEventBufferV11Response", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadEventBufferV11Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EventVectorEB pEventBuffer;
        
        public ReadEventBufferV11Response() {
        }
        
        public ReadEventBufferV11Response(EventVectorEB pEventBuffer) {
            this.pEventBuffer = pEventBuffer;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReadEventListResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadEventListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("pEventVectorPSE")]
        public EventPSE[] pEvents;
        
        public ReadEventListResponse() {
        }
        
        public ReadEventListResponse(EventPSE[] pEvents) {
            this.pEvents = pEvents;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReadEventListV11Response", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ReadEventListV11Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("pEventVectorPSE")]
        public EventPSE[] pEvents;
        
        public ReadEventListV11Response() {
        }
        
        public ReadEventListV11Response(EventPSE[] pEvents) {
            this.pEvents = pEvents;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPendingEventsResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetPendingEventsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("pEventVectorPSE")]
        public EventPSE[] pEvents;
        
        public GetPendingEventsResponse() {
        }
        
        public GetPendingEventsResponse(EventPSE[] pEvents) {
            this.pEvents = pEvents;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPendingEventsV11Response", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class GetPendingEventsV11Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("pEventVectorPSE")]
        public EventPSE[] pEvents;
        
        public GetPendingEventsV11Response() {
        }
        
        public GetPendingEventsV11Response(EventPSE[] pEvents) {
            this.pEvents = pEvents;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListTransRecsResponse", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ListTransRecsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TransRec[] TransRec;
        
        public ListTransRecsResponse() {
        }
        
        public ListTransRecsResponse(TransRec[] TransRec) {
            this.TransRec = TransRec;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConfigureTransRecStd", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ConfigureTransRecStdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        public uint uiRecorderId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TransRecConfigStd ConfigStd;
        
        public ConfigureTransRecStdRequest() {
        }
        
        public ConfigureTransRecStdRequest(uint uiRecorderId, TransRecConfigStd ConfigStd) {
            this.uiRecorderId = uiRecorderId;
            this.ConfigStd = ConfigStd;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConfigureTransRecCfg", WrapperNamespace="urn:pecv1-webservices", IsWrapped=true)]
    public class ConfigureTransRecCfgRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=0)]
        public uint uiRecorderId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:pecv1-webservices", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TransRecConfigCfg ConfigCfg;
        
        public ConfigureTransRecCfgRequest() {
        }
        
        public ConfigureTransRecCfgRequest(uint uiRecorderId, TransRecConfigCfg ConfigCfg) {
            this.uiRecorderId = uiRecorderId;
            this.ConfigCfg = ConfigCfg;
        }
    }
}
