using System.Net;
using System.Runtime.Serialization;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting
{
    [DataContract(Name = "ServiceLinks", Namespace = "")]
    public class ServiceLinks
    {
        [DataMember(Name = "DeviceRole")]
        public string DeviceRole { get; set; }

        [DataMember(Name = "SoftwareRevision")]
        public string SoftwareRevision { get; set; }

        [DataMember(Name = "FpgaRevision")]
        public string FpgaRevision { get; set; }

        [DataMember(Name = "ServiceLinkDataArray")]
        public ServiceLinkData[] ServiceLinkDataArray { get; set; }

        public ServiceLinks(string deviceRole, string softwareRevision, string fpgaRevision, ServiceLinkData[] serviceLinkDataArray)
        {
            DeviceRole = deviceRole;
            SoftwareRevision = softwareRevision;
            FpgaRevision = fpgaRevision;
            ServiceLinkDataArray = serviceLinkDataArray;
        }
    }

    [DataContract(Name = "ServiceLinkData", Namespace = "")]
    public class ServiceLinkData
    {
        [DataMember(Name = "LinkNumber")]
        public int LinkNumber { get; set; }

        [DataMember(Name = "State")]
        public string State { get; set; }

        [DataMember(Name = "CurrentSoftwareRevision")]
        public string CurrentSoftwareRevision { get; set; }

        [DataMember(Name = "PartnerId")]
        public string PartnerId { get; set; }

        public IPAddress OwnIp { get; private set; }

        public IPAddress PartnerIp { get; private set; }

        public IPAddress Netmask { get; private set; }

        [DataMember(Name = "OwnIp")]
        public string OwnIpString { get { return OwnIp.ToString(); } set { OwnIp = IPAddress.Parse(value); } }

        [DataMember(Name = "PartnerIp")]
        public string PartnerIpString { get { return PartnerIp.ToString(); } set { PartnerIp = IPAddress.Parse(value); } }

        [DataMember(Name = "Netmask")]
        public string NetmaskString { get { return Netmask.ToString(); } set { Netmask = IPAddress.Parse(value); } }

        public ServiceLinkData(int linkNumber, string state, string currentSoftwareRevision, string partnerId, IPAddress ownIp, IPAddress partnerIp, IPAddress netmask)
        {
            LinkNumber = linkNumber;
            State = state;
            CurrentSoftwareRevision = currentSoftwareRevision;
            PartnerId = partnerId;
            OwnIp = ownIp;
            PartnerIp = partnerIp;
            Netmask = netmask;
        }
    }

    [DataContract(Name = "ApplicationInfo", Namespace = "")]
    public class ApplicationInfo
    {
        [DataMember(Name = "Version")]
        public string Version { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        public ApplicationInfo()
            : this(string.Empty, string.Empty)
        {
        }

        public ApplicationInfo(string version, string description)
        {
            Version = version;
            Description = description;
        }
    }
}
