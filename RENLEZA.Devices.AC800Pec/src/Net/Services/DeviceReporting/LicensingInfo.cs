using System.Runtime.Serialization;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting
{
    /// <summary>
    /// License feature information
    /// </summary>
    [DataContract(Name = "InstalledLicense", Namespace = "")]
    public class InstalledLicenceInfo
    {
        /// <summary>
        /// Serial Number of the License
        /// </summary>        
        [DataMember(Name = "LicenseDeviceIdentity")]
        public string LicenseDeviceIdentity { get; set; }

        /// <summary>
        /// Firm code in the license
        /// </summary>     
        [DataMember(Name = "FirmCode")]
        public uint FirmCode { get; set; }

        /// <summary>
        /// Feature code in the license
        /// </summary>       
        [DataMember(Name = "ProductCode")]
        public uint ProductCode { get; set; }

        /// <summary>
        /// Mapping of license features
        /// </summary>
        [DataMember(Name = "FeatureMap")]
        public uint FeatureMap { get; set; }
    }

    /// <summary>
    /// Controller Licensing information which contains all the licensing information needed 
    /// for a controller
    /// </summary>
    [DataContract(Name = "LicensingInfo", Namespace = "")]
    public class LicensingInfo
    {
        /// <summary>
        /// Gets or sets the installed license information in the controller.
        /// </summary>
        [DataMember(Name = "InstalledLicenses")]
        public InstalledLicenceInfo[] InstalledLicenses { get; set; }
    }
}
