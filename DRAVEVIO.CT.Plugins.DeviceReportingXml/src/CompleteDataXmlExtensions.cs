/*
 * Turns a sequence of device reporting entries into an XmlDocument by serializing it with
 * DeviceReportingSerializer into an in-memory stream and loading those bytes back.
 */
namespace DRAVEVIO.CT.Plugins.DeviceReportingXml
{
    #region Usings

    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;

    #endregion

    public static class CompleteDataXmlExtensions
    {
        #region Public Methods and Operators

        public static XmlDocument ToXmlDocument(this IEnumerable<DeviceReportingEntry> entries)
        {
            using (var stream = new MemoryStream())
            {
                var serializer = new DeviceReportingSerializer();
                serializer.Serialize(stream, entries);
                // Writing advances the stream position, so it must be rewound for Load to read the
                // XML from its first byte.
                stream.Position = 0;

                var result = new XmlDocument();
                result.Load(stream);
                return result;
            }
        }

        #endregion
    }
}
