using System;
using System.Globalization;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// Shows integer data point values as hexadecimal or binary digits (two's complement, padded to the type's width)
    /// and reads them back.
    /// </summary>
    public static class BinaryValueFormatter
    {
        public static string FormatHex(CTDataType dataType, object value)
        {
            return Format(dataType, value, 16, 4);
        }

        public static string FormatBinary(CTDataType dataType, object value)
        {
            return Format(dataType, value, 2, 1);
        }

        public static object ParseHex(string text, CTDataType dataType)
        {
            text = text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(2);
            }
            return Parse(text, dataType, 16, 4);
        }

        public static object ParseBinary(string text, CTDataType dataType)
        {
            return Parse(text.Trim(), dataType, 2, 1);
        }

        /// <summary>
        /// Gets bit <paramref name="bitIndex"/> (0 = least significant) of <paramref name="value"/> as 0 or 1.
        /// </summary>
        public static int GetBitValue(long value, int bitIndex)
        {
            return (int)((value >> bitIndex) & 1);
        }

        private static string Format(CTDataType dataType, object value, int radix, int bitsPerDigit)
        {
            int bits = GetWidth(dataType);
            ulong raw = dataType == CTDataType.UInt64
                ? Convert.ToUInt64(value, CultureInfo.InvariantCulture)
                : unchecked((ulong)Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (bits < 64)
            {
                raw &= (1UL << bits) - 1;
            }
            return Convert.ToString(unchecked((long)raw), radix).ToUpperInvariant().PadLeft(bits / bitsPerDigit, '0');
        }

        /// <summary>
        /// Reads the digits as a two's complement number as wide as the type, or as the digits when more are given
        /// (a sign-extended longer form); a value out of the type's range throws <see cref="OverflowException"/>.
        /// </summary>
        private static object Parse(string text, CTDataType dataType, int radix, int bitsPerDigit)
        {
            int bits = Math.Min(64, Math.Max(GetWidth(dataType), text.Length * bitsPerDigit));
            ulong raw = Convert.ToUInt64(text, radix);
            Type type = DataTypeConverter.GetSystemType(dataType);
            bool signed = dataType == CTDataType.SByte || dataType == CTDataType.Int16 || dataType == CTDataType.Int32 || dataType == CTDataType.Int64;
            if (!signed)
            {
                return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
            }
            long value = bits < 64 && (raw >> (bits - 1)) != 0 ? unchecked((long)(raw | ~((1UL << bits) - 1))) : unchecked((long)raw);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static int GetWidth(CTDataType dataType)
        {
            switch (dataType)
            {
                case CTDataType.SByte:
                case CTDataType.Byte:
                    return 8;
                case CTDataType.Int16:
                case CTDataType.UInt16:
                    return 16;
                case CTDataType.Int32:
                case CTDataType.UInt32:
                    return 32;
                case CTDataType.Int64:
                case CTDataType.UInt64:
                    return 64;
                default:
                    throw new ArgumentException("Type not supported: " + dataType, "dataType");
            }
        }
    }
}
