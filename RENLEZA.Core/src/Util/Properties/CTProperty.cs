using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.Util.Properties
{
    /// <summary>
    /// A named, typed setting (device settings, log group properties, event properties).
    /// </summary>
    [Serializable]
    [XmlRoot("property")]
    public class CTProperty : IXmlSerializable, ICloneable
    {
        private object _value;

        public CTProperty()
        {
        }

        public CTProperty(string propertyId)
        {
            PropertyId = propertyId;
        }

        public CTProperty(string propertyId, string name, object value) : this(propertyId)
        {
            Name = name;
            Value = value;
        }

        public CTProperty(string propertyId, string name, string category, object value) : this(propertyId, name, value)
        {
            Category = category;
        }

        public string PropertyId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Category { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Gets or sets the type of <see cref="Value"/>; taken from the first value set when not given.
        /// </summary>
        public Type PropertyType { get; set; }

        /// <summary>
        /// Gets or sets the value; a read-only property refuses new values, other types are converted to <see cref="PropertyType"/>.
        /// </summary>
        /// <exception cref="PropertyException"/>
        public object Value
        {
            get { return _value; }
            set
            {
                if (ReadOnly)
                {
                    throw new PropertyException(string.Format(CoreExceptions.PropertyAssignmentError, PropertyId));
                }
                if (value != null && PropertyType == null)
                {
                    PropertyType = value.GetType();
                }
                if (value != null && !PropertyType.IsInstanceOfType(value))
                {
                    try
                    {
                        value = value is string ? SerializationUtil.ConvertFromString(PropertyType, (string)value) : Convert.ChangeType(value, PropertyType);
                    }
                    catch (Exception e)
                    {
                        throw new PropertyException(string.Format(CoreExceptions.PropertyConversionError, PropertyId, PropertyType), e);
                    }
                }
                _value = value;
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return string.Format("{0}={1}", PropertyId, _value);
        }

        #region IXmlSerializable

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            PropertyId = reader.GetAttribute("id");
            Name = reader.GetAttribute("name");
            Category = reader.GetAttribute("category");
            var typeName = reader.GetAttribute("type");
            var readOnly = reader.GetAttribute("read-only");
            PropertyType = string.IsNullOrEmpty(typeName) ? null : ResolveType(typeName);
            if (reader.IsEmptyElement)
            {
                reader.Read();
            }
            else
            {
                reader.ReadStartElement();
                while (reader.MoveToContent() == XmlNodeType.Element)
                {
                    if (reader.LocalName == "description")
                    {
                        Description = reader.ReadElementContentAsString();
                    }
                    else if (reader.LocalName == "value")
                    {
                        var text = reader.ReadElementContentAsString();
                        try
                        {
                            _value = SerializationUtil.ConvertFromString(PropertyType ?? typeof(string), text);
                        }
                        catch (Exception e)
                        {
                            throw new PropertyException(string.Format(CoreExceptions.PropertyDeserializationError, PropertyId, typeName), e);
                        }
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                reader.ReadEndElement();
            }
            ReadOnly = readOnly == "true";
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("id", PropertyId);
            if (Name != null)
            {
                writer.WriteAttributeString("name", Name);
            }
            if (Category != null)
            {
                writer.WriteAttributeString("category", Category);
            }
            if (PropertyType != null)
            {
                writer.WriteAttributeString("type", PropertyType.FullName);
            }
            writer.WriteAttributeString("read-only", ReadOnly ? "true" : "false");
            if (Description != null)
            {
                writer.WriteElementString("description", Description);
            }
            if (_value != null)
            {
                writer.WriteElementString("value", SerializationUtil.ConvertToString(_value));
            }
        }

        private static Type ResolveType(string typeName)
        {
            return Type.GetType(typeName)
                   ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null)
                   ?? typeof(string);
        }

        #endregion
    }
}
