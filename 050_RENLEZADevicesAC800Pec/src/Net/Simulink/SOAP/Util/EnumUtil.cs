using RENLEZA.Core.Platform;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util
{
    public static class EnumUtil
    {
        /// <summary>
        /// Converts to <code>CTDataType</code> enum, from a <code>DataTypes</code> enum
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <returns></returns>
        public static CTDataType ConvertToCTEnum(DataTypes dataType)
        {
            switch (dataType)
            {
                case DataTypes.BOOL:
                    return CTDataType.CTDataTypeBoolean;
                case DataTypes.LREAL:
                    return CTDataType.CTDataTypeDouble;
                case DataTypes.REAL:
                    return CTDataType.CTDataTypeSingle;
                case DataTypes.SINT:
                    return CTDataType.CTDataTypeSByte;
                case DataTypes.INT:
                    return CTDataType.CTDataTypeInt16;
                case DataTypes.DINT:
                    return CTDataType.CTDataTypeInt32;
                case DataTypes.USINT:
                    return CTDataType.CTDataTypeByte;
                case DataTypes.UINT:
                    return CTDataType.CTDataTypeUInt16;
                case DataTypes.UDINT:
                    return CTDataType.CTDataTypeUInt32;
                default:
                    return CTDataType.CTDataTypeUnknown;
            }
        }
    }
}
