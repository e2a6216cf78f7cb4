namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration.Serialization
{
    using System;
    using System.IO;

    using global::RENLEZA.Core.Log;

    /// <summary>
    /// This component provides generic interface to serialization of transient recorder configuration.
    /// </summary>
    public class TrecsConfigurationSerializer : TrecConfigurationsXMLSerializerCreator
    {
        /// <summary>
        /// Serializes transient recorder configurations into stream
        /// </summary>
        public void Serialize(TransientRecorderConfigurations config, Stream target)
        {
            try
            {
                var serializer = CreateXMLSerializer();

                target.Seek(0, SeekOrigin.Begin);
                target.SetLength(0);
                target.Flush();

                serializer.Serialize(target, config);
            }
            catch (InvalidOperationException ex)
            {
                var outer = new InvalidOperationException("Unable to serialize TransientRecorderConfigurations", ex);
                CTLog.Instance.Log(outer);
                throw outer;
            }
        }
    }
}
