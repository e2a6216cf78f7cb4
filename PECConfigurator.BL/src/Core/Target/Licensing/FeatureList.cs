using System.Xml.Serialization;

namespace PECConfigurator.BL.Core.Target.Licensing
{
    /// <summary>A feature list file (*_FeatureList.xml) as stored on the controller.</summary>
    [XmlRoot("FeatureList")]
    public class FeatureList
    {
        public FeatureListApplication Application { get; set; }
        public FeatureListContact Contact { get; set; }
        [XmlElement("Feature")] public FeatureListFeature[] Feature { get; set; }
    }

    public class FeatureListApplication
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Version { get; set; }
    }

    public class FeatureListContact
    {
        [XmlAttribute] public string Email { get; set; }
        [XmlAttribute] public string LicensingServer { get; set; }
        [XmlAttribute] public string Address { get; set; }
        [XmlAttribute] public string Phonenumber { get; set; }
    }

    public class FeatureListFeature
    {
        [XmlAttribute] public uint FeatureMap { get; set; }
        [XmlAttribute] public uint ProductCode { get; set; }
        [XmlAttribute] public string Text { get; set; }
    }
}
