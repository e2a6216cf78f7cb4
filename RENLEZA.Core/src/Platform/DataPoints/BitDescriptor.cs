using System.Xml.Serialization;
using RENLEZA.Core.Platform.DataPoints;

namespace RENLEZA.Core.Platform.DataPoints
{
    /// <summary>
    /// This class may be used to attach meta data for individual bits in a 32-bit integer value.
    /// </summary>
    public class BitDescriptor : RoleRequiringResource, IBitDescriptor
    {
        #region IBitDescriptor Members

      				[XmlAttribute] 
        public int Index { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string FileLink { get; set; }

        [XmlElement]
        public string Description { get; set; }

        #endregion
    }
}
