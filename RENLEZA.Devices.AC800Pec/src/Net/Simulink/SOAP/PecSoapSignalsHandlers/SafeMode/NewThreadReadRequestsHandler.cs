/*
 * Reads signal values on a background thread. Request ids are sent through the SOAP
 * GetSignalValuesShort call, and the results are handed to ReadResponseHandler. New batches are
 * refused while too many reads are still pending.
 */
using System;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.InputCreators;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Response;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.SafeMode
{
    internal class NewThreadReadRequestsHandler
        : NewThreadRequestsHandler<DPReadRequest, uint, ShortSignalInfo>
    {
        public NewThreadReadRequestsHandler(ISoapConnectionManager soapConnectionManager, ITimestampResolver timestampResolver, IFormatProvider formatProvider)
            : base(soapConnectionManager, new ReadRequestInputCreator(), new ReadResponseHandler(timestampResolver, formatProvider))
        {
        }

        public override bool Process(DPReadRequest[] requests)
        {
            // Refuses the batch by returning false once the number of unanswered batches reaches
            // SoapConfiguration.MaxPendingReadRequests. In that case no thread is started and no
            // value is submitted for these requests.
            if (PendingRequestsCount >= SoapConfiguration.MaxPendingReadRequests)
            {
                return false;
            }
            
            return base.Process(requests);
        }

        protected override double SendRequests(SOAPInterfaceV1 soapInterface, uint[] inputs, out ShortSignalInfo[] results)
        {
            // The double returned here is the result that the response handler passes to the
            // timestamp resolver.
            return soapInterface.GetSignalValuesShort(inputs, out results);
        }
    }
}
