using System;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// Converts a .NET value type (as an OPC server reports it) to the data point type.
    /// </summary>
    public static class DataTypeConverter
    {
        /// <summary>
        /// Gets the data point type of <paramref name="type"/>; a type without one is NotSupported, or throws when
        /// <paramref name="throwIfNotSupported"/> is set.
        /// </summary>
        public static CTDataType GetDPValueType(Type type, bool throwIfNotSupported)
        {
            switch (type == null ? TypeCode.Empty : Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return CTDataType.Boolean;
                case TypeCode.SByte: return CTDataType.SByte;
                case TypeCode.Byte: return CTDataType.Byte;
                case TypeCode.Int16: return CTDataType.Int16;
                case TypeCode.UInt16: return CTDataType.UInt16;
                case TypeCode.Int32: return CTDataType.Int32;
                case TypeCode.UInt32: return CTDataType.UInt32;
                case TypeCode.Int64: return CTDataType.Int64;
                case TypeCode.UInt64: return CTDataType.UInt64;
                case TypeCode.Single: return CTDataType.Single;
                case TypeCode.Double: return CTDataType.Double;
                case TypeCode.String: return CTDataType.String;
                case TypeCode.DateTime: return CTDataType.DateTime;
            }
            if (throwIfNotSupported)
            {
                throw new NotSupportedException(string.Format("Data type {0} is not supported.", type));
            }
            return CTDataType.NotSupported;
        }
    }
}
