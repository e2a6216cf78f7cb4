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
                case DataTypes.SoapDtUndefined:
                    return CTDataType.eUndefined;

                case DataTypes.SoapDtUnsignedInt8:
                    return CTDataType.eUnsignedInt8;

                case DataTypes.SoapDtInt8:
                    return CTDataType.eInt8;

                case DataTypes.SoapDtUnsignedInt16:
                    return CTDataType.eUnsignedInt16;

                case DataTypes.SoapDtInt16:
                    return CTDataType.eInt16;

                case DataTypes.SoapDtUnsignedInt32:
                    return CTDataType.eUnsignedInt32;

                case DataTypes.SoapDtInt32:
                    return CTDataType.eInt32;

                case DataTypes.SoapDtSingle:
                    return CTDataType.eSingle;

                case DataTypes.SoapDtDouble:
                    return CTDataType.eDouble;

                case DataTypes.SoapDtBoolean:
                    return CTDataType.eBoolean;

                default:
                    throw new ArgumentOutOfRangeException("source");
            }
        }

        public static DataTypes CTDataType_To_DataTypes(CTDataType source)
        {
            switch (source)
            {
                case CTDataType.eUndefined:
                    return DataTypes.SoapDtUndefined;

                case CTDataType.eBoolean:
                    return DataTypes.SoapDtBoolean;

                case CTDataType.eInt8:
                    return DataTypes.SoapDtInt8;

                case CTDataType.eUnsignedInt8:
                    return DataTypes.SoapDtUnsignedInt8;

                case CTDataType.eInt16:
                    return DataTypes.SoapDtInt16;

                case CTDataType.eUnsignedInt16:
                    return DataTypes.SoapDtUnsignedInt16;

                case CTDataType.eInt32:
                    return DataTypes.SoapDtInt32;

                case CTDataType.eUnsignedInt32:
                    return DataTypes.SoapDtUnsignedInt32;

                case CTDataType.eSingle:
                    return DataTypes.SoapDtSingle;

                case CTDataType.eDouble:
                    return DataTypes.SoapDtDouble;

                default:
                    throw new ArgumentOutOfRangeException("source");
            }
        }
    }
}
