using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy
{
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "GetSignalValues", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class GetSignalValuesRequest
    {
        [XmlArray(IsNullable = true)]
        [XmlArrayItem("SigIds")]
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 0)]
        public uint?[] sigReadIds;
        
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 1)]
        public bool bSigColdRetain;
        
        public GetSignalValuesRequest()
        {
        }
        
        public GetSignalValuesRequest(uint?[] sigReadIds, bool bSigColdRetain)
        {
            this.sigReadIds = sigReadIds;
            this.bSigColdRetain = bSigColdRetain;
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "GetSignalValuesResponse", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class GetSignalValuesResponse
    {
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 0)]
        public double dTimestamp;

        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 1)]
        [XmlArrayItem("SigBaseInfo")]
        public BaseSignalInfo[] sigReadData;

        public GetSignalValuesResponse()
        {
        }

        public GetSignalValuesResponse(double dTimestamp, BaseSignalInfo[] sigReadData)
        {
            this.dTimestamp = dTimestamp;
            this.sigReadData = sigReadData;
        }
    }    
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "GetSignalValuesShort", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class GetSignalValuesShortRequest
    {
        [XmlArray(IsNullable = true)]
        [XmlArrayItem("SigId")]
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 0)]
        public uint?[] sigShortIds;
        
        public GetSignalValuesShortRequest()
        {
        }
        
        public GetSignalValuesShortRequest(uint?[] sigShortIds)
        {
            this.sigShortIds = sigShortIds;
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "GetSignalValuesShortResponse", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class GetSignalValuesShortResponse
    {
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 0)]
        public double dTimestamp;

        [XmlArrayItem("SigShortInfo")]
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 1)]
        public ShortSignalInfo[] sigReadShortData;

        public GetSignalValuesShortResponse()
        {
        }
        
        public GetSignalValuesShortResponse(double dTimestamp, ShortSignalInfo[] sigReadShortData)
        {
            this.dTimestamp = dTimestamp;
            this.sigReadShortData = sigReadShortData;
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "GetAllSignalsResponse", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class GetAllSignalsResponse
    {
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 0)]
        public double dTimestamp;
        
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 1)]
        public bool bInputSignals;

        [XmlArrayItem("SigFullInfo")]
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 2)]
        public FullSignalInfo[] sigData;
        
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 3)]
        public bool bMoreSignalsAvailable;
        
        public GetAllSignalsResponse()
        {
        }
        
        public GetAllSignalsResponse(double dTimestamp, bool bInputSignals, FullSignalInfo[] sigData, bool bMoreSignalsAvailable)
        {
            this.dTimestamp = dTimestamp;
            this.bInputSignals = bInputSignals;
            this.sigData = sigData;
            this.bMoreSignalsAvailable = bMoreSignalsAvailable;
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(WrapperName = "SetSignalValues", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class SetSignalValuesRequest
    {
        [XmlArray(IsNullable = true)]
        [XmlArrayItem("SigBaseInfo")]
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 0)]
        public BaseSignalInfo[] sigWriteData;

        public SetSignalValuesRequest()
        {
        }

        public SetSignalValuesRequest(BaseSignalInfo[] sigWriteData)
        {
            this.sigWriteData = sigWriteData;
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "SetSignalValuesResponse", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class SetSignalValuesResponse
    {
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 0)]
        public double dTimestamp;
        
        [XmlArrayItem("SigWriteInfo")]
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 1)]
        public WriteSignalInfo[] sigWriteData;
        
        public SetSignalValuesResponse()
        {
        }
        
        public SetSignalValuesResponse(double dTimestamp, WriteSignalInfo[] sigWriteData)
        {
            this.dTimestamp = dTimestamp;
            this.sigWriteData = sigWriteData;
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "ListTrendRecs", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class ListTrendRecsRequest
    {
        public ListTrendRecsRequest()
        {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "ListTrendRecsResponse", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class ListTrendRecsResponse
    {

        [XmlArrayItem(IsNullable = false)]
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 0)]
        public TrendRec[] TrendRec;

        public ListTrendRecsResponse()
        {
        }

        public ListTrendRecsResponse(TrendRec[] TrendRec)
        {
            this.TrendRec = TrendRec;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "ConfigureTrendRec", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class ConfigureTrendRecRequest
    {
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 0)]
        public uint uiRecorderId;

        [XmlElement(IsNullable = true)]
        [MessageBodyMember(Namespace = "urn:pecv1-webservices", Order = 1)]
        public TrendRecConfig Config;

        public ConfigureTrendRecRequest()
        {
        }

        public ConfigureTrendRecRequest(uint uiRecorderId, TrendRecConfig Config)
        {
            this.uiRecorderId = uiRecorderId;
            this.Config = Config;
        }
    }    
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    [MessageContract(WrapperName = "ConfigureTrendRecResponse", WrapperNamespace = "urn:pecv1-webservices", IsWrapped = true)]
    public class ConfigureTrendRecResponse
    {
        public ConfigureTrendRecResponse()
        {
        }
    }
}
