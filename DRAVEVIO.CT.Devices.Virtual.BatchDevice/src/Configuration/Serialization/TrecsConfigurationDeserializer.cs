namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration.Serialization
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    using global::RENLEZA.Core.Log;

    /// <summary>
    /// This component provides generic interface to deserialization of transient recorder configuration.
    /// </summary>
    public class TrecsConfigurationDeserializer : TrecConfigurationsXMLSerializerCreator
    {
        /// <summary>
        /// Deserializes a stream into transient recorder configurations
        /// </summary>
        /// <param name="source">The source stream to deserialize from.</param>
        /// <param name="config">The deserialized transient recorder configurations, or null on failure.</param>
        /// <returns><c>true</c> if the stream could be deserialized; otherwise, <c>false</c>.</returns>
        public bool Deserialize(Stream source, out TransientRecorderConfigurations config)
        {
            try
            {
                XmlSerializer serializer = CreateXMLSerializer();

                source.Seek(0, SeekOrigin.Begin);

                if (!serializer.CanDeserialize(new XmlTextReader(source) { XmlResolver = null }))
                {
                    return CantDeserialize(out config);
                }

                source.Seek(0, SeekOrigin.Begin);

                config = (TransientRecorderConfigurations)serializer.Deserialize(source);
            }
            catch (InvalidOperationException ex)
            {
                CTLog.Instance.Log("Unable to deserialize trecs configuration", ex);
                return CantDeserialize(out config);
            }

            return true;
        }

        private static bool CantDeserialize(out TransientRecorderConfigurations config)
        {
            config = null;
            return false;
        }
    }
}
