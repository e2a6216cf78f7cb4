using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RENLEZA.Core.Platform.DataPoints;
using RENLEZA.Core.Platform.Model;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// This class is the default implementation of <code>IDataPointDescriptor</code> interface. It implements
    /// <code>IXmlSerializable</code> interface for descriptor serialization purposes.
    /// </summary>
    [Serializable]
    [XmlRoot("data-point")]
    public class DataPointDescriptor : RoleRequiringResource, IDataPointDescriptor, IXmlSerializable
    {
        #region Fields

        private readonly TaggedResource _tagsContainer = new TaggedResource();

        private string _formattingString = string.Empty;

		        private readonly CTPropertyCollection _dataPointProperties = new CTPropertyCollection();

        private BitDescriptor[] _bitFieldList = new BitDescriptor[0];

        /// <summary>
        /// Flag indicating whether data point is an enum data point. When this data point is set to true
        /// and enumeration values are defined, all data point value validation is done against these values.
        /// </summary>
        private bool _isEnum;
        
        /// <summary>
        /// This collection hold all the enumeration values defined for this data point if any.
        /// </summary>
        private IDictionary<int, string> _enumerationValues;

        #endregion Fields

		        #region IDataPointDescriptor Members

        #region IQualifiedItem members

        /// <inheritdoc cref="IQualifiedItem.QualifiedId"/>
        public string QualifiedId
        {
            get { return string.Format("{0}.{1}", SourceId, QualifiedName); }
        }

        #endregion IQualifiedItem members

        #region IDataPointDescriptor members

        /// <inheritdoc cref="IDataPointDescriptor.DataPointId"/>
        public int DataPointId { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.GroupId"/>
        public int GroupId { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.GroupName"/>
        public string GroupName { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.Name"/>
        public string Name { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.QualifiedName"/>
        public string QualifiedName { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.SourceId"/>
        public string SourceId { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.Unit"/>
        public string Unit { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.DefaultValue"/>
        public double DefaultValue { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.MinValue"/>
        public double MinValue { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.MaxValue"/>
        public double MaxValue { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.Access"/>
        public DPAccess Access { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.FormattingString"/>
        public string FormattingString
        {
            get { return _formattingString; }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _formattingString = value;
            }
        }

        /// <inheritdoc cref="IDataPointDescriptor.DataType"/>
        public CTDataType DataType { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.EnumerationValues"/>
        public IDictionary<int, string> EnumerationValues
        {
            get { return _enumerationValues; }
            set { _enumerationValues = value; }
        }

         		public CTPropertyCollection DataPointProperties
        {
            get { return _dataPointProperties; }
        }

        /// <inheritdoc cref="IDataPointDescriptor.IsEnum"/>
        public bool IsEnum
        {
            get { return _isEnum; }
            set { _isEnum = value; }
        }

        /// <inheritdoc cref="IDataPointDescriptor.IsBitField"/>
        public bool IsBitField { get; set; }

        /// <inheritdoc cref="IDataPointDescriptor.BitDescriptors"/>
        public BitDescriptor[] BitDescriptors
        {
            get
            {
                return _bitFieldList;
            }
            set
            {
                _bitFieldList = new BitDescriptor[] { };
                if (value != null)
                {
                    _bitFieldList = value;
                }
            }
        }

        /// <summary>
        /// Returns flag indicating whether this data point has bit descriptors defined.
        /// </summary>
        public bool HasBitDescriptorsDefined
        {
            get
            {
                return _bitFieldList != null && _bitFieldList.Length > 0;
            }
        }

        #endregion IDataPointDescriptor members

        #endregion IDataPointDescriptor Members

        #region Constructors

        /// <summary>
        /// Creates a new descriptor which has the specified data point ID.
        /// </summary>
        public DataPointDescriptor(int dataPointId) : this()
        {
            DataPointId = dataPointId;
        }

        /// <summary>
        /// Creates a default empty data point descriptor.
        /// </summary>
        public DataPointDescriptor()
        {
            DataType = CTDataType.Undefined;
            Access = DPAccess.ReadWrite;
            // This is essential for XmlSerializer because there's no way to define default value
            // as constant or enum value, expression MUST be a constant expression.
            MaxValue = double.NaN;
            MinValue = double.NaN;
            DefaultValue = double.NaN;
            Unit = string.Empty;
            SourceId = string.Empty;
            QualifiedName = string.Empty;
            Name = string.Empty;
            GroupName = string.Empty;
        }

        #endregion

        #region Methods

        #region Public utility methods

        /// <summary>
        /// Formats a value based on a data point descriptor information.
        /// </summary>
        /// <param name="item">Data point value item to format.</param>
        /// <param name="locale">Locale to format the value based on.</param>
        /// <returns>String of value that can be shown to operator.</returns>
        /// <exception cref="ArgumentNullException">Thrown when item is null.</exception>
        public string FormatValue(IDataPointValueItem item, TargetLocale locale)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            return DataPointFormatterUtil.FormatValue(this, item, locale);
        }

        /// <summary>
        /// Formats a value based on a data point descriptor information.
        /// </summary>
        /// <param name="item">Data point value item to format.</param>
        /// <param name="locale">Locale to format the value based on.</param>
        /// <param name="format">Formatting information to be used when
        /// formatting a number. This supports formatting based on locale instead of
        /// using format provided by this descriptor. See general numeric format strings
        /// from msdn library for more information.</param>
        /// <returns>String of value that can be shown to operator.</returns>
        /// <exception cref="ArgumentNullException">Thrown when item is null.</exception>
        public string FormatValue(IDataPointValueItem item, TargetLocale locale, string format)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            return DataPointFormatterUtil.FormatValue(item.Value, format, locale, DataType);
        }

        #endregion

        #region IXmlSerializable Members

        /// <inheritdoc cref="IXmlSerializable.GetSchema"/>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <inheritdoc cref="IXmlSerializable.ReadXml"/>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var extReader = new ExtensionReader(ReadExtensions);
            DataPointSerializer.ReadDescriptorXml(this, reader, extReader);
        }

        protected void ReadExtensions(XmlNode extensionNode)
        {
        }

        /// <inheritdoc cref="IXmlSerializable.WriteXml"/>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            var extWriter = new ExtensionWriter(WriteExtensions);
            DataPointSerializer.WriteDescriptorXml(this, writer, extWriter, null);
        }

        protected void WriteExtensions(XmlWriter writer)
        {
        }

        #endregion

        #region ITaggable Members

        /// <inheritdoc cref="ITaggable.Tags"/>
        public IList<string> Tags
        {
            get
            {
                return _tagsContainer.Tags;
            }
        }

        /// <inheritdoc cref="ITaggable.HasTag"/>
        public bool HasTag(string tagName)
        {
            return _tagsContainer.HasTag(tagName);
        }

        /// <inheritdoc cref="ITaggable.HasAnyTag"/>
        public bool HasAnyTag(ICollection<string> tags)
        {
            return _tagsContainer.HasAnyTag(tags);
        }

        /// <inheritdoc cref="ITaggable.AddTag"/>
        public bool AddTag(string tagName)
        {
            return _tagsContainer.AddTag(tagName);
        }

        /// <inheritdoc cref="ITaggable.RemoveTag"/>
        public bool RemoveTag(string tagName)
        {
            return _tagsContainer.RemoveTag(tagName);
        }

        #endregion

        #endregion
    }
}
