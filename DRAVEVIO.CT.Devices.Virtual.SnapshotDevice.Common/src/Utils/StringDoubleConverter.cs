using System;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    /// <summary>
    /// <see cref="IDataConverter{TSource, TDestination}"/> from strings to doubles.
    /// </summary>
    internal class StringDoubleConverter : IDataConverter<string, double>
    {
        private readonly Func<string, double> _converter;

        /// <summary>
        /// Initializes a new instance of the <see cref="StringDoubleConverter"/> class.
        /// </summary>
        /// <param name="dataType">Destination data type.</param>
        /// <param name="formatProvider">Information about data format.</param>
        /// <exception cref="ArgumentNullException"><paramref name="formatProvider"/> is <see langword="null"/>.</exception>
        public StringDoubleConverter(DataTypes dataType, IFormatProvider formatProvider)
        {
            if (formatProvider == null)
            {
                throw new ArgumentNullException("formatProvider");
            }

            _converter = DetermineConverter(dataType, formatProvider);
        }

        /// <summary>
        /// Converts a strings to a double.
        /// </summary>
        /// <returns>
        /// A strings converted to a double.
        /// </returns>
        /// <param name="dataType">A string to convert.</param>
        public double Convert(string dataType)
        {
            return _converter(dataType);
        }

        private Func<string, double> DetermineConverter(DataTypes dataType, IFormatProvider formatProvider)
        {
            switch (dataType)
            {
                case DataTypes.SoapDtUnsignedInt8:
                    return s => byte.Parse(s, formatProvider);
                case DataTypes.SoapDtInt8:
                    return s => sbyte.Parse(s, formatProvider);
                case DataTypes.SoapDtUnsignedInt16:
                    return s => ushort.Parse(s, formatProvider);
                case DataTypes.SoapDtInt16:
                    return s => short.Parse(s, formatProvider);
                case DataTypes.SoapDtUnsignedInt32:
                    return s => uint.Parse(s, formatProvider);
                case DataTypes.SoapDtInt32:
                    return s => int.Parse(s, formatProvider);
                case DataTypes.SoapDtSingle:
                    return s => float.Parse(s, formatProvider);
                case DataTypes.SoapDtDouble:
                    return s => double.Parse(s, formatProvider);
                case DataTypes.SoapDtBoolean:
                    return s => s == 1.ToString(formatProvider) ? 1.0 : 0.0;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
