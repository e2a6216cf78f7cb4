/*
 * Maps between the SOAP DataTypes values and the platform's CTDataType in both directions. The
 * mapping is one-to-one over the ten pairs listed, Undefined among them, so a round trip returns
 * the starting value. Any value not listed, such as one cast from an unlisted number, throws
 * ArgumentOutOfRangeException naming the parameter.
 */
using System;
using RENLEZA.Core.Platform;
namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils
{
    public static class DataTypesConverter
    {
        public static CTDataType DataType_To_CtDataType(DataTypes source)
        {
            switch (source)
            {
                // Undefined maps across instead of throwing, unlike in DataTypeResolver's
                // MinValue, MaxValue and DetermineConverter.
                case DataTypes.SoapDtUndefined:
                    return CTDataType.Undefined;

                case DataTypes.SoapDtUnsignedInt8:
                    return CTDataType.Byte;

                case DataTypes.SoapDtInt8:
                    return CTDataType.SByte;

                case DataTypes.SoapDtUnsignedInt16:
                    return CTDataType.UInt16;

                case DataTypes.SoapDtInt16:
                    return CTDataType.Int16;

                case DataTypes.SoapDtUnsignedInt32:
                    return CTDataType.UInt32;

                case DataTypes.SoapDtInt32:
                    return CTDataType.Int32;

                case DataTypes.SoapDtSingle:
                    return CTDataType.Single;

                case DataTypes.SoapDtDouble:
                    return CTDataType.Double;

                case DataTypes.SoapDtBoolean:
                    return CTDataType.Boolean;

                default:
                    // Reached, for example, by an enum value cast from an integer with no named
                    // member.
                    throw new ArgumentOutOfRangeException("source");
            }
        }

        public static DataTypes CTDataType_To_DataTypes(CTDataType source)
        {
            switch (source)
            {
                case CTDataType.Undefined:
                    return DataTypes.SoapDtUndefined;

                case CTDataType.Boolean:
                    return DataTypes.SoapDtBoolean;

                case CTDataType.SByte:
                    return DataTypes.SoapDtInt8;

                case CTDataType.Byte:
                    return DataTypes.SoapDtUnsignedInt8;

                case CTDataType.Int16:
                    return DataTypes.SoapDtInt16;

                case CTDataType.UInt16:
                    return DataTypes.SoapDtUnsignedInt16;

                case CTDataType.Int32:
                    return DataTypes.SoapDtInt32;

                case CTDataType.UInt32:
                    return DataTypes.SoapDtUnsignedInt32;

                case CTDataType.Single:
                    return DataTypes.SoapDtSingle;

                case CTDataType.Double:
                    return DataTypes.SoapDtDouble;

                default:
                    // The same rule in the other direction: any CTDataType value not listed has no
                    // SOAP counterpart and throws.
                    throw new ArgumentOutOfRangeException("source");
            }
        }
    }
}
