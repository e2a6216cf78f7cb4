/*
 * Runs a batch of data point requests as one asynchronous SOAP call. The input creator turns
 * requests into inputs, and a subclass attaches a completion handler and starts the call. On
 * completion the outcome is sorted into error, cancelled, missing output or success. Each case
 * except cancellation updates the shared connection state and passes the requests to the response
 * handler.
 */
using System;
using System.ComponentModel;
using RENLEZA.Core.Devices;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform.Devices;
using SoapV1 = RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Response;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.InputCreators;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Async
{
    abstract class AsyncRequestsHandler<TRequest, TInput, TOutput> : SoapV1.SoapConnectionManagerUser, IRequestProcessor<TRequest> where TRequest : DPRequest
    {
        private readonly InputCreator<TRequest, TInput> _inputCreator;
        private readonly ResponseHandler<TRequest, TOutput> _responseHandler;

        protected AsyncRequestsHandler(SoapV1.ISoapConnectionManager soapConnectionManager, InputCreator<TRequest, TInput> inputCreator, ResponseHandler<TRequest, TOutput> responseHandler)
            : base(soapConnectionManager)
        {
            if (inputCreator == null)
                throw new ArgumentNullException("inputCreator");

            if (responseHandler == null)
                throw new ArgumentNullException("responseHandler");

            _inputCreator = inputCreator;
            _responseHandler = responseHandler;
        }


        public bool Process(TRequest[] requests)
        {
            var inputs = _inputCreator.CreateInputs(requests);

            return SoapConnectionManager.ExecuteSoap(pecSoap =>
            {
                // The handler is attached before GetOutputAsync starts the call, so it is in place
                // when the completion arrives; the Lazy result is only evaluated after the error
                // and cancellation checks pass.
                BindForOutput(pecSoap, (e, resultLazy) =>
                {
                    if (e.Error != null)
                    {
                        SoapConnectionManager.AnalyzeError(e.Error);

                        _responseHandler.HandleErrorResponse(requests);
                        return;
                    }

                    // A cancelled call returns without calling the response handler or changing
                    // the connection state, so those requests get no response here.
                    if (e.Cancelled)
                        return;

                    var result = resultLazy.Value;
                    var outputs = result.Outputs;

                    // A completed call with null outputs counts as a write error; a call with
                    // outputs sets the state to Ok before the results go on with the returned
                    // timestamp.
                    if (outputs == null)
                    {
                        SoapConnectionManager.ConnectionState = DeviceStatusCode.WriteError;
                        _responseHandler.HandleErrorResponse(requests);
                        return;
                    }
                    else
                    {
                       SoapConnectionManager.ConnectionState = DeviceStatusCode.Ok;
                    }
                    _responseHandler.HandleResponse(result.Timestamp, outputs, requests);
                });

                GetOutputAsync(pecSoap, inputs);

                // Returns true as soon as the call is started, not when it completes.
                return true;
            });
        }

        protected abstract void BindForOutput(SOAPInterfaceV1 pecSoap, Action<AsyncCompletedEventArgs, Lazy<AsyncRequestResult<TOutput>>> asyncHandler);


        protected abstract void GetOutputAsync(SOAPInterfaceV1 pecSoap, TInput[] inputs);
    }
}
