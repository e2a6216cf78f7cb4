using System;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// Converts a .NET value type (as an OPC server reports it) to the data point type and back.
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

        /// <summary>
        /// Gets the .NET type that holds a value of the data point type <paramref name="dataType"/>.
        /// </summary>
        public static Type GetSystemType(CTDataType dataType)
        {
            switch (dataType)
            {
                case CTDataType.Boolean: return typeof(bool);
                case CTDataType.SByte: return typeof(sbyte);
                case CTDataType.Byte: return typeof(byte);
                case CTDataType.Int16: return typeof(short);
                case CTDataType.UInt16: return typeof(ushort);
                case CTDataType.Int32: return typeof(int);
                case CTDataType.UInt32: return typeof(uint);
                case CTDataType.Int64: return typeof(long);
                case CTDataType.UInt64: return typeof(ulong);
                case CTDataType.Single: return typeof(float);
                case CTDataType.Double: return typeof(double);
                case CTDataType.String: return typeof(string);
                case CTDataType.DateTime: return typeof(DateTime);
            }
            throw new NotSupportedException(string.Format("Data type {0} is not supported.", dataType));
        }
    }
}
