/*
 * Interprets SOAP faults from the PEC. The fault's Detail XML is scanned for eErrorCode and
 * eSubErrorCode elements, which are parsed into ErrorCode and SubErrorCode. For a signal type
 * mismatch, the requested and target types are also checked against DataTypes. Every fault with a
 * detail raises PecSoapExceptionEvent with the base message and both codes. A log entry is written
 * only when the code pair differs from the previous fault's, so repeated identical faults are
 * logged once. That last pair is instance state shared across calls.
 */
using System;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml;
using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util
{
    /// <summary>
    /// Non-static class for taking care of errors.
    /// </summary>
    public class PecSoapExceptionCheckNonStatic : IExceptionAnalyzer
    {
        /// <summary>
        /// The code pair of the previous analysed fault, starting at the enums' default values. It
        /// is compared against the next fault to suppress duplicate log entries.
        /// </summary>
        private ErrorCode _lastErrorCode;
        private SubErrorCode _lastSubErrorCode;

        /// <summary>
        /// Occurs when [PEC Soap exception event].
        /// </summary>
        public event EventHandler<PecSoapExceptionEventArgs> PecSoapExceptionEvent;

        /// <summary>
        /// Analyzes the error.
        /// </summary>
        /// <param name="error">
        /// The error.
        /// </param>
        /// <param name="manager">
        /// PecManager who had the error
        /// </param>
        public void AnalyzeError(Exception error, PecManager manager)
        {
            if (manager == null)
            {
                // The overload needs the manager only for its device name.
                throw new ArgumentNullException("manager");
            }

            AnalyzeError(error, manager.DeviceName);
        }

        /// <summary>
        /// Analyzes the error.
        /// </summary>
        /// <param name="error">
        /// The error.
        /// </param>
        /// <param name="deviceName"></param>
        public void AnalyzeError(Exception error, string deviceName)
        {
            // The error must be a SoapException; any other type makes this cast throw
            // InvalidCastException.
            var soapException = (SoapException)error;

            // A fault without detail raises no event, writes no log entry and leaves the last
            // codes unchanged.
            if (soapException.Detail == null)
            {
                return;
            }

            // Each parser creates its own XmlNodeReader, so both scan the detail from its start.
            var errorCode = GetErrorCode(soapException.Detail);
            var subErrorCode = GetSubErrorCode(soapException.Detail);

            if (errorCode == ErrorCode.SoapSignalModule && 
                subErrorCode == SubErrorCode.SoapSignalTypeMismatchFault)
            {
                // This check can throw ArgumentException for an unknown type name, and it runs
                // before the event is raised, so in that case no event or log entry follows.
                CheckSoapSignalTypeMismatchFault(soapException.Detail);
            }

            if (PecSoapExceptionEvent != null)
            {
                var e = new PecSoapExceptionEventArgs(soapException.GetBaseException().Message, errorCode, subErrorCode);
                // The event is raised with a null sender.
                PecSoapExceptionEvent(null, e);
            }

            // For two consecutive faults with the same code pair, only the first is logged; a
            // fault whose sub-code differs is logged again.
            if ((_lastErrorCode != errorCode) ||
                (_lastSubErrorCode != subErrorCode))
            {
                TraceEventType traceLevel = TraceEventType.Warning;
                // Faults whose message marks a client error are logged at Information level
                // instead of Warning.
                if (IsClientError(soapException.GetBaseException().Message))
                {
                    traceLevel = TraceEventType.Information;
                }

                String logMessage = Strings.PecSoapExceptionDetected;
                logMessage = String.Format(logMessage, deviceName, soapException.GetBaseException().Message, errorCode, subErrorCode);

                CTLog.Instance.Log(logMessage, traceLevel);
            }

            // The pair is updated after logging, so the next call compares against this fault.
            _lastErrorCode = errorCode;
            _lastSubErrorCode = subErrorCode;
        }

        private static bool IsClientError(String message)
        {
            // A plain, case-sensitive substring match on the base exception message.
            return message.Contains("[SOAP Client error]");
        }

        private static ErrorCode GetErrorCode(XmlNode detailNode)
        {
            if (detailNode == null)
            {
                // A missing detail, or one without an eErrorCode element, yields SoapNoModule.
                return ErrorCode.SoapNoModule;
            }

            var reader = new XmlNodeReader(detailNode);
            
            return ParseForErrorCode(reader);
        }

        private static ErrorCode ParseForErrorCode(XmlNodeReader reader)
        {
            while(reader.Read())
            {
                // The first element named eErrorCode at any depth is used. LocalName ignores any
                // namespace prefix.
                if (reader.LocalName == "eErrorCode")
                {
                    return ParseErrorCode(reader);
                }
            }

            return ErrorCode.SoapNoModule;
        }

        private static ErrorCode ParseErrorCode(XmlNodeReader reader)
        {
            // ReadElementContentAsString returns the element's text and moves the reader past the
            // element.
            String errorCodeString = reader.ReadElementContentAsString();

            try
            {
                // Enum.Parse is case-sensitive and accepts member names or numeric strings; a
                // numeric string parses even when no member has that value. An unknown name throws
                // ArgumentException, which is logged and rethrown with the localized message.
                var errorCode =
                    (ErrorCode) Enum.Parse(typeof (ErrorCode), errorCodeString);

                return errorCode;
            }
            catch (System.ArgumentException)
            {
                String message = Strings.UnsupportedErrorCode;
                message = String.Format(message, errorCodeString);

                CTLog.Instance.Log(message, TraceEventType.Error);
                throw new ArgumentException(message, "detailNode");
            }
        }

        private static SubErrorCode GetSubErrorCode(XmlNode node)
        {
            if (node == null)
            {
                // A missing detail, or one without an eSubErrorCode element, yields SoapNoFault.
                return SubErrorCode.SoapNoFault;
            }

            var reader = new XmlNodeReader(node);

            return ParseForSubErrorCode(reader);
        }

        private static SubErrorCode ParseForSubErrorCode(XmlNodeReader reader)
        {
            while (reader.Read())
            {
                if (reader.LocalName == "eSubErrorCode")
                {
                    return ParseSubErrorCode(reader);
                }
            }

            return SubErrorCode.SoapNoFault;
        }

        private static SubErrorCode ParseSubErrorCode(XmlNodeReader reader)
        {
            String subErrorCodeString = reader.ReadElementContentAsString();

            try
            {
                // Parsing follows the same rules as for the error code: case-sensitive names or
                // numeric strings, with unknown names logged and rethrown as ArgumentException.
                var subErrorCode = 
                    (SubErrorCode) Enum.Parse(typeof (SubErrorCode), subErrorCodeString);

                return subErrorCode;
            }
            catch (System.ArgumentException)
            {
                String message = Strings.UnsupportedSubErrorCode;
                message = String.Format(message, subErrorCodeString);

                CTLog.Instance.Log(message, TraceEventType.Error);
                throw new ArgumentException(message, "detailNode");
            }
        }

        private static void CheckSoapSignalTypeMismatchFault(XmlNode detailNode)
        {
            if (detailNode == null)
            {
                return;
            }

            var reader = new XmlNodeReader(detailNode);

            // Every node of the detail passes through both checks, and each check acts only on its
            // own element name.
            while (reader.Read())
            {
                CheckRequestedType(reader);
                CheckTargetType(reader);
            }
        }

        private static void CheckRequestedType(XmlNodeReader reader)
        {
            if (reader.LocalName != "eRequestedType") 
            {
                return;
            }

            String requestedType = reader.ReadElementContentAsString();

            try
            {
                // The parsed value is used only for validation: the check throws only when the
                // name is not defined in DataTypes.
                var dataType =
                    (DataTypes) Enum.Parse(typeof (DataTypes), requestedType);
            }
            catch (System.ArgumentException)
            {
                String message = Strings.UnsupportedSOAPDataTypeReceived;
                message = String.Format(message, requestedType);

                CTLog.Instance.Log(message, TraceEventType.Error);
                throw new ArgumentException(message, "detailNode");
            }
        }

        private static void CheckTargetType(XmlNodeReader reader)
        {
            if (reader.LocalName != "eTargetType")
            {
                return;
            }

            String targetType = reader.ReadElementContentAsString();

            try
            {
                // Same validation as for eRequestedType, applied to the target type.
                var dataType =
                    (DataTypes) Enum.Parse(typeof (DataTypes), targetType);
            }
            catch (System.ArgumentException)
            {
                String message = Strings.UnsupportedSOAPDataTypeReceived;
                message = String.Format(message, targetType);

                CTLog.Instance.Log(message, TraceEventType.Error);
                throw new ArgumentException(message, "detailNode");
            }
        }
    }
}
