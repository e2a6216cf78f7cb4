/*
 * One batch step: the device it targets, written as an XML attribute, and the recorder
 * configurations for it, starting as an empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    public class BatchCommand
    {
        [XmlAttribute]
        public string DeviceId { get; set; }
        public List<BatchTransRecConfig> TrecConfigurations { get; set; }

        public BatchCommand()
        {
            TrecConfigurations = new List<BatchTransRecConfig>();
        }
    }
}
