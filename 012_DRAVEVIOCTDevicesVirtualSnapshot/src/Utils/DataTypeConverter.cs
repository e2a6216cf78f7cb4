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
                case CTDataType.Bool:
                    return DataTypes.Bool;
                case CTDataType.UInt8:
                    return DataTypes.UInt8;
                case CTDataType.Int8:
                    return DataTypes.Int8;
                case CTDataType.UInt16:
                    return DataTypes.UInt16;
                case CTDataType.Int16:
                    return DataTypes.Int16;
                case CTDataType.UInt32:
                    return DataTypes.UInt32;
                case CTDataType.Int32:
                    return DataTypes.Int32;
                case CTDataType.Float:
                    return DataTypes.Float;
                case CTDataType.Double:
                    return DataTypes.Double;
                case CTDataType.String:
                    return DataTypes.String;
                default:
                    throw new ArgumentOutOfRangeException("dataType");
            }
        }
    }
}
