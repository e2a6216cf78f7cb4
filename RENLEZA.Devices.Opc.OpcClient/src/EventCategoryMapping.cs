using System;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using System.Xml.Serialization;
using System.Xml;
using System.Drawing;

namespace RENLEZA.Devices.Opc.OpcClient
{
    /// <summary>
    /// Entry that maps an opc event category to general event category, 
    /// provides class name to be used to create an instance of 
    /// IDeviceEventMonitor, optional event resource and icon/image.
    /// </summary>
    [XmlRoot("event")]
    public class EventCategoryMapping : IXmlSerializable
    {
        private DeviceEventType baseCategory;
        private int minSeverity = -1;
        private int maxSeverity = -1;
        private string className = string.Empty;
        private Image image;
        private Image resolvedImage;

        /// <summary>
        /// Gets or sets the base event category.
        /// </summary>
        public DeviceEventType BaseCategory
        {
            get { return baseCategory; }
            set { baseCategory = value; }
        }

        /// <summary>
        /// Gets or sets the minimum severity that the category will match.
        /// </summary>
        public int MinSeverity
        {
            get { return minSeverity; }
            set { minSeverity = value; }
        }

        /// <summary>
        /// Gets or sets the maximum severity that the category will match.
        /// </summary>
        public int MaxSeverity
        {
            get { return maxSeverity; }
            set { maxSeverity = value; }
        }

        /// <summary>
        /// Gets or sets the event monitor class name that will instantiate
        /// the event.
        /// </summary>
        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }

        /// <summary>
        /// Gets the event image.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        /// <summary>
        /// Gets the event resolved image.
        /// </summary>
        public Image ResolvedImage
        {
            get { return resolvedImage; }
            set { resolvedImage = value; }
        }

        public const string CategoryAttribute = "base-category";
        public const string MinSeverityAttribute = "min-severity";
        public const string MaxSeverityAttribute = "max-severity";
        public const string ClassNameAttribute = "class-name";
        public const string ImageElement = "image";
        public const string ResolvedImageElement = "resolved-image";


        /// <summary>
        /// Checks if this instance defines a valid severity range.
        /// </summary>
        public bool IsValidRange
        {
            get { return minSeverity <= maxSeverity; }
        }

        public bool IsMatch(int severity)
        {
            return severity >= minSeverity && severity <= maxSeverity;
        } 

        #region Implementation of IXmlSerializable

        /// <summary>
        /// Implement to control the serialization of the mapping instance.
        /// </summary>
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Implement to control the deserialization of the mapping instance.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(reader);
            var element = doc.DocumentElement;

            string attrValue = element.GetAttribute(CategoryAttribute);
            if (!String.IsNullOrEmpty(attrValue))
            {
                baseCategory = (DeviceEventType)Enum.Parse(typeof(DeviceEventType), attrValue);
            }

            attrValue = element.GetAttribute(MinSeverityAttribute);
            if (! String.IsNullOrEmpty(attrValue))
            {
                minSeverity = Int32.Parse(attrValue);
            }

            attrValue = element.GetAttribute(MaxSeverityAttribute);
            if (!String.IsNullOrEmpty(attrValue))
            {
                maxSeverity = Int32.Parse(attrValue);
            }

            className = element.GetAttribute(ClassNameAttribute);

            string sImage = XmlUtil.GetNodeValue(element, ImageElement);
            if (!String.IsNullOrEmpty(sImage))
            {
                image =
                    (Image)
                    SerializationUtil.ConvertFromString(typeof (Image), sImage);
            }

            sImage = XmlUtil.GetNodeValue(element, ResolvedImageElement);
            if (!String.IsNullOrEmpty(sImage))
            {
                resolvedImage =
                    (Image)
                    SerializationUtil.ConvertFromString(typeof(Image), sImage);
            }
        }

        /// <summary>
        /// Implement to control the serialization of the mapping instance.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            string attrName = EventCategoryMapping.CategoryAttribute;
            writer.WriteAttributeString(attrName, baseCategory.ToString());

            attrName = EventCategoryMapping.MinSeverityAttribute;
            writer.WriteAttributeString(attrName, minSeverity.ToString());

            attrName = EventCategoryMapping.MaxSeverityAttribute;
            writer.WriteAttributeString(attrName, maxSeverity.ToString());

            attrName = EventCategoryMapping.ClassNameAttribute;
            writer.WriteAttributeString(attrName, className);

            if (image != null)
            {
                string sImage =
                    SerializationUtil.ConvertToString(image);
                attrName = EventCategoryMapping.ImageElement;
                writer.WriteElementString(attrName, sImage);
            }

            if (resolvedImage != null)
            {
                string sImage = SerializationUtil.ConvertToString(resolvedImage);
                attrName = EventCategoryMapping.ResolvedImageElement;
                writer.WriteElementString(attrName, sImage);
            }
        }

        #endregion
    }
}
