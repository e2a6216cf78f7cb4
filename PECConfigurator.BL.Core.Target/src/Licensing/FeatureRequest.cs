using System.Xml.Serialization;

namespace PECConfigurator.BL.Core.Target.Licensing
{
    /// <summary>A feature request file (*_FeatureRequest.xml) sent to the licensing server.</summary>
    [XmlRoot("FeatureRequest")]
    public class FeatureRequest
    {
        public FeatureRequestApplication Application { get; set; }
        public FeatureRequestContact Contact { get; set; }
        [XmlElement("Feature")] public FeatureRequestFeature[] Feature { get; set; }
    }

    public class FeatureRequestApplication
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Version { get; set; }
    }

    public class FeatureRequestContact
    {
        [XmlAttribute] public string Email { get; set; }
        [XmlAttribute] public string LicensingServer { get; set; }
        [XmlAttribute] public string Address { get; set; }
        [XmlAttribute] public string Phonenumber { get; set; }
    }

    public class FeatureRequestFeature
    {
        [XmlAttribute] public uint FeatureMap { get; set; }
        [XmlAttribute] public uint LicenseQuantity { get; set; }
        [XmlAttribute] public uint ProductCode { get; set; }
        [XmlAttribute] public string Text { get; set; }
    }
}
