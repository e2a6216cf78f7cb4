namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration.Serialization
{
    using System.Xml.Serialization;

    /// <summary>
    /// Provides serializer for transient recorder configuration
    /// </summary>
    public class TrecConfigurationsXMLSerializerCreator
    {
        protected XmlSerializer CreateXMLSerializer()
        {
            return new XmlSerializer(typeof(TransientRecorderConfigurations));
        }
    }
}
