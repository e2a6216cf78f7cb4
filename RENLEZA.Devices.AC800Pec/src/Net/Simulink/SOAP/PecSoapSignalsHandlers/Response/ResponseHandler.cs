/*
 * Turns the outputs of one SOAP signal call into values or errors for the matching data point
 * requests. HandleResponse gets the batch's outputs and the call's double result, which the
 * timestamp resolver turns into one timestamp for the whole batch. It then pairs outputs with
 * requests by data point id. Derived classes supply two things: how an output yields its id
 * (GetDataPointId) and how a matched output becomes a submitted value (SubmitDataPointValueItem).
 * Failed calls go through HandleErrorResponse, which submits an InternalException status for every
 * request.
 */
using System;
using System.Diagnostics;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Response
{
    internal abstract class ResponseHandler<TRequest, TOutput>
        where TRequest : DPRequest
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards, because the constructor rejects
        /// null for both dependencies.
        /// </summary>
        private readonly ITimestampResolver _timestampResolver;
        private readonly IFormatProvider _formatProvider;

        protected IFormatProvider FormatProvider
        {
            get
            {
                return _formatProvider;
            }
        }

        protected ResponseHandler(ITimestampResolver timestampResolver, IFormatProvider formatProvider)
        {
            if (timestampResolver == null)
            {
                throw new ArgumentNullException("timestampResolver");
            }
            if (formatProvider == null)
            {
                throw new ArgumentNullException("formatProvider");
            }

            _timestampResolver = timestampResolver;
            _formatProvider = formatProvider;
        }

        public void HandleResponse(double result, TOutput[] outputs, TRequest[] requests)
        {
            var results = outputs;
            // Resolved once before any pairing, so every value submitted from this batch carries
            // the same timestamp.
            var timestamp = _timestampResolver.Resolve(result);

            // When the counts match, outputs are assumed to be in request order. Each index is
            // checked for its id, and a mismatch at one index fails only that request through
            // SubmitError, without searching elsewhere.
            if (requests.Length == results.Length)
            {
                for (var i = 0; i < requests.Length; i++)
                {
                    if (GetDataPointId(results[i]) == requests[i].Descriptor.DataPointId)
                    {
                        SubmitDataPointValueItem(results[i], requests[i], timestamp);
                    }
                    else
                    {
                        SubmitError(requests[i]);
                    }
                }
            }
            else if (requests.Length > results.Length)
            {
                // Tracks which requests already got a value, so two outputs with the same id
                // cannot fill the same request twice, and the final loop can find the requests
                // that were left over.
                var submitted = new bool[requests.Length];

                for (var i = 0; i < results.Length; i++)
                {
                    // The search for output i starts at request i, not at 0. Example: request ids
                    // [5,7,9] and output ids [7]: for i=0, j=0 has id 5, then j=1 matches, so
                    // request 1 is filled and requests 0 and 2 remain unsubmitted.
                    var j = i;
                    do
                    {
                        if (GetDataPointId(results[i]) == requests[j].Descriptor.DataPointId
                            && submitted[j] == false)
                        {
                            submitted[j] = true;
                            SubmitDataPointValueItem(results[i], requests[j], timestamp);
                            break;
                        }

                        j++;
                    } while (j < requests.Length);
                }

                // Every request that no output filled is submitted with a null value and
                // InternalException status. SubmitError, by contrast, submits 0. With zero
                // outputs, every request ends up here.
                for (var i = 0; i < requests.Length; i++)
                {
                    var requestInfo = new DataRequestInfo(requests[i], DataRequestStatus.InternalException, null);
                    if (submitted[i] == false)
                    {
                        requests[i].SubmitValue(null, requestInfo);
                    }
                }
            }
            else
            {
                // When there are more outputs than requests, each request scans all outputs from
                // index 0 and takes the first one with its id. If an id appears twice among the
                // outputs, only its first occurrence is used.
                for (var i = 0; i < requests.Length; i++)
                {
                    var j = 0;
                    do 
                    {
                        if (requests[i].Descriptor.DataPointId == GetDataPointId(results[j]))
                        {
                            SubmitDataPointValueItem(results[j], requests[i], timestamp);
                            break;
                        }
                        j++;
                    } while (j < results.Length);
                }
            }
        }

        /// <summary>
        /// Used by callers when the SOAP call failed or returned no outputs. Each request is
        /// answered with the same error that SubmitError produces.
        /// </summary>
        public void HandleErrorResponse(System.Collections.Generic.IEnumerable<TRequest> requests)
        {
            foreach (var request in requests)
            {
                SubmitError(request);
            }
        }

        /// <summary>
        /// Logs at Error level after the request has already received its error value.
        /// </summary>
        protected void SubmitErrorAndLog(TRequest request, string message)
        {
            SubmitError(request);
            CTLog.Instance.Log(message, TraceEventType.Error);
        }

        /// <summary>
        /// Shared by the error path and by derived classes when they submit a converted output. The
        /// timestamp is converted to local time before it is stored in the DataPointValueItem.
        /// </summary>
        protected void SubmitValue(object itemValue, DataRequestStatus status, TRequest request, DateTime timestamp)
        {
            var dpItem = new DataPointValueItem(itemValue, timestamp.ToLocalTime());
            var requestInfo = new DataRequestInfo(request, status, null);

            request.SubmitValue(dpItem, requestInfo);
        }

        private void SubmitError(TRequest request)
        {
            // An error carries the value 0 and the current local time, not the batch timestamp.
            SubmitValue(0, DataRequestStatus.InternalException, request, DateTime.Now);
        }

        /// <summary>
        /// Must return the same id space as requests' Descriptor.DataPointId, since HandleResponse
        /// pairs outputs with requests by equality on these values.
        /// </summary>
        protected abstract uint GetDataPointId(TOutput output);
        protected abstract void SubmitDataPointValueItem(TOutput output, TRequest request, DateTime timestamp);
    }
}
