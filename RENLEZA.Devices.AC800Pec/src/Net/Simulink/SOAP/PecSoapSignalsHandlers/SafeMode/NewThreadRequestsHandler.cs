/*
 * Runs each batch of data point requests on its own thread through SoapThreadingHelper. An
 * InputCreator builds the SOAP inputs, the derived SendRequests makes the call, and a
 * ResponseHandler delivers the outputs or errors back to the requests. Along the way the shared
 * connection manager's state is updated: Ok when outputs arrive, WriteError when the outputs are
 * null, or whatever AnalyzeError decides for a thrown error. A pending counter is kept for derived
 * classes, so they can limit how many batches are in flight.
 */
using System;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.InputCreators;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Response;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.SafeMode
{
    internal abstract class NewThreadRequestsHandler<TRequest, TInput, TOutput>
        : SoapConnectionManagerUser, IRequestProcessor<TRequest>
        where TRequest : DPRequest
    {
        /// <summary>
        /// Number of pending requests that have not received replies
        /// </summary>
        private int _pendingRequestsCount;
        /// <summary>
        /// Both collaborators are fixed at construction, and the constructor rejects null for
        /// either one.
        /// </summary>
        private readonly InputCreator<TRequest, TInput> _inputCreator;
        private readonly ResponseHandler<TRequest, TOutput> _responseHandler;

        protected abstract double SendRequests(SOAPInterfaceV1 soapInterface, TInput[] inputs, out TOutput[] results);

        protected int PendingRequestsCount
        {
            get { return _pendingRequestsCount; }
        }

        protected NewThreadRequestsHandler(
            ISoapConnectionManager soapConnectionManager, 
            InputCreator<TRequest, TInput> inputCreator, 
            ResponseHandler<TRequest, TOutput> responseHandler
        )
            : base(soapConnectionManager)
        {
            if (inputCreator == null)
            {
                throw new ArgumentNullException("inputCreator");
            }
            if (responseHandler == null)
            {
                throw new ArgumentNullException("responseHandler");
            }

            _inputCreator = inputCreator;
            _responseHandler = responseHandler;
        }

        public virtual bool Process(TRequest[] requests)
        {
            // The counter is incremented before the thread is started, so a Process call that
            // follows at once already sees this batch as pending. The finally block decrements it
            // on every path out of the thread body.
            System.Threading.Interlocked.Increment(ref _pendingRequestsCount);
            SoapThreadingHelper.RunThread(() =>
                {
                    try
                    {
                        var inputs = _inputCreator.CreateInputs(requests);
                        TOutput[] results;
                        // The call goes through the connection manager's keep-alive SOAP instance.
                        // Inputs are built inside the thread, so a failure in CreateInputs is
                        // handled by the same catch blocks.
                        var result = SendRequests(SoapConnectionManager.KeepAliveInstance, inputs, out results);

                        // A call that returns without outputs counts as a write error, and every
                        // request in the batch gets an error value.
                        if (results == null)
                        {
                            SoapConnectionManager.ConnectionState = DeviceStatusCode.WriteError;
                            _responseHandler.HandleErrorResponse(requests);
                            return;
                        }
                        SoapConnectionManager.ConnectionState = DeviceStatusCode.Ok;

                        _responseHandler.HandleResponse(result, results, requests);
                    }
                    catch (System.Net.WebException soapWebException)
                    {
                        SoapConnectionManager.AnalyzeError(soapWebException);
                        _responseHandler.HandleErrorResponse(requests);
                    }
                    catch (InvalidOperationException invalidOperationException)
                    {
                        // Other InvalidOperationExceptions are only logged. The connection state
                        // is left unchanged, and no value or error is submitted for the requests.
                        CTLog.Instance.Log(invalidOperationException);
                    }
                    catch (Exception exception)
                    {
                        SoapConnectionManager.AnalyzeError(exception);
                        _responseHandler.HandleErrorResponse(requests);
                    }
                    finally
                    {
                        System.Threading.Interlocked.Decrement(ref _pendingRequestsCount);
                    }
                }
            );

            // Returns true as soon as the thread is scheduled. The outcome of the call reaches
            // callers only through the values submitted on the requests.
            return true;
        }
    }
}
