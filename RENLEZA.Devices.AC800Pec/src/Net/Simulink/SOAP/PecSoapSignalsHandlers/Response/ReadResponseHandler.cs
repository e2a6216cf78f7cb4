/*
 * Turns a Simulink read answer into a typed data point value. GetDataPointId gives the base
 * handler the signal's global id. SubmitDataPointValueItem converts the answer's double dValue to
 * the data type in the request's descriptor and submits it as a success, or reports an error
 * through SubmitErrorAndLog when the type is unsupported or the conversion fails.
 */
using System;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Response
{
    /// <summary>
    /// Handles the response of the simulink for a read request
    /// </summary>
    internal class ReadResponseHandler : ResponseHandler<DPReadRequest, ShortSignalInfo>
    {
        public ReadResponseHandler(ITimestampResolver timestampResolver, IFormatProvider formatProvider)
            : base(timestampResolver, formatProvider)
        {
        }

        protected override UInt32 GetDataPointId(ShortSignalInfo output)
        {
            return output.uiGlobalId;
        }
        
        protected override void SubmitDataPointValueItem(ShortSignalInfo output,
            DPReadRequest request, DateTime timestamp)
        {
            try
            {
                switch (request.Descriptor.DataType)
                {
                    case CTDataType.Boolean:
                    {
                        // The double is first narrowed to a byte, so 0.0 gives false and any
                        // non-zero byte gives true. Convert.ToByte rounds to the nearest integer
                        // (0.4 becomes 0 and so false), and a negative value or one above 255
                        // throws OverflowException, which is caught below.
                        byte tmpVal = Convert.ToByte(output.dValue, FormatProvider);
                        SubmitValue(Convert.ToBoolean(tmpVal, FormatProvider), request, timestamp);
                    }
                        break;
                    // Each integer conversion rounds the double to the nearest integer and throws
                    // OverflowException when the result is out of range, for example 200.0 for
                    // SByte.
                    case CTDataType.SByte:
                        SubmitValue(Convert.ToSByte(output.dValue, FormatProvider), request, timestamp);
                        break;
                    case CTDataType.Byte:
                        SubmitValue(Convert.ToByte(output.dValue, FormatProvider), request, timestamp);
                        break;
                    case CTDataType.Int16:
                        SubmitValue(Convert.ToInt16(output.dValue, FormatProvider), request, timestamp);
                        break;
                    case CTDataType.UInt16:
                        SubmitValue(Convert.ToUInt16(output.dValue, FormatProvider), request, timestamp);
                        break;
                    case CTDataType.Int32:
                        SubmitValue(Convert.ToInt32(output.dValue, FormatProvider), request, timestamp);
                        break;
                    case CTDataType.UInt32:
                        SubmitValue(Convert.ToUInt32(output.dValue, FormatProvider), request, timestamp);
                        break;
                    case CTDataType.Single:
                        // Converting to Single does not throw on overflow: a double beyond the
                        // float range becomes infinity.
                        SubmitValue(Convert.ToSingle(output.dValue, FormatProvider), request, timestamp);
                        break;
                    case CTDataType.Double:
                        // The answer is already a double, so it is submitted unchanged.
                        SubmitValue(output.dValue, request, timestamp);
                        break;
                    default:
                        // Any other descriptor type, including Undefined, gets an error result
                        // instead of a value.
                        SubmitErrorAndLog(request,
                            string.Format(Strings.UnsupportedSOAPDataTypeRequested, request.Descriptor.DataType));
                        break;
                }
            }
            catch (FormatException )
            {
                SubmitErrorAndLog(request, string.Format(Strings.SimulinkDataPointFormatException, 
                    output.uiGlobalId, output.dValue));
            }
            catch (OverflowException)
            {
                // The log text carries the signal's global id and the raw double, so the value
                // that did not fit can be traced.
                SubmitErrorAndLog(request, string.Format(Strings.SimulinkDataPointOverflowException, 
                    output.uiGlobalId, output.dValue));
            }
        }

        private void SubmitValue(object itemValue, DPReadRequest request, DateTime timestamp)
        {
            // Every value that reaches this helper is marked with DataRequestStatus.Success.
            SubmitValue(itemValue, DataRequestStatus.Success, request, timestamp);
        }
    }
}
