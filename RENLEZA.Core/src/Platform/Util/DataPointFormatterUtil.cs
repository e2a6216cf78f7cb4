using System;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// Formats data point values by descriptor, format string and locale (through <see cref="FormatProvider"/>).
    /// </summary>
    public static class DataPointFormatterUtil
    {
        public static string FormatValue(IDataPointDescriptor descriptor, IDataPointValueItem item, TargetLocale locale)
        {
            return FormatValue(descriptor, item.Value, locale);
        }

        public static string FormatValue(IDataPointDescriptor descriptor, object value, TargetLocale locale)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (descriptor.DataType == CTDataType.Enumeration || descriptor.IsEnum)
            {
                return FormatEnumerationValue(descriptor, value);
            }
            return FormatValue(value, descriptor.FormattingString, locale, descriptor.DataType);
        }

        /// <exception cref="FormatException">The format string does not fit the value.</exception>
        public static string FormatValue(object value, string format, TargetLocale locale, CTDataType dataType)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(format))
            {
                var formattable = value as IFormattable;
                return formattable != null ? formattable.ToString(null, LocalizationUtil.GetFormatProvider(locale)) : value.ToString();
            }
            return string.Format(new FormatProvider(locale, dataType), format, value);
        }

        /// <summary>
        /// Gives the enumeration text of the value, or the value itself when the descriptor has no text for it.
        /// </summary>
        public static string FormatEnumerationValue(IDataPointDescriptor descriptor, object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            string text;
            var values = descriptor.EnumerationValues;
            if (values != null && values.TryGetValue(Convert.ToInt32(value), out text))
            {
                return text;
            }
            return value.ToString();
        }
    }
}
