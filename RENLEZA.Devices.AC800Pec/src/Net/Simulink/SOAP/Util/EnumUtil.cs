/*
 * Maps the SOAP interface's DataTypes enum onto the platform's CTDataType as an extension method,
 * with one case for each supported width and signedness. Any value it does not know yields
 * CTDataType.Undefined instead of an exception.
 */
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
        public static CTDataType ConvertToCTEnum(this DataTypes dataType)
        {
            switch (dataType)
            {
                case DataTypes.SoapDtBoolean:
                    return CTDataType.Boolean;
                case DataTypes.SoapDtDouble:
                    return CTDataType.Double;
                case DataTypes.SoapDtSingle:
                    return CTDataType.Single;
                // The SOAP Int8 and UnsignedInt8 names map to .NET SByte and Byte, so signed 8-bit
                // becomes SByte, not Byte.
                case DataTypes.SoapDtInt8:
                    return CTDataType.SByte;
                case DataTypes.SoapDtInt16:
                    return CTDataType.Int16;
                case DataTypes.SoapDtInt32:
                    return CTDataType.Int32;
                case DataTypes.SoapDtUnsignedInt8:
                    return CTDataType.Byte;
                case DataTypes.SoapDtUnsignedInt16:
                    return CTDataType.UInt16;
                case DataTypes.SoapDtUnsignedInt32:
                    return CTDataType.UInt32;
                // Unmapped values fall back to Undefined, so callers must treat Undefined as "no
                // supported type".
                default:
                    return CTDataType.Undefined;
            }
        }
    }
}
