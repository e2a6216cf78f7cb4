/*
 * Plugs the short-form signal read into the shared asynchronous request pipeline.
 * ReadRequestInputCreator turns read requests into uint signal ids, and GetOutputAsync sends them
 * with GetSignalValuesShortAsync. BindForOutput forwards the matching completed event to the
 * handler together with a result that is built lazily. ReadResponseHandler, given the timestamp
 * resolver and format provider, is the response side that the base class receives.
 */
#region Using
using System;
using System.ComponentModel;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.InputCreators;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Response;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Async
{
    internal class AsyncReadRequestHandler : AsyncRequestsHandler<DPReadRequest, uint, ShortSignalInfo>
    {
        public AsyncReadRequestHandler
            (ISoapConnectionManager soapConnectionManager, ITimestampResolver timestampResolver, IFormatProvider formatProvider)
            : base(soapConnectionManager, new ReadRequestInputCreator(), new ReadResponseHandler(timestampResolver, formatProvider))
        {
        }

        protected override void BindForOutput(SOAPInterfaceV1 pecSoap, Action<AsyncCompletedEventArgs, Lazy<AsyncRequestResult<ShortSignalInfo>>> asyncHandler)
        {
            // Each call adds another subscription to the proxy's event. The result is wrapped in a
            // Lazy, so e.Result is read only if the handler asks for it. This matters because
            // generated completed-event args throw from Result when the call failed or was
            // cancelled.
            pecSoap.GetSignalValuesShortCompleted += (sender, e) => asyncHandler(e, CreateFromArgs(e));
        }

        private static Lazy<AsyncRequestResult<ShortSignalInfo>> CreateFromArgs(GetSignalValuesShortCompletedEventArgs e)
        {
            // The raw PEC timestamp comes from e.Result and the per-signal values from
            // sigReadShortData.
            return new Lazy<AsyncRequestResult<ShortSignalInfo>>
                (() => new AsyncRequestResult<ShortSignalInfo>(e.Result, e.sigReadShortData));
        }

        protected override void GetOutputAsync(SOAPInterfaceV1 pecSoap, uint[] inputs)
        {
            pecSoap.GetSignalValuesShortAsync(inputs);
        }
    }
}
