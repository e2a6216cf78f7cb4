/*
 * Specializes the generic new-thread request handler for writing signal values. The constructor
 * supplies the base class with a write input creator and a write response handler, both built from
 * the given format provider. The response handler also gets the timestamp resolver.
 */
using System;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.InputCreators;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Response;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.SafeMode
{
    class NewThreadWriteRequestsHandler : NewThreadRequestsHandler<DPWriteRequest, BaseSignalInfo, WriteSignalInfo>
    {
        public NewThreadWriteRequestsHandler(ISoapConnectionManager soapConnectionManager, ITimestampResolver timestampResolver, IFormatProvider formatProvider)
            : base(soapConnectionManager, new WriteRequestInputCreator(formatProvider), new WriteResponseHandler(timestampResolver, formatProvider))
        {
        }

        /// <summary>
        /// Sends all prepared inputs in one SetSignalValues call. The per-signal results come back
        /// through the out parameter, and the call's double return value is passed on unchanged.
        /// </summary>
        protected override double SendRequests(SOAPInterfaceV1 soapInterface, BaseSignalInfo[] inputs, out WriteSignalInfo[] results)
        {
            return soapInterface.SetSignalValues(inputs, out results);
        }
    }
}
