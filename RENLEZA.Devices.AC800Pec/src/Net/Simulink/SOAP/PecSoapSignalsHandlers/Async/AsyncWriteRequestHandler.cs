/*
 * Plugs signal writes into the shared asynchronous request pipeline. WriteRequestInputCreator
 * turns each write request into a BaseSignalInfo, using the format provider to convert its value
 * to double. GetOutputAsync sends the batch with SetSignalValuesAsync. BindForOutput relays the
 * SetSignalValuesCompleted event with a lazily built result holding the returned timestamp and
 * sigWriteData1. WriteResponseHandler receives the same timestamp resolver and format provider.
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
    internal class AsyncWriteRequestHandler : AsyncRequestsHandler<DPWriteRequest, BaseSignalInfo, WriteSignalInfo>
    {
        public AsyncWriteRequestHandler
            (ISoapConnectionManager soapConnectionManager, ITimestampResolver timestampResolver, IFormatProvider formatProvider)
            : base(soapConnectionManager, new WriteRequestInputCreator(formatProvider), new WriteResponseHandler(timestampResolver, formatProvider))
        {
        }

        protected override void BindForOutput(SOAPInterfaceV1 pecSoap, Action<AsyncCompletedEventArgs, Lazy<AsyncRequestResult<WriteSignalInfo>>> asyncHandler)
        {
            // The result is deferred, so e.Result is touched only when the handler asks for it,
            // which keeps failed or cancelled completions from throwing here.
            pecSoap.SetSignalValuesCompleted += (sender, e) => asyncHandler(e, CreateFromArgs(e));
        }

        private static Lazy<AsyncRequestResult<WriteSignalInfo>> CreateFromArgs(SetSignalValuesCompletedEventArgs e)
        {
            return new Lazy<AsyncRequestResult<WriteSignalInfo>>
                (() => new AsyncRequestResult<WriteSignalInfo>(e.Result, e.sigWriteData1));
        }

        protected override void GetOutputAsync(SOAPInterfaceV1 pecSoap, BaseSignalInfo[] inputs)
        {
            pecSoap.SetSignalValuesAsync(inputs);
        }
    }
}
