using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Platform.DataPoints;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// Wrapper around data point descriptor which implements IXmlSerializable and adds
    /// support for value descriptors.
    /// </summary>
    [Serializable]
    [XmlRoot("data-point")]
    public class DetailedDataPointDescriptor : IDataPointDescriptor, IXmlSerializable
    {
        private readonly IDataPointDescriptor _dataPointDescriptor;
        private readonly ISerializableDataPointMetaDataProvider _metaDataProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="DetailedDataPointDescriptor"/> class.
        /// </summary>
        public DetailedDataPointDescriptor() { _dataPointDescriptor = new DataPointDescriptor(); }

        /// <summary>
        /// Constructs the descriptor from an underlying data point descriptor 
        /// and a descriptor metadata provider.  This allows the descriptor to 
        /// also serialize meta data like value descriptors or meta data for certain
        /// descriptors.
        /// </summary>
        /// <param name="dataPointDescriptor">
        /// The underlying descriptor instance.  <see cref="DetailedDataPointDescriptor"/>
        /// proxies all <see cref="IDataPointDescriptor"/> functionality to this instance.
        /// </param>
        /// <param name="metaDataProvider">
        /// Metadata provider for this instance.
        /// </param>
        public DetailedDataPointDescriptor(IDataPointDescriptor dataPointDescriptor, ISerializableDataPointMetaDataProvider metaDataProvider)
        {
            if (dataPointDescriptor == null)
                throw new ArgumentNullException("dataPointDescriptor");
            if (metaDataProvider == null)
                throw new ArgumentNullException("metaDataProvider");

            _dataPointDescriptor = dataPointDescriptor;
            _metaDataProvider = metaDataProvider;
        }

        /// <summary>
        /// Flag of data point access level
        /// </summary>
        public DPAccess Access
        {
            get { return _dataPointDescriptor.Access; }
        }

        /// <summary>
        /// Adds a tag to data point.  See <see cref="RENLEZA.Core.Platform.ITaggable.AddTag"/>
        /// for details.
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public bool AddTag(string tagName)
        {
            return _dataPointDescriptor.AddTag(tagName);
        }

        /// <summary>
        /// Collection of Bit descriptors
        /// </summary>
        public BitDescriptor[] BitDescriptors
        {
            get { return _dataPointDescriptor.BitDescriptors; }
        }

        /// <summary>
        /// ID of data point unique to device
        /// </summary>
        public int DataPointId
        {
            get { return _dataPointDescriptor.DataPointId; }
        }

        /// <summary>
        /// Collection of high level driver-user defined key-value pair properties
        /// </summary>
        public CTPropertyCollection DataPointProperties
        {
            get { return _dataPointDescriptor.DataPointProperties; }
        }

        /// <summary>
        /// Data type of data point
        /// </summary>
        public CTDataType DataType
        {
            get { return _dataPointDescriptor.DataType; }
        }

        /// <summary>
        /// Default value of datapoint
        /// </summary>
        public Double DefaultValue
        {
            get { return _dataPointDescriptor.DefaultValue; }
        }

        /// <summary>
        /// Collection of enumeration values.  Enumeration values map ids to human-readable strings.
        /// </summary>
        public System.Collections.Generic.IDictionary<int, string> EnumerationValues
        {
            get { return _dataPointDescriptor.EnumerationValues; }
        }

        /// <summary>
        /// Format expression, as it may be used to format a value in time-span, 
        /// this may be an integer, [d]H-m-s, in which case the value is a number
        /// that is to be in hours (H) and is to be output as minutes (m) and 
        /// seconds (s).
        /// </summary>
        public string FormattingString
        {
            get { return _dataPointDescriptor.FormattingString; }
        }

        /// <summary>
        /// Obtains a textual representation of the object based on provided locale.  
        /// Bitfields indexes are represented with zero-based indexing.
        /// </summary>
        /// <param name="item">Item to represent a timestamp and value</param>
        /// <param name="locale">Format and localization to use when formatting</param>
        /// <param name="format">Format string to use when text formatting</param>
        /// <returns>Textual representation of value</returns>
        public string FormatValue(IDataPointValueItem item, TargetLocale locale, string format)
        {
            return _dataPointDescriptor.FormatValue(item, locale, format);
        }

        public string FormatValue(IDataPointValueItem item, TargetLocale locale)
        {
            return _dataPointDescriptor.FormatValue(item, locale);
        }

        /// <summary>
        /// See .NET XML schema serialization details of IXmlSerializable
        /// </summary>
        /// <returns></returns>
        public XmlSchema GetSchema()
        {
            return _dataPointDescriptor.GetSchema();
        }

        /// <summary>
        /// ID of device group with which this datapoint is associated
        /// </summary>
        public int GroupId
        {
            get { return _dataPointDescriptor.GroupId; }
        }

        /// <summary>
        /// Name of device group with which this datapoint is associated
        /// </summary>
        public string GroupName
        {
            get { return _dataPointDescriptor.GroupName; }
        }

        /// <summary>
        /// Determines if this object has any of the passed tag.
        /// </summary>
        /// <param name="tags">List or other collection of tags</param>
        /// <returns>True if this object has any items in <paramref name="tags" /></returns>
        public bool HasAnyTag(ICollection<string> tags)
        {
            return _dataPointDescriptor.HasAnyTag(tags);
        }

        /// <summary>
        /// Does this datapoint have any bit descriptors defined?
        /// </summary>
        public bool HasBitDescriptorsDefined
        {
            get { return _dataPointDescriptor.HasBitDescriptorsDefined; }
        }

        /// <summary>
        /// Determines if this instance has the supplied role.  
        /// </summary>
        /// <param name="roleName">The name of a role</param>
        /// <returns>true if the instance has the supplied role, false otherwise.</returns>
        public bool HasRole(string roleName)
        {
            return _dataPointDescriptor.HasRole(roleName);
        }

        /// <summary>
        /// Determines if this instance has the supplied tag.
        /// </summary>
        /// <param name="tagName">The name of a tag</param>
        /// <returns>true if the instance has the supplied tag, false otherwise.</returns>
        public bool HasTag(string tagName)
        {
            return _dataPointDescriptor.HasTag(tagName);
        }

        /// <summary>
        /// Is datapoint a bitfield?
        /// </summary>
        public bool IsBitField
        {
            get { return _dataPointDescriptor.IsBitField; }
        }

        /// <summary>
        /// Is datapoint type an enumeration?
        /// </summary>
        public bool IsEnum
        {
            get { return _dataPointDescriptor.IsEnum; }
        }

        /// <summary>
        /// Maximum possible value for data point.
        /// </summary>
        public double MaxValue
        {
            get { return _dataPointDescriptor.MaxValue; }
        }

        /// <summary>
        /// Minimum possible value for data point.
        /// </summary>
        public double MinValue
        {
            get { return _dataPointDescriptor.MinValue; }
        }

        /// <summary>
        /// Name of data point, disregarding any other naming properties
        /// </summary>
        public string Name
        {
            get { return _dataPointDescriptor.Name; }
        }

        /// <summary>
        /// Name qualified by device name.  May simply pass name if qualification is not necessary.
        /// </summary>
        public string QualifiedId
        {
            get { return _dataPointDescriptor.QualifiedId; }
        }

        /// <summary>
        /// Display name of data point
        /// </summary>
        public string QualifiedName
        {
            get { return _dataPointDescriptor.QualifiedName; }
            set { _dataPointDescriptor.QualifiedName = value; }
        }

        /// <summary>
        /// Generates a instance from its XML representation.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        public void ReadXml(XmlReader reader)
        {
            _dataPointDescriptor.ReadXml(reader);
        }

        /// <summary>
        /// Collection of roles required to use a specified resource. 
        /// </summary>
        public System.Collections.Generic.ICollection<string> Roles
        {
            get { return _dataPointDescriptor.Roles; }
            set { _dataPointDescriptor.Roles = value; }
        }

        /// <summary>
        /// Removes a tag from the data point.  See <see cref="RENLEZA.Core.Platform.ITaggable.RemoveTag"/>
        /// for details.
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public bool RemoveTag(string tagName)
        {
            return _dataPointDescriptor.RemoveTag(tagName);
        }

        /// <summary>
        /// ID of item, unique within its context
        /// </summary>
        public string SourceId
        {
            get { return _dataPointDescriptor.SourceId; }
            set { _dataPointDescriptor.SourceId = value; }
        }

        /// <summary>
        /// Unit of data point, following ASTM guidelines
        /// </summary>
        public string Unit
        {
            get { return _dataPointDescriptor.Unit; }
        }

        /// <summary>
        /// Associated strings (i.e. tags).  See <see cref="RENLEZA.Core.Platform.ITaggable"/>
        /// for details.
        /// </summary>
        public System.Collections.Generic.IList<string> Tags
        {
            get { return _dataPointDescriptor.Tags; }
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer)
        {
            DataPointSerializer.WriteDescriptorXml(_dataPointDescriptor, writer, extWriter => { }, _metaDataProvider);
        }
    }
}
