/*
 * Converts write requests into the BaseSignalInfo records that SetSignalValues takes. For each
 * request it copies the data point id as a uint, maps the data type to the SOAP enum, and converts
 * the value to double with the injected format provider. Only the nine numeric and boolean types
 * in ConvertToSoapEnum are accepted. Any other type is logged as an error and throws
 * ArgumentOutOfRangeException, which ends building the batch. The format provider is required,
 * because a culture-dependent value would otherwise be parsed with the current culture.
 */
#region Using
using System;
using System.Diagnostics;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.InputCreators
{
    internal class WriteRequestInputCreator : InputCreator<DPWriteRequest, BaseSignalInfo>
    {
        private readonly IFormatProvider _formatProvider;

        public WriteRequestInputCreator(IFormatProvider formatProvider)
        {
            if (formatProvider == null)
            {
                throw new ArgumentNullException("formatProvider");
            }
            _formatProvider = formatProvider;
        }

        /// <summary>
        /// Every SOAP value travels as a double whatever its declared type. For example, a boolean
        /// true converts to 1.0, and a string value is parsed using _formatProvider.
        /// </summary>
        protected override BaseSignalInfo CreateInput(DPWriteRequest request)
        {
            return new BaseSignalInfo
            {
                uiGlobalId = (uint)request.Descriptor.DataPointId,
                eType = ConvertToSoapEnum(request.Descriptor.DataType),
                dValue = Convert.ToDouble(request.DataPointValue, _formatProvider)
            };
        }

        /// <summary>
        /// The switch maps type to type, one for one, for Boolean, the signed and unsigned 8, 16
        /// and 32 bit integers, Single and Double.
        /// </summary>
        private static DataTypes ConvertToSoapEnum(CTDataType dataType)
        {
            switch (dataType)
            {
                case CTDataType.Boolean:
                    return DataTypes.SoapDtBoolean;
                case CTDataType.Byte:
                    return DataTypes.SoapDtUnsignedInt8;
                case CTDataType.UInt16:
                    return DataTypes.SoapDtUnsignedInt16;
                case CTDataType.UInt32:
                    return DataTypes.SoapDtUnsignedInt32;
                case CTDataType.SByte:
                    return DataTypes.SoapDtInt8;
                case CTDataType.Int16:
                    return DataTypes.SoapDtInt16;
                case CTDataType.Int32:
                    return DataTypes.SoapDtInt32;
                case CTDataType.Single:
                    return DataTypes.SoapDtSingle;
                case CTDataType.Double:
                    return DataTypes.SoapDtDouble;
                default:
                    // The error is logged before the throw, so it appears in the log even if the
                    // caller swallows the exception.
                    var message = string.Format(Strings.UnsupportedSOAPDataTypeRequested, dataType);
                    CTLog.Instance.Log(message, TraceEventType.Error);
                    throw new ArgumentOutOfRangeException("dataType", message);
            }
        }
    }
}
