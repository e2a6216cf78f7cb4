/*
 * Data types of the SOAPInterfaceV1 proxy (XML namespace urn:pecv1-webservices) that are not among
 * the global svcutil types of PEDev1Service.cs: controller, resource, load, module and licence
 * information, device reporting data, event buffer entries and the transient recorder list and
 * configuration. Element names are the member names unless an attribute says otherwise; a subtype
 * arrives with xsi:type and is registered on its base by XmlInclude.
 */
namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CAInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FpgaInfo))]
    public partial class BaseApplicationInfo {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Version { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class CAInfo : BaseApplicationInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class FpgaInfo : BaseApplicationInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ApplicationInfo {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CAInfo CAInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FpgaInfo PecFpgaInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("RemoteFpgaInfo")]
        public FpgaInfo[] RemoteFpgaInfo { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class MemInfo {
        public uint TotalSize { get; set; }
        
        public uint FreeSize { get; set; }
        
        public uint UsedSize { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class DiscInfo {
        public uint TotalSize { get; set; }
        
        public uint FreeSize { get; set; }
        
        public uint UsedSize { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UsedDiscInfo UsedDiscInfo { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class UsedDiscInfo {
        public uint ApplSize { get; set; }
        
        public uint DataSize { get; set; }
        
        public uint FpgaSize { get; set; }
        
        public uint SystemSize { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class IPPortConfig {
        public uint Port { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IpAddr { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Netmask { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MacAddr { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class IPGatewayConfig {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IpAddr { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class Modules {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ModuleInfo ModuleInfoBSP { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("ModuleInfoFPGA")]
        public ModuleInfo[] ModuleInfoFPGA { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("ModuleInfoSW")]
        public ModuleInfo[] ModuleInfoSW { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ModuleInfo {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sName { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sDescription { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sVersion { get; set; }
        
        public int iSize { get; set; }
        
        public int link { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ControllerLoadV2))]
    public partial class ControllerLoad {
        public double dTimeStamp { get; set; }
        
        public float fLogTime { get; set; }
        
        public float fTotalLoad { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("intStatistics")]
        public ContextStatistics[] intStatistics { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("taskStatistics")]
        public ContextStatistics[] taskStatistics { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ControllerLoadV2 : ControllerLoad {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContextStatisticsV2))]
    public partial class ContextStatistics {
        public int id { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name { get; set; }
        
        public float load { get; set; }
        
        public int priority { get; set; }
        
        public int numberOfActivations { get; set; }
        
        public float averageExeTime { get; set; }
        
        public float minExeTime { get; set; }
        
        public float maxExeTime { get; set; }
        
        public float runningTime { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ContextStatisticsV2 : ContextStatistics {
        [System.Xml.Serialization.XmlElementAttribute("LoadCore")]
        public float[] LoadCore { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class WVUserEvents {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class IBEntry {
        public double dTimestamp { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sMessage { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sDescription { get; set; }
        
        public int iUserValue { get; set; }
        
        public double dUserSubValue { get; set; }
        
        public int iCode { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class LogBuffer {
        public double mdTimestamp { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string msIPAddress { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] mLogBuffer { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string msMACAddress { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class DeviceType {
        [System.Xml.Serialization.XmlElementAttribute("DeviceType", IsNullable=true)]
        public string DeviceType1 { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("CompatibleDeviceTypes")]
        public string[] CompatibleDeviceTypes { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class DeviceLinkStatusEntry {
        public DeviceLinkStatus DeviceLinkStatus { get; set; }
        
        public int iLastUpdateResult { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sLastUpdateResult { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class InstalledLicense {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LicenseDeviceIdentity { get; set; }
        
        public uint FirmCode { get; set; }
        
        public uint ProductCode { get; set; }
        
        public bool FeatureMapAvailable { get; set; }
        
        public uint FeatureMap { get; set; }
        
        public bool UnitCounterAvailable { get; set; }
        
        public uint UnitCounter { get; set; }
        
        public bool ActivationTimeAvailable { get; set; }
        
        public double ActivationTime { get; set; }
        
        public bool ExpirationTimeAvailable { get; set; }
        
        public double ExpirationTime { get; set; }
        
        public bool LicenseQuantityAvailable { get; set; }
        
        public uint LicenseQuantity { get; set; }
        
        public bool UsagePeriodeAvailable { get; set; }
        
        public uint UsagePeriodeLifeTime { get; set; }
        
        public double UsagePeriodeStartTime { get; set; }
        
        public bool MaintenancePeriodAvailable { get; set; }
        
        public double MaintenancePeriodStart { get; set; }
        
        public double MaintenancePeriodEnd { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mausFirmItemText { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class CompleteData {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControllerData ControllerData { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("EthernetInterfaces")]
        public IPPortConfig[] EthernetInterfaces { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("DeviceLinks")]
        public DeviceLink[] DeviceLinks { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ServiceLinks ServiceLinks { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ControllerData {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MetaData { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DynamicData { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FpgaInfoData FpgaInfoData { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CalibrationData { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class FpgaInfoData {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Version { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("DeviceTypes")]
        public string[] DeviceTypes { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Dsp { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MicroBlaze { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class DeviceLink {
        public int LinkNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControllerData controller { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ServiceLinks {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DeviceRole { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SoftwareRevision { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FpgaRevision { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("ServiceLinkDataArray")]
        public ServiceLinkData[] ServiceLinkDataArray { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ServiceLinkData {
        public int LinkNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string State { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CurrentSoftwareRevision { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PartnerId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OwnIp { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PartnerIp { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Netmask { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ScanData {
        [System.Xml.Serialization.XmlElementAttribute("ServiceLinks")]
        public IPPortConfig[] ServiceLinks { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class EventVectorEB {
        public uint uiLastEventCounter { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("pEventVectorEB")]
        public EventEB[] pEventVectorEB { get; set; }
        
        public bool bInvalidEvents { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EventEBDetailed))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EventEBDetailedV11))]
    public partial class EventEB {
        public uint id { get; set; }
        
        public int state { get; set; }
        
        public double timestamp { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class EventEBDetailed : EventEB {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name { get; set; }
        
        public EventClass evclass { get; set; }
        
        public EventTrigger trigger { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class EventEBDetailedV11 : EventEB {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name { get; set; }
        
        public int evclass { get; set; }
        
        public EventTrigger trigger { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EventPSEDetailed))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EventPSEDetailedV11))]
    public partial class EventPSE {
        public uint id { get; set; }
        
        public int state { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class EventPSEDetailed : EventPSE {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name { get; set; }
        
        public EventClass evclass { get; set; }
        
        public EventTrigger trigger { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class EventPSEDetailedV11 : EventPSE {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name { get; set; }
        
        public int evclass { get; set; }
        
        public EventTrigger trigger { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TransRec {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TransRecStaticConfig StaticConfig { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TransRecRuntimeInfo RuntimeInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TransRecSampleConfig SampleConfig { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("SignalConfig")]
        public TransRecSignalConfig[] SignalConfig { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("TriggerConfig")]
        public TransRecSignalConfig[] TriggerConfig { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Records")]
        public TransRecRecordHeaderShort[] Records { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransRecConfigCfg))]
    public partial class TransRecConfigStd {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TransRecSampleConfig SampleConfig { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TransRecSampleConfig {
        public uint uiNumSamples { get; set; }
        
        public uint uiNumDec { get; set; }
        
        public uint uiNumPretrig { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TestFunctionData {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class CalibrationData {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class FctFunctionResult {
    }
}
