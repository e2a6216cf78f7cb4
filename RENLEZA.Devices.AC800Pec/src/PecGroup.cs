using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RENLEZA.Core.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Information of a PEC group.
    /// </summary>
    [Serializable]
    [XmlRoot("group")]
    public class PecGroup : DataPointGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PecGroup"/> class.
        /// </summary>
        public PecGroup()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PecGroup"/> class.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        public PecGroup(int groupId)
            : base(groupId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PecGroup"/> class.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <param name="groupName">Name of the group.</param>
        public PecGroup(int groupId, string groupName)
            : this(groupId, groupName, groupName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PecGroup"/> class.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="qualifiedGroupName">Qualified name of the group.</param>
        public PecGroup(int groupId, string groupName, string qualifiedGroupName)
            : base(groupId, groupName, qualifiedGroupName)
        {
        }

        /// <summary>
        /// Reads the child data point group from XML.
        /// </summary>
        /// <param name="groupNode">The group node.</param>
        /// <returns></returns>
        public override IDataPointGroup ReadChildGroupFromXml(System.Xml.XmlNode groupNode)
        {
            PecGroup pecGroup = new PecGroup();
            pecGroup.ReadFromXml(groupNode);
            return pecGroup;
        }

        /// <summary>
        /// Reads the child data point descriptor.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>The child data point descriptor.</returns>
        public override IDataPointDescriptor ReadChildDataPointFromXml(XmlReader reader)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(PecDPDescriptor));

            return (IDataPointDescriptor)xmlSerializer.Deserialize(reader);
        }
    }
}
