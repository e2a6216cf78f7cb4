using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Linq;

namespace Hardcodet.XItems
{
    /// <summary>
    /// Null-safe typed reads of attributes and child elements.
    /// </summary>
    public static class XElementExtensions
    {
        /// <summary>
        /// Gets the value of the given attribute, or null if there is none.
        /// </summary>
        public static string GetSafeAttributeValue(this XElement element, XName attributeName)
        {
            var attribute = element.Attribute(attributeName);
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>
        /// Gets the value of the given attribute, or <paramref name="defaultValue"/> if there is
        /// none or it can't be converted.
        /// </summary>
        public static T GetSafeAttributeValue<T>(this XElement element, XName attributeName, T defaultValue)
        {
            return ConvertValue(element.GetSafeAttributeValue(attributeName), defaultValue);
        }

        /// <summary>
        /// Gets the value of the given child element, or null if there is none.
        /// </summary>
        public static string GetSafeElementValue(this XElement element, XName elementName)
        {
            var child = element.Element(elementName);
            return child == null ? null : child.Value;
        }

        /// <summary>
        /// Gets the value of the given child element, or <paramref name="defaultValue"/> if there is
        /// none or it can't be converted.
        /// </summary>
        public static T GetSafeElementValue<T>(this XElement element, XName elementName, T defaultValue)
        {
            return ConvertValue(element.GetSafeElementValue(elementName), defaultValue);
        }

        // reads the strings XElement.SetAttributeValue/SetElementValue write (XmlConvert formats)
        private static T ConvertValue<T>(string value, T defaultValue)
        {
            if (value == null) return defaultValue;

            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (type == typeof(string)) return (T)(object)value;
                if (type == typeof(bool)) return (T)(object)XmlConvert.ToBoolean(value);
                if (type == typeof(double)) return (T)(object)XmlConvert.ToDouble(value);
                if (type == typeof(float)) return (T)(object)XmlConvert.ToSingle(value);
                if (type == typeof(DateTime)) return (T)(object)XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
                if (type == typeof(TimeSpan)) return (T)(object)XmlConvert.ToTimeSpan(value);
                if (type.IsEnum) return (T)Enum.Parse(type, value, true);

                return (T)TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
            }
            catch (Exception e)
            {
                if (e is FormatException || e is ArgumentException || e is OverflowException || e is NotSupportedException
                    || e.InnerException is FormatException) return defaultValue;
                throw;
            }
        }
    }
}
