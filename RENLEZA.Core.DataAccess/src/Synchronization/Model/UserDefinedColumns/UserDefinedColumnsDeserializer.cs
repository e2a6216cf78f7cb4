/*
 * Reads the related-signal list out of an XML document that holds a serialized list of
 * user-defined column values. Unreadable XML yields an empty sequence, and a document with no
 * related-signals value yields an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues;
using RENLEZA.Core.Platform;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class UserDefinedColumnsDeserializer : IUserDefinedColumnsDeserializer
    {
        public IEnumerable<IRelatedItem> ReadRelatedItems(string xml)
        {
            var ser = new XmlSerializer(typeof(List<UserDefinedColumnValue>));
            List<UserDefinedColumnValue> userDefinedColumnValues;
            using (TextReader textReader = new StringReader(xml))
            {
                try
                {
                    // DTDs are rejected and no external resources are resolved, so a document
                    // containing a DTD fails here and ends in the catch below.
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    userDefinedColumnValues = (List<UserDefinedColumnValue>) ser.Deserialize(XmlReader.Create(textReader, settings));
                }
                catch
                {
                    // Any deserialization failure, including malformed XML or unknown element
                    // types, is treated as having no related items rather than being rethrown.
                    return Enumerable.Empty<IRelatedItem>();
                }
            }
            // SingleOrDefault throws InvalidOperationException when the list holds more than one
            // RelatedSignalsColumnValue; the caller sees that exception.
            var result = userDefinedColumnValues.OfType<RelatedSignalsColumnValue>().SingleOrDefault();
            if (result != null)
            {
                return result.Value.Signals;
            }
            return new List<IRelatedItem>();
        }
    }
}
