/*
 * Turns write responses from the device's SOAP interface into data point results. Each response
 * reports two doubles: the value the device wrote and the value it was asked to write. Both are
 * converted to the request descriptor's data type and compared after conversion. The written value
 * is submitted with Success when they match and InvalidValue when they don't. Unsupported data
 * types, and conversions that throw format or overflow exceptions, are submitted as errors with a
 * logged message instead of a value.
 */
using System;
using System.Collections.Generic;

using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

using Strings = RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources.Strings;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Response
{
    internal class WriteResponseHandler : ResponseHandler<DPWriteRequest, WriteSignalInfo>
    {
        public WriteResponseHandler(ITimestampResolver timestampResolver, IFormatProvider formatProvider)
            : base(timestampResolver, formatProvider) { }

        /// <summary>
        /// A write response is identified by its uiGlobalId.
        /// </summary>
        protected override uint GetDataPointId(WriteSignalInfo output)
        {
            return output.uiGlobalId;
        }

        protected override void SubmitDataPointValueItem(WriteSignalInfo output, DPWriteRequest request, DateTime timestamp)
        {
            try
            {
                // Both doubles are converted before they are compared, so rounding can make them
                // match: for Int16, 2.4 written against 2.0 requested both become 2, and the
                // status is Success.
                switch (request.Descriptor.DataType)
                {
                        // Bool
                    case CTDataType.Boolean:
                        // The written value passes through byte first, so it is rounded before it
                        // becomes a bool: 0.4 gives 0 and false, and 1.0 gives true. Values
                        // outside 0 to 255, such as -1, throw OverflowException, which is caught
                        // below.
                        var writtenValueAsByte = Convert.ToByte(output.dWrittenValue, FormatProvider);
                        // The requested value is converted straight to bool, where any nonzero
                        // double is true.
                        SubmitValue(Convert.ToBoolean(writtenValueAsByte, FormatProvider),
                            Convert.ToBoolean(output.dValueToWrite, FormatProvider), request, timestamp);
                        break;

                        //SInt8
                    case CTDataType.SByte:
                        SubmitValue(Convert.ToSByte(output.dWrittenValue, FormatProvider),
                            Convert.ToSByte(output.dValueToWrite, FormatProvider), request, timestamp);
                        break;

                        //UInt8
                    case CTDataType.Byte:
                        SubmitValue(Convert.ToByte(output.dWrittenValue, FormatProvider),
                            Convert.ToByte(output.dValueToWrite, FormatProvider), request, timestamp);
                        break;

                        //SInt16
                    case CTDataType.Int16:
                        // Conversions from double round to the nearest value with ties to even, so
                        // 2.5 gives 2 and 3.5 gives 4. They throw OverflowException when the value
                        // is out of range, as 40000 is for Int16.
                        SubmitValue(Convert.ToInt16(output.dWrittenValue, FormatProvider),
                            Convert.ToInt16(output.dValueToWrite, FormatProvider), request, timestamp);
                        break;

                        //UInt16
                    case CTDataType.UInt16:
                        SubmitValue(Convert.ToUInt16(output.dWrittenValue, FormatProvider),
                            Convert.ToUInt16(output.dValueToWrite, FormatProvider), request, timestamp);
                        break;

                        //SInt32
                    case CTDataType.Int32:
                        SubmitValue(Convert.ToInt32(output.dWrittenValue, FormatProvider),
                            Convert.ToInt32(output.dValueToWrite, FormatProvider), request, timestamp);
                        break;

                        //UInt32
                    case CTDataType.UInt32:
                        SubmitValue(Convert.ToUInt32(output.dWrittenValue, FormatProvider),
                            Convert.ToUInt32(output.dValueToWrite, FormatProvider), request, timestamp);
                        break;

                        //Real32
                    case CTDataType.Single:
                        SubmitValue(Convert.ToSingle(output.dWrittenValue, FormatProvider),
                            Convert.ToSingle(output.dValueToWrite, FormatProvider), request, timestamp);
                        break;

                        //Real64
                    case CTDataType.Double:
                        // Doubles are compared exactly, with no tolerance.
                        SubmitValue(output.dWrittenValue, output.dValueToWrite, request, timestamp);
                        break;

                    // Any data type without a case is answered with an error rather than a value.
                    default:
                        SubmitErrorAndLog(
                            request,
                            string.Format(Strings.UnsupportedSOAPDataTypeRequested, request.Descriptor.DataType)
                            );
                        break;
                }
            }
            catch (FormatException)
            {
                // Conversion failures become error submissions that log the global id and the raw
                // written value, so the exception does not leave this method.
                SubmitErrorAndLog(
                    request,
                    string.Format(
                        Strings.SimulinkDataPointFormatException,
                        output.uiGlobalId,
                        output.dWrittenValue
                    ));
            }
            catch (OverflowException)
            {
                SubmitErrorAndLog(
                    request,
                    string.Format(
                        Strings.SimulinkDataPointOverflowException,
                        output.uiGlobalId,
                        output.dWrittenValue
                    ));
            }
        }

        /// <summary>
        /// The first argument is the value that gets submitted; every caller here passes the
        /// device's written value there. The second, the requested value, only decides the status.
        /// </summary>
        private void SubmitValue<TValue>(TValue itemValue, TValue writtenValue, DPWriteRequest request, DateTime timestamp)
        {
            // Default equality for float and double treats NaN as equal to NaN, so a NaN written
            // for a NaN request counts as Success.
            var status = EqualityComparer<TValue>.Default.Equals(itemValue, writtenValue)
                ? DataRequestStatus.Success
                : DataRequestStatus.InvalidValue;

            // The base prefix selects the base class's SubmitValue instead of this private
            // overload of the same name.
            base.SubmitValue(itemValue, status, request, timestamp);
        }
    }
}
