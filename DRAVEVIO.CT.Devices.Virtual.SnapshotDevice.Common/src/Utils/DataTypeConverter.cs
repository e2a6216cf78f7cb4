using System;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Utils;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    /// <summary>
    /// <see cref="IDataConverter{TSource,TDestination}"/> that converts data types of values between two
    /// different enumerations.
    /// </summary>
    internal class DataTypeConverter : IDataConverter<CTDataType, DataTypes>
    {
        /// <summary>
        /// Converts a data type of a value that is an instance of <see cref="CTDataType"/>
        /// to a data type of a value that is an instance of <see cref="DataTypes"/>.
        /// </summary>
        /// <returns>
        /// <paramref name="dataType"/> converted to a <see cref="DataTypes"/> instance.
        /// </returns>
        /// <param name="dataType">The data type to convert.</param>
        public DataTypes Convert(CTDataType dataType)
        {
            switch (dataType)
            {
                case CTDataType.Boolean:
                    return DataTypes.SoapDtBoolean;
                case CTDataType.Byte:
                    return DataTypes.SoapDtUnsignedInt8;
                case CTDataType.SByte:
                    return DataTypes.SoapDtInt8;
                case CTDataType.UInt16:
                    return DataTypes.SoapDtUnsignedInt16;
                case CTDataType.Int16:
                    return DataTypes.SoapDtInt16;
                case CTDataType.UInt32:
                    return DataTypes.SoapDtUnsignedInt32;
                case CTDataType.Int32:
                    return DataTypes.SoapDtInt32;
                case CTDataType.Single:
                    return DataTypes.SoapDtSingle;
                case CTDataType.Double:
                    return DataTypes.SoapDtDouble;
                case CTDataType.String:
                    return DataTypes.SoapDtUndefined;
                default:
                    throw new ArgumentOutOfRangeException("dataType");
            }
        }
    }
}
