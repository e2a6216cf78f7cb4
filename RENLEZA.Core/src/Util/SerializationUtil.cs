using System;
using System.Globalization;
using RENLEZA.Core.Platform;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// Converts values to and from their culture-invariant string form (XML attributes, log lines, snapshots).
    /// </summary>
    public static class SerializationUtil
    {
        public static string ConvertToString(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                return DateTimeUtil.SerializeDateTime((DateTime)value);
            }
            if (value is double || value is float)
            {
                return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
            }
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        public static object ConvertFromString(Type type, string value)
        {
            return ConvertFromString(type, value, CultureInfo.InvariantCulture);
        }

        public static object ConvertFromString(string value, CTDataType dataType)
        {
            return ConvertFromString(value, dataType, CultureInfo.InvariantCulture);
        }

        public static object ConvertFromString(string value, CTDataType dataType, IFormatProvider formatProvider)
        {
            return ConvertFromString(GetValueType(dataType), value, formatProvider);
        }

        /// <summary>
        /// Gets the serialized form of the value of a data point value item.
        /// </summary>
        public static string ConvertValueItem(IDataPointValueItem item)
        {
            return ConvertToString(item.Value);
        }

        /// <summary>
        /// Gets the CLR type a value of the given data type is held in.
        /// </summary>
        private static Type GetValueType(CTDataType dataType)
        {
            switch (dataType)
            {
                case CTDataType.Boolean: return typeof(bool);
                case CTDataType.SByte: return typeof(sbyte);
                case CTDataType.Byte: return typeof(byte);
                case CTDataType.Int16: return typeof(short);
                case CTDataType.UInt16: return typeof(ushort);
                case CTDataType.Int32: return typeof(int);
                case CTDataType.Enumeration: return typeof(int);
                case CTDataType.UInt32: return typeof(uint);
                case CTDataType.Int64: return typeof(long);
                case CTDataType.UInt64: return typeof(ulong);
                case CTDataType.Single: return typeof(float);
                case CTDataType.Double: return typeof(double);
                case CTDataType.DateTime: return typeof(DateTime);
                default: return typeof(string);
            }
        }

        private static object ConvertFromString(Type type, string value, IFormatProvider formatProvider)
        {
            if (type == typeof(string) || type == typeof(object))
            {
                return value;
            }
            if (string.IsNullOrEmpty(value))
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, value);
            }
            if (type == typeof(DateTime))
            {
                return DateTime.Parse(value, formatProvider, DateTimeStyles.RoundtripKind);
            }
            if (type == typeof(TimeSpan))
            {
                return TimeSpan.Parse(value, formatProvider);
            }
            if (type == typeof(Version))
            {
                return new Version(value);
            }
            if (type == typeof(Guid))
            {
                return new Guid(value);
            }
            return Convert.ChangeType(value, type, formatProvider);
        }
    }
}
