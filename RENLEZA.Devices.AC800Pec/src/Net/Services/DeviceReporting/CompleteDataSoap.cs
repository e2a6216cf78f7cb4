/*
 * Defines the serializable report of one device: a root CompleteData holding controller, Ethernet
 * port, device-link, service-link, memory, disc, application and licensing parts. DataContract
 * attributes with an empty namespace fix the names each part serializes under, while the device id
 * and the parsed IP address stay in memory only. ControllerData parses its metadata string into an
 * XML element as it is built, so the report carries structured XML. The DeviceReportingDataMapper
 * in the reporting service fills these types from SOAP results.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using RENLEZA.Core.Log;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting
{
    [DataContract(Name = "CompleteData", Namespace = "")]
    public class CompleteData
    {
        /// <summary>
        /// Used as the DataMember name of LicenseInfo, so the serialized name "Licensing" is also
        /// available to code as a value and the property name LicenseInfo does not appear in the
        /// output.
        /// </summary>
        public const string LicensingMemberName = "Licensing";
        /// <summary>
        /// Has no DataMember attribute, so the device id stays with the in-memory object and is not
        /// part of the serialized report.
        /// </summary>
        private readonly string _deviceId;

        public string DeviceId { get { return _deviceId; } }

        [DataMember(Name = "ControllerData")]
        public ControllerData ControllerData { get; set; }

        [DataMember(Name = "EthernetInterfaces")]
        public PortConfig[] EthernetInterfaces { get; set; }

        [DataMember(Name = "DeviceLinks")]
        public DeviceLink[] DeviceLinks { get; set; }

        [DataMember(Name = "ServiceLinks")]
        public ServiceLinks ServiceLinks { get; set; }

        [DataMember(Name = "MemInfo")]
        public MemInfo MemInfo { get; set; }

        [DataMember(Name = "DiscInfo")]
        public DiscInfo DiscInfo { get; set; }

        [DataMember(Name = "ApplicationInfo")]
        public ApplicationInfo ApplicationInfo { get; set; }

        [DataMember(Name = LicensingMemberName)]
        public LicensingInfo LicenseInfo { get; set; }

        /// <summary>
        /// Stores every argument as given, with no null checks. The mapper passes empty MemInfo,
        /// DiscInfo and ApplicationInfo objects when those readings are missing, but may pass null
        /// for the controller, interface, device-link and service-link parts.
        /// </summary>
        public CompleteData(string deviceId, ControllerData controllerData, PortConfig[] ethernetInterfaces, DeviceLink[] deviceLinks, ServiceLinks serviceLinks, MemInfo memInfo, DiscInfo discInfo, ApplicationInfo applicationInfo, LicensingInfo licensingInfo)
        {
            _deviceId = deviceId;
            ControllerData = controllerData;
            EthernetInterfaces = ethernetInterfaces;
            DeviceLinks = deviceLinks;
            ServiceLinks = serviceLinks;
            MemInfo = memInfo;
            DiscInfo = discInfo;
            ApplicationInfo = applicationInfo;
            LicenseInfo = licensingInfo;
        }
    }

    [DataContract(Name = "ControllerData", Namespace = "")]
    public class ControllerData
    {
        [DataMember(Name = "Id")]
        public string ID { get; set; }

        [DataMember(Name = "MetaData")]
        public XmlElement MetaData { get; set; }

        [DataMember(Name = "DynamicData")]
        public string DynamicData { get; set; }

        [DataMember(Name = "FpgaInfoData")]
        public FpgaInfoData FpgaInfoData { get; set; }

        [DataMember(Name = "CalibrationData")]
        public string CalibrationData { get; set; }

        public ControllerData(string id, string metaData, string dynamicData, FpgaInfoData fpgaInfoData, string calibrationData)
        {
            ID = id;
            // Parses the metadata into a standalone document whose root element becomes MetaData;
            // setting XmlResolver to null keeps the parser from resolving external DTDs or
            // entities while loading.
            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            try
            {
                xmlDocument.LoadXml(metaData);
            }
            catch(XmlException ex)
            {
                // A malformed metadata string is logged against the controller id instead of
                // propagating, so the remaining fields are still set and MetaData is read from the
                // document as it stands.
                CTLog.Instance.Log(id, ex);
            }
            MetaData = xmlDocument.DocumentElement;
            DynamicData = dynamicData;
            FpgaInfoData = fpgaInfoData;
            CalibrationData = calibrationData;
        }
    }

    [DataContract(Name = "DeviceLink", Namespace = "")]
    public class DeviceLink
    {
        /// <summary>
        /// Explicit Order values put LinkNumber before ControllerData; DataContractSerializer
        /// otherwise writes members alphabetically, which would reverse them.
        /// </summary>
        [DataMember(Name = "LinkNumber", Order = 1)]
        public int LinkNumber { get; set; }

        [DataMember(Name = "ControllerData", Order = 2)]
        public ControllerData ControllerData { get; set; }

        public DeviceLink(int linkNumber, ControllerData controllerData)
        {
            LinkNumber = linkNumber;
            ControllerData = controllerData;
        }
    }

    /// <summary>
    /// Holds disc sizes as unsigned values, with the used space broken down into application, data,
    /// FPGA and system parts copied from the SOAP UsedDiscInfo.
    /// </summary>
    [DataContract(Name = "FlashData - Disc Info", Namespace = "")]
    public class DiscInfo
    {
        [DataMember(Name = "TotalSize")]
        public uint TotalSize { get; set; }

        [DataMember(Name = "FreeSize")]
        public uint FreeSize { get; set; }

        [DataMember(Name = "UsedSize")]
        public uint UsedSize { get; set; }

        /// <summary>
        /// The serialized name is spelled "ApllicationSize" while the property is ApplicationSize,
        /// so readers of the serialized report must use the contract name.
        /// </summary>
        [DataMember(Name = "ApllicationSize")]
        public uint ApplicationSize { get; set; }

        [DataMember(Name = "DataSize")]
        public uint DataSize { get; set; }

        [DataMember(Name = "FpgaSize")]
        public uint FpgaSize { get; set; }

        [DataMember(Name = "SystemSize")]
        public uint SystemSize { get; set; }
        
        /// <summary>
        /// Gives an all-zero record; the mapper uses it when the device returned no disc
        /// information, so zero sizes can also mean "not reported".
        /// </summary>
        public DiscInfo()
        {
            SystemSize = 0;
            FpgaSize = 0;
            DataSize = 0;
            ApplicationSize = 0;
            UsedSize = 0;
            FreeSize = 0;
           TotalSize = 0;
        }

        public DiscInfo(uint totalSize, uint freeSize, uint usedSize, uint applicationSize, uint dataSize, uint fpgaSize, uint systemSize)
        {
            TotalSize = totalSize;
            FreeSize = freeSize;
            UsedSize = usedSize;
            ApplicationSize = applicationSize;
            DataSize = dataSize;
            FpgaSize = fpgaSize;
            SystemSize = systemSize;
        }
    }

    [DataContract(Name = "FpgaInfoData", Namespace = "")]
    public class FpgaInfoData
    {
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "Version")]
        public string Version { get; set; }

        [DataMember(Name = "DeviceTypes")]
        public string[] DeviceTypes { get; set; }

        [DataMember(Name = "Dsp")]
        public string Dsp { get; set; }

        [DataMember(Name = "MicroBlaze")]
        public string MicroBlaze { get; set; }
        
        public FpgaInfoData(string description, string version, string[] deviceTypes, string dsp, string microBlaze)
        {
            Description = description;
            Version = version;
            DeviceTypes = deviceTypes;
            Dsp = dsp;
            MicroBlaze = microBlaze;
        }
    }

    [DataContract(Name = "RamData - MemoryInfo", Namespace = "")]
    public class MemInfo
    {
        [DataMember(Name = "TotalSize")]
        public uint TotalSize { get; set; }

        [DataMember(Name = "FreeSize")]
        public uint FreeSize { get; set; }

        [DataMember(Name = "UsedSize")]
        public uint UsedSize { get; set; }
        
        /// <summary>
        /// All-zero record that the mapper substitutes when no memory reading was returned.
        /// </summary>
        public MemInfo()
        {
            UsedSize = 0;
            FreeSize = 0;
            TotalSize = 0;
        }

        public MemInfo(uint totalSize, uint freeSize, uint usedSize)
        {
            TotalSize = totalSize;
            FreeSize = freeSize;
            UsedSize = usedSize;
        }
    }

    [DataContract(Name = "PortConfig", Namespace = "")]
    public class PortConfig
    {
        [DataMember(Name = "MacAddress")]
        public string MacAddress { get; set; }

        [DataMember(Name = "Netmask")]
        public string Netmask { get; set; }

        /// <summary>
        /// Kept out of the contract, so only IpAddressString is serialized. DataContractSerializer
        /// runs no constructors or field initializers, so on a deserialized instance this field is
        /// unset and only the string form is restored.
        /// </summary>
        private readonly System.Net.IPAddress _ipAddress = System.Net.IPAddress.None;
        public System.Net.IPAddress IpAddress { get { return _ipAddress; } }

        [DataMember(Name = "IpAddress")]
        public string IpAddressString { get; set; }

        public PortConfig(string macAddress, string netmask, System.Net.IPAddress ipAddress)
        {
            MacAddress = macAddress;
            Netmask = netmask;
            _ipAddress = ipAddress;
            // The text form comes from the parsed address, so it is the address's canonical string
            // rather than the raw text the device sent.
            IpAddressString = ipAddress.ToString();
        }
    }
}
