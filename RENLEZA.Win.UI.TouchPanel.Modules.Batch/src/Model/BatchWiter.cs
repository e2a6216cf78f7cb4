/*
 * Serializes a Batch as XML into the caller's stream and returns false instead of throwing if
 * serialization fails; the stream is not disposed here.
 */
using System.IO;
using System.Xml.Serialization;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    public class BatchWiter
    {
        public bool WriteBatch(Batch data, Stream output)
        {
            var serializer = new XmlSerializer(typeof (Batch));
            try
            {
                serializer.Serialize(output, data);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
