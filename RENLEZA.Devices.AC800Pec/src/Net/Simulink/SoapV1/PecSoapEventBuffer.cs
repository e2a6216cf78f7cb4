/*
 * Reads and clears the AC 800 PEC event buffer and queries its pending and new events over SOAP.
 * The public read methods choose the V11 SOAP operations when the device reports protocol "1.1" or
 * "2.0", and the older operations otherwise. When the configuration marks a production environment
 * (saveMode), each query runs as a synchronous call on a separate thread via
 * SoapThreadingHelper.RunSafeModeThread. Otherwise it is started as an asynchronous SOAP call
 * whose Completed event handles the answer. Either way, a null list sets the connection state to
 * WriteError and skips the callback, while a non-null answer sets Ok and passes the answer to the
 * callback.
 */
using System;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    internal class PecSoapEventBuffer : PecSoapBase
    {
        /// <summary>
        /// Protocol versions compared against DeviceInformation.SoapProtocolVersion. Both values
        /// select the V11 operations.
        /// </summary>
        private const string PecSoapProtocolV11 = "1.1";
        private const string PecSoapProtocolV20 = "2.0";

        public PecSoapEventBuffer(PecManager pecManager) : base(pecManager) { }

        /// <summary>
        /// Legacy, pre-V11 read path, reached only through the public ReadEventBuffer when the
        /// device protocol is neither "1.1" nor "2.0".
        /// </summary>
        private void ReadEventBuffer(uint lastEventCounter, bool detailed, ReadEventBufferAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            if (saveMode)
            {
                StartNewReadListThread(new EventBufferListReadRequest(callbackHandler, lastEventCounter, detailed));
            }
            else
            {
                ExecuteSoap(pecSoap =>
                        {
                            // The handler is attached before the asynchronous call is started, so
                            // the completion cannot arrive with no listener attached.
                            pecSoap.ReadEventBufferCompleted += delegate (object sender, ReadEventBufferCompletedEventArgs e)
                                {
                                    CheckForErrors(e, () =>
                                        {
                                            // A null result counts as a write error. The callback
                                            // is then not invoked, so the caller receives no
                                            // answer for this read.
                                            if (e.Result == null)
                                            {
                                                OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                                                return;
                                            }

                                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                                            if (callbackHandler != null)
                                            {
                                                callbackHandler.Invoke(e.Result);
                                            }
                                        });
                                };

                            // Starts the read and returns at once. The answer arrives only through
                            // the Completed handler attached above.
                            pecSoap.ReadEventBufferAsync(lastEventCounter, detailed, callbackHandler);
                        }
                    );
            }
        }

        /// <summary>
        /// Same flow as the legacy ReadEventBuffer, but it calls ReadEventBufferV11 and its
        /// matching Completed event.
        /// </summary>
        private void ReadEventBufferV11(uint lastEventCounter, bool detailed, ReadEventBufferAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            if (saveMode)
            {
                StartNewReadListThreadV11(new EventBufferListReadRequest(callbackHandler, lastEventCounter, detailed));
            }
            else
            {
                ExecuteSoap(pecSoap =>
                             {
                                 pecSoap.ReadEventBufferV11Completed += delegate(object sender, ReadEventBufferV11CompletedEventArgs e)
                                                                            {
                                                                                CheckForErrors(e, () =>
                                                                                               {
                                                                                                   if (e.Result == null)
                                                                                                   {
                                                                                                       OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                                                                                                       return;
                                                                                                   }

                                                                                                   OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                                                                                                   if (callbackHandler != null)
                                                                                                   {
                                                                                                       callbackHandler.Invoke(e.Result);
                                                                                                   }
                                                                                               });                                                 
                                                                            };

                                 pecSoap.ReadEventBufferV11Async(lastEventCounter, detailed, callbackHandler);
                             }
                    );
            }
        }


        /// <summary>
        /// Always runs asynchronously, whatever the production setting, because this method has no
        /// safe-mode branch.
        /// </summary>
        public void ClearEventBuffer(ClearEventBufferAnswerCallbackHandler callbackHandler)
        {
            ExecuteSoap(pecSoap =>
                        {
                            pecSoap.ClearEventBufferCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
                                {
                                    // On error, the error is passed to AnalyzeError and the
                                    // callback receives false.
                                    if (e.Error != null)
                                    {
                                        AnalyzeError(e.Error);
                                        if (callbackHandler != null)
                                        {
                                            callbackHandler.Invoke(false);
                                        }
                                    }
                                    else if (!e.Cancelled)
                                    {
                                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                                        if (callbackHandler != null)
                                        {
                                            // Only reached when the call was not cancelled, so
                                            // !e.Cancelled is always true here and the callback
                                            // always receives true.
                                            callbackHandler.Invoke(!e.Cancelled);
                                        }
                                    }
                                };

                            pecSoap.ClearEventBufferAsync(callbackHandler);
                        }
                    );
        }


        /// <summary>
        /// Legacy pending-events path, chosen by the public GetPendingEvents when the protocol is
        /// neither "1.1" nor "2.0". This three-parameter overload is distinct from the
        /// two-parameter public one.
        /// </summary>
        private void GetPendingEvents(bool detailed, GetEventListAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            if (saveMode)
            {      
                StartNewReadPendingEventsThread(new PendingEventReadRequest(callbackHandler, detailed));
            }
            else
            {
                ExecuteSoap(pecSoap =>
                        {
                            pecSoap.GetPendingEventsCompleted += delegate (Object sender, GetPendingEventsCompletedEventArgs e)
                                {
                                    CheckForErrors(e, () =>
                                        {
                                            if (e.Result == null)
                                            {
                                                OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                                                return;
                                            }

                                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                                            if (callbackHandler != null)
                                            {
                                                callbackHandler.Invoke(e.Result);
                                            }
                                        });
                                };

                            // Starts the asynchronous query. The result reaches the callback only
                            // from the handler above, and only if the result is not null.
                            pecSoap.GetPendingEventsAsync(detailed, callbackHandler);
                        }
                    );
            }
        }

        /// <summary>
        /// V11 variant of the pending-events query, using GetPendingEventsV11 and its Completed
        /// event.
        /// </summary>
        private void GetPendingEvents11(bool detailed, GetEventListAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            if (saveMode)
            {
                StartNewReadPendingEventsThreadV11(new PendingEventReadRequest(callbackHandler, detailed));
            }
            else
            {
                ExecuteSoap(pecSoap =>
                            {
                                pecSoap.GetPendingEventsV11Completed += delegate(Object sender,GetPendingEventsV11CompletedEventArgs e)
                                                                            {
                                                                                CheckForErrors(e, () =>
                                                                                                  {
                                                                                                      if (e.Result == null)
                                                                                                      {
                                                                                                          OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                                                                                                          return;
                                                                                                      }

                                                                                                      OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                                                                                                      if (callbackHandler != null)
                                                                                                      {
                                                                                                          callbackHandler.Invoke(e.Result);
                                                                                                      }
                                                                                                  });
                                                                            };

                                pecSoap.GetPendingEventsV11Async(detailed, callbackHandler);
                            }
                    );
            }
        }

        /// <summary>
        /// Asks whether events after lastEntry exist. Unlike the list reads, the answer is passed
        /// on without a null check, and the connection state is set to Ok whenever the body runs.
        /// </summary>
        public void NewEventsAvailable(uint lastEntry, NewEventsAvailableAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            if (saveMode)
            {
                // In saveMode the query runs on a separate thread and returns at once. The answer
                // still arrives through the callback.
                StartNewCheckForNewEventsThread(new CheckForNewEventsRequest(callbackHandler, lastEntry));
            }
            else
            {
                ExecuteSoap(pecSoap =>
                        {
                            pecSoap.NewEventsAvailableCompleted += delegate (object sender, NewEventsAvailableCompletedEventArgs e)
                                {
                                    CheckForErrors(e, () =>
                                        {
                                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                                            if (callbackHandler != null)
                                            {
                                                callbackHandler.Invoke(e.Result);
                                            }
                                        });
                                };

                            pecSoap.NewEventsAvailableAsync(lastEntry, callbackHandler);
                        }
                    );
            }
        }

        /// <summary>
        /// Safe-mode legacy read. The callback is passed to RunSafeModeThread as well as used
        /// inside the body. The body runs through RunThreadWithErrorChecking and uses the
        /// synchronous call on AsyncKeepAliveSoapInstance.
        /// </summary>
        private void StartNewReadListThread(EventBufferListReadRequest request)
        {
            SoapThreadingHelper.RunSafeModeThread(request.Callback, () =>
            {
                RunThreadWithErrorChecking(() =>
                        {
                            // Blocks this worker thread until the device answers. The caller's
                            // thread is not held up.
                            EventVectorEB events = AsyncKeepAliveSoapInstance.ReadEventBuffer(request.LastEventCounter, request.ReadDetailed);

                            // Same rule as the asynchronous path: a null event vector sets
                            // WriteError and the callback is skipped.
                            if (events == null)
                            {
                                OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                                return;
                            }

                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                            request.Callback(events);                                  
                        });
            });
        }

        /// <summary>
        /// Safe-mode counterpart of ReadEventBufferV11, identical to StartNewReadListThread apart
        /// from the SOAP operation it calls.
        /// </summary>
        private void StartNewReadListThreadV11(EventBufferListReadRequest request)
        {
            SoapThreadingHelper.RunSafeModeThread(request.Callback, () =>
            {
                RunThreadWithErrorChecking(() =>
                    {
                        EventVectorEB events = AsyncKeepAliveSoapInstance.ReadEventBufferV11(request.LastEventCounter, request.ReadDetailed);

                        if (events == null)
                        {
                            OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                            return;
                        }

                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                        request.Callback(events);
                    });
            });
        }

        /// <summary>
        /// Safe-mode V11 pending-events read. A null array sets WriteError and skips the callback;
        /// otherwise it sets Ok and passes the array on.
        /// </summary>
        private void StartNewReadPendingEventsThreadV11(PendingEventReadRequest request)
        {
            SoapThreadingHelper.RunSafeModeThread(request.Callback, () =>
            {
                RunThreadWithErrorChecking(() =>
                        {
                            EventPSE[] events = AsyncKeepAliveSoapInstance.GetPendingEventsV11(request.ReadDetailed);

                            if (events == null)
                            {
                                OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                                return;
                            }

                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                            request.Callback(events);         
                        });
            });
        }

        /// <summary>
        /// Safe-mode legacy pending-events read, identical to the V11 thread apart from the
        /// operation it calls.
        /// </summary>
        private void StartNewReadPendingEventsThread(PendingEventReadRequest request)
        {
            SoapThreadingHelper.RunSafeModeThread(request.Callback, () =>
            {
                RunThreadWithErrorChecking(() =>
                        {
                            EventPSE[] events = AsyncKeepAliveSoapInstance.GetPendingEvents(request.ReadDetailed);

                            if (events == null)
                            {
                                OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                                return;
                            }

                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                            request.Callback(events);         
                        });
            });
        }

        /// <summary>
        /// Safe-mode check for new events. The boolean answer is passed straight to the callback
        /// after the state is set to Ok.
        /// </summary>
        private void StartNewCheckForNewEventsThread(CheckForNewEventsRequest request)
        {
            SoapThreadingHelper.RunSafeModeThread(request.Callback, () =>
            {
                RunThreadWithErrorChecking(() =>
                        {
                            bool newEvents = AsyncKeepAliveSoapInstance.NewEventsAvailable(request.LastEntry);
                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                            request.Callback(newEvents);
                        });
            });
        }

        /// <summary>
        /// Asynchronously read event buffer from AC800 PEC default target device
        /// </summary>
        /// <param name="lastEventIndex">Index of last fetched event, next event to fetch this event index + 1</param>
        /// <param name="doDetailedRead">If true then read names of events parameters from AC 800 PEC</param>
        /// <param name="callback">Callback method called when SOAP execution ends</param>
        public void ReadEventBuffer(uint lastEventIndex, bool doDetailedRead, ReadEventBufferAnswerCallbackHandler callback)
        {
            // The production flag from the configuration selects the threaded synchronous path
            // (true) or the event-driven asynchronous path (false).
            bool saveMode = PecManager.GetConfiguration().IsProductionEnvironment;
            // The cast throws InvalidCastException if GetDeviceInformation returns another type.
            var deviceInformation = (DeviceInformation)PecManager.GetDeviceInformation();
            // Exact string comparison: "1.1" and "2.0" select V11. Any other value, including
            // null, falls back to the legacy operation.
            if (deviceInformation.SoapProtocolVersion == PecSoapProtocolV11
                ||
                deviceInformation.SoapProtocolVersion == PecSoapProtocolV20)
            {
                ReadEventBufferV11(lastEventIndex, doDetailedRead, callback, saveMode);
            }
            else
            {
                // Resolves to the private four-parameter overload, not back to this method,
                // because the argument count differs.
                ReadEventBuffer(lastEventIndex, doDetailedRead, callback, saveMode);
            }
            
        }


        /// <summary>
        /// Asynchronously read list of unacknowledged PEC events of down load target device
        /// </summary>
        /// <param name="doDetailedRead">If true then read names of event parameters from AC 800 PEC</param>
        /// <param name="callback">Callback method called when SOAP execution ends</param>
        public void GetPendingEvents(bool doDetailedRead, GetEventListAnswerCallbackHandler callback)
        {
            // The configuration and device information are read on every call, so a change in
            // either one takes effect on the next query.
            bool saveMode = PecManager.GetConfiguration().IsProductionEnvironment;

            var deviceInformation = (DeviceInformation)PecManager.GetDeviceInformation();
            if (deviceInformation.SoapProtocolVersion == PecSoapProtocolV11
                ||
                deviceInformation.SoapProtocolVersion == PecSoapProtocolV20)
            {
                GetPendingEvents11(doDetailedRead, callback, saveMode);
            }
            else
            {
                // Calls the private three-parameter overload, which differs from this public
                // method by its saveMode argument.
                GetPendingEvents(doDetailedRead, callback, saveMode);
            }
        }
    }
}
