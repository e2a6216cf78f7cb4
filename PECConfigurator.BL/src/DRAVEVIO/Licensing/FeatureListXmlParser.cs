using System.IO;
using System.Xml.Serialization;
using PECConfigurator.BL.Core.Target.Licensing;

namespace DRAVEVIO.Licensing
{
    /// <summary>Reads a feature list file.</summary>
    public class FeatureListXmlParser
    {
        public FeatureList Read(Stream stream)
        {
            return (FeatureList)new XmlSerializer(typeof(FeatureList)).Deserialize(stream);
        }
    }
}
