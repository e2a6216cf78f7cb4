/*
 * Writes exported configuration entries to a stream. It wraps the stream in an export stream
 * provider and hands it, together with the entries provider, to the injected settings exporter. A
 * null exporter is rejected in the constructor, while the stream and the subject are passed on
 * unchecked.
 */
using System;
using System.IO;
using DRAVEVIO.CT.Common.UI.Settings;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers
{
    public class ConfigurationSerializer : ISerializer<IMigrationExportEntriesProvider, Stream>
    {
        private readonly ISettingsExporter _exporter;

        public ConfigurationSerializer(ISettingsExporter exporter)
        {
            if(exporter == null)
            {
                throw new ArgumentNullException("exporter");
            }
            _exporter = exporter;
        }

        public void Serialize(IMigrationExportEntriesProvider subject, Stream destination)
        {
            var streamProvider = new SimpleExportStreamProviderWrapper(destination);
            _exporter.Export(streamProvider, subject);
        }
    }
}
