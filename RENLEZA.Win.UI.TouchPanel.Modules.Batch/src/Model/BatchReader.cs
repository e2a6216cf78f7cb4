/*
 * Deserializes a Batch from XML with DTD processing prohibited and no resolver, so a document
 * carrying a DTD fails. Any failure, including malformed XML or a wrong root element, yields null
 * instead of an exception.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    public class BatchReader
    {
        public Batch ReadBatch(Stream inputStream)
        {
            var serializer = new XmlSerializer(typeof (Batch));
            Batch newBatch;
            try
            {
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(inputStream, settings))
                {
                    newBatch = (Batch) serializer.Deserialize(reader);
                }
            }
            catch
            {
                return null;
            }
            return newBatch;
        }
    }
}
