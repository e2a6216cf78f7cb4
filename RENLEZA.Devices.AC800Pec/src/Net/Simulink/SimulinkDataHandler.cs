/*
 * Queues data point read and write requests from callers and sends them to the device in SOAP
 * batches from a background thread, while tracking connection state from the SOAP services'
 * connection events. Each direction keeps two queues: callers enqueue into the buffer queue under
 * a lock, and every 100 ms the worker swaps buffer and active when the active one is empty, then
 * drains the active queue into one batch call. Connect must run before Browse, reads or writes are
 * accepted; it starts the worker, creates the SOAP service objects and subscribes to their events,
 * and Disconnect unsubscribes and ends the worker loop. When no reads are pending for longer than
 * the request interval, a SOAP info call checks the link, and the timeout it reports sets that
 * interval. Failure events are counted before any status change is raised.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink
{
    public class SimulinkDataHandler : IGroupBrowser, IDataHandler
    {
        #region Variables

        /// <summary>
        /// Source identifier put into every device event raised here, and used to ask the manager
        /// for this channel's connection status.
        /// </summary>
        private const string SourceId = "M/S";
        /// <summary>
        /// Worker sleep in milliseconds; also the unit of _lastRequestCounter, so counter × 100
        /// gives the approximate idle time.
        /// </summary>
        private const int ThreadInterval = 100;

        /// <summary>
        /// Per direction, the active and buffer indices always hold 0 and 1 in some order: callers
        /// only enqueue into the buffer queue, the worker dequeues only from the active queue, and
        /// SwitchQueues exchanges the two.
        /// </summary>
        private int _activeReadListIndex;
        private int _activeWriteListIndex;
        private int _bufferReadListIndex;
        private int _bufferWriteListIndex;
        private readonly PecManager _pecManager;
        private readonly Queue<DPReadRequest>[] _pendingDpReads;
        private readonly Queue<DPWriteRequest>[] _pendingDpWrites;

        /// <summary>
        /// The worker loop runs only while this still points to itself, so a later Connect that
        /// replaces it makes an older worker exit even if _isConnected is true again.
        /// </summary>
        private volatile Thread _workerThread;
        /// <summary>
        /// Counts failure events from the SOAP services; reset to 0 by an Ok event.
        /// </summary>
        private int _connectionErrorCounter;
        private ConnectionStatus _connectionStatus;
        private DeviceStatusCode _deviceStatusCode;
        private bool _isConnected;

        private PecSoapGeneralServices _pecSoapGeneralServices;
        private PecSoapSignals _pecSoapSignals;
        private int _lastRequestCounter;
        /// <summary>
        /// Idle time in ms before a keep-alive GetSoapInfo is sent; set from the device timeout and
        /// put back to 5000 when a failure is acted on.
        /// </summary>
        private int _maxRequestIntervall = 5000;
        /// <summary>
        /// Guards every enqueue into the buffer queues, the re-queue of failed reads and the index
        /// swap.
        /// </summary>
        private readonly object _synchronizationTag = new object();
        /// <summary>
        /// Copied from SoapConfiguration at Connect and passed to every batch read and write.
        /// </summary>
        private bool _useSaveMode = true;
        #endregion

        #region Constructor
        public SimulinkDataHandler(PecManager pecManager)
        {
            if (pecManager == null)
            {
                throw new ArgumentNullException("pecManager");
            }

            if (pecManager.GetConfiguration() == null)
            {
                throw new NullReferenceException("Configuration");
            }

            _pecManager = pecManager;
            // DefaultWebProxy is static, so this turns off the default proxy for every WebRequest
            // in the process, not only for this handler.
            WebRequest.DefaultWebProxy = null;

            _pendingDpReads = new[] { new Queue<DPReadRequest>(), new Queue<DPReadRequest>() };
            _pendingDpWrites = new[] { new Queue<DPWriteRequest>(), new Queue<DPWriteRequest>() };

            _activeReadListIndex = 0;
            _activeWriteListIndex = 0;
            // The buffer starts at 1 so callers and the worker begin on different queues.
            _bufferReadListIndex = 1;
            _bufferWriteListIndex = 1;
        }
        #endregion

        #region DataPoint description reading

        public IDataPointGroup Browse()
        {
            if (!_isConnected)
            {
                throw new InvalidOperationException("Cannot browse Simulink groups before connecting");
            }

            // When the manager reports this source as unused, a warning is logged and null is
            // returned instead of a group.
            if (_pecManager.GetConnectionStatus(SourceId) == ConnectionStatus.Unused)
            {
                CTLog.Instance.Log(string.Format(Strings.Status_ExcludedSimulink, _pecManager.DeviceName), TraceEventType.Warning);
                return null;
            }

            // A new proxy, signals provider and browser are built on every call.
            var proxy = new PecManagerSoapProxy(_pecManager);
            var signalsProxy = new PecSoapSignalsProvider(proxy.CreateKeepAliveSoapInterface, _pecManager.DeviceName);
            var browser = new SimulinkDataBrowser(signalsProxy);
            try
            {
                return browser.Browse();
            }
            catch (WebException)
            {
                throw;
            }
            catch (Exception)
            {
                _isConnected = false;
                _connectionStatus = ConnectionStatus.Connecting;
                OnStatusChange(DeviceStatusCode.SoapOther, ConnectionStatus.Connecting);
                throw;
            }
        }

        #endregion

        #region Connection methods

        public bool IsConnected
        {
            get { return _isConnected; }
        }

        public ConnectionStatus Status
        {
            get { return _connectionStatus; }
        }

        /// <summary>
        /// CheckConnectionStatus can only move the status to Unused; any other status is left as it
        /// is.
        /// </summary>
        public bool IsUnused()
        {
            CheckConnectionStatus();

            return Status == ConnectionStatus.Unused;
        }

        private void CheckConnectionStatus()
        {
            try
            {
                // An empty address, a negative SOAP port, or any exception while reading the
                // configuration all count as Unused.
                if (string.IsNullOrEmpty(_pecManager.GetConfiguration().DeviceAddress))
                {
                    _connectionStatus = ConnectionStatus.Unused;
                }
                else if (_pecManager.GetConfiguration().SoapPort < 0)
                {
                    _connectionStatus = ConnectionStatus.Unused;
                }
            }
            catch
            {
                _connectionStatus = ConnectionStatus.Unused;
            }
        }

        public void Connect()
        {
            // A second Connect while connected does nothing, so only one worker and one set of
            // subscriptions exist.
            if (_isConnected)
            {
                return;
            }

            // Set before the thread starts so the loop condition holds on its first check.
            _isConnected = true;

            // Whenever a new connection is made, the save mode property
            // needs to be set to true if it's a production environment
            SoapConfiguration.UseSaveMode = _pecManager.GetConfiguration().IsProductionEnvironment;            
            _useSaveMode = SoapConfiguration.UseSaveMode;

            _deviceStatusCode = DeviceStatusCode.Undefined;

            var dpReadWriteTelegramWorkerThread =
                new Thread(
                    () =>
                    {
                        while (_isConnected && _workerThread == Thread.CurrentThread)
                        {
                            // Each tick: swap queues if due, send reads then writes, log any
                            // exception so the loop survives, then sleep 100 ms.
                            SwitchQueues();
                            try
                            {
                                BuildReadDataPointsRequest();
                                BuildWriteDataPointsRequest();
                            }
                            catch (Exception ex)
                            {
                                CTLog.Instance.Log(ex);
                            }

                            Thread.Sleep(ThreadInterval);
                        }
                    })
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                        Name = "DataPointReadWriteTelegrambuilder " + _pecManager.SoapUrl,
                        Priority = ThreadPriority.Normal,
                        IsBackground = true
                    };

            // Assigned before Start, because a worker that saw a different _workerThread on its
            // first check would exit at once.
            _workerThread = dpReadWriteTelegramWorkerThread;
            dpReadWriteTelegramWorkerThread.Start();

            // Until these exist the build methods return early, so requests queued in the meantime
            // wait.
            _pecSoapGeneralServices = new PecSoapGeneralServices(_pecManager);
            _pecSoapGeneralServices.PecSoapConnectionEvent += OnPecConnectionEvent;
            _pecSoapSignals = new PecSoapSignals(_pecManager);
            _pecSoapSignals.PecSoapConnectionEvent += OnPecConnectionEvent;

            // Only from here on do IsReadRequestValid and IsWriteRequestValid accept requests.
            _connectionStatus = ConnectionStatus.Connected;

            var deviceEvent = new DeviceEventArgs(_pecManager.GetDeviceInformation(), SourceId, ConnectionStatus.Connected);
            _pecManager.RaiseConnectionStatusEvent(deviceEvent);

            GetSoapInfo();            
        }

        private void GetSoapInfo()
        {
            _pecSoapGeneralServices.GetSoapInfo(
                (version, numberOfSockets, timeout) =>
                {
                    // Example: timeout 10 gives (10 − 2) × 1000 = 8000 ms; any timeout of 5 or
                    // less gives 2000 ms.
                    _maxRequestIntervall = timeout > 5 ? (timeout - 2)*1000 : 2000;
                },
                true);
        }

        /// <summary>
        /// Status becomes Connecting rather than a separate disconnected state; queued requests are
        /// not cleared.
        /// </summary>
        public void Disconnect()
        {
            _connectionStatus = ConnectionStatus.Connecting;
            _isConnected = false;

            if (_pecSoapGeneralServices != null)
            {
                _pecSoapGeneralServices.PecSoapConnectionEvent -= OnPecConnectionEvent;
            }
            // Nulling the services makes a worker still inside an iteration skip its reads and
            // writes.
            _pecSoapGeneralServices = null;

            if (_pecSoapSignals != null)
            {
                _pecSoapSignals.PecSoapConnectionEvent -= OnPecConnectionEvent;
            }
            _pecSoapSignals = null;

            _deviceStatusCode = DeviceStatusCode.Offline;
            Log(RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources.Strings.PecSoapConnectionClosed, TraceEventType.Information);
            OnStatusChange(DeviceStatusCode.Offline, ConnectionStatus.Connecting);
        }

        #endregion

        #region Read and write methods

        private void SwitchQueues()
        {
            // Swaps only when the active queue is drained and the buffer has items. Example:
            // active 0 empty, buffer 1 holding 3 → buffer becomes 0 and active 1, so the worker
            // drains queue 1 while callers fill queue 0.
            if (_pendingDpReads[_activeReadListIndex].Count == 0 && _pendingDpReads[_bufferReadListIndex].Count != 0)
            {
                lock (_synchronizationTag)
                {
                    _bufferReadListIndex = _activeReadListIndex;
                    _activeReadListIndex = (_bufferReadListIndex + 1) % 2;
                }
            }

            if (_pendingDpWrites[_activeWriteListIndex].Count == 0 && _pendingDpWrites[_bufferWriteListIndex].Count != 0)
            {
                lock (_synchronizationTag)
                {
                    _bufferWriteListIndex = _activeWriteListIndex;
                    _activeWriteListIndex = (_bufferWriteListIndex + 1) % 2;
                }
            }
        }

        private void BuildReadDataPointsRequest()
        {
            if (_pecSoapSignals == null)
            {
                return;
            }

            // Only this many items are dequeued, the count taken here.
            var size = _pendingDpReads[_activeReadListIndex].Count;
            if (size == 0)
            {
                // If no DP:s is sent to the PEC during the time of _maxRequestIntervall
                // a GetSoapInfo is sent to be sure that the connection is established.
                if ((_lastRequestCounter++)*ThreadInterval > _maxRequestIntervall)
                {
                    _lastRequestCounter = 0;
                    if (_pecSoapGeneralServices != null)
                    {
                        GetSoapInfo();
                    }
                }

                return;
            }

            var readRequests = new DPReadRequest[size];
            for (var i = 0; i < size; i++)
            {
                var dpReadRequest = _pendingDpReads[_activeReadListIndex].Dequeue();
                readRequests[i] = dpReadRequest;
            }

            // A real read counts as traffic, so the idle count starts over.
            _lastRequestCounter = 0;
            if (!_pecSoapSignals.GetSignalValuesShort(readRequests, _useSaveMode))
            {
                // On failure the batch goes back into the active queue, so it is retried on the
                // next tick.
                PutRequestsBack(readRequests);
            }
        }

        /// <summary>
        /// Re-queues into the active queue, not the buffer; since SwitchQueues never swaps while
        /// the active queue has items, retried reads go out before newer ones. Null entries are
        /// dropped.
        /// </summary>
        private void PutRequestsBack(IEnumerable<DPReadRequest> readRequests)
        {
            lock (_synchronizationTag)
            {
                foreach (var request in readRequests)
                {
                    if (request != null)
                    {
                        _pendingDpReads[_activeReadListIndex].Enqueue(request);
                    }
                }
            }
        }

        private void BuildWriteDataPointsRequest()
        {
            if (_pecSoapSignals == null)
            {
                return;
            }

            var size = _pendingDpWrites[_activeWriteListIndex].Count;
            if (size == 0)
            {
                return;
            }

            var writeRequests = new DPWriteRequest[size];
            for (var i = 0; i < size; i++)
            {
                var dpWriteRequest = _pendingDpWrites[_activeWriteListIndex].Dequeue();
                writeRequests[i] = dpWriteRequest;
            }

            // Unlike reads, a write batch is sent once and its items are not put back.
            _pecSoapSignals.SetSignalValues(writeRequests, _useSaveMode);
        }

        /// <summary>
        /// Generic so the same check serves one request or a whole collection. Null throws; a
        /// buffer over 500 items or any status other than Connected returns false.
        /// </summary>
        private bool IsReadRequestValid<T>(T readRequest) where T : class
        {
            if (readRequest == null)
            {
                throw new NullReferenceException("readRequest");
            }

            // The limit is checked once per call, so a collection call can push the buffer well
            // past 500.
            if (_pendingDpReads[_bufferReadListIndex].Count > 500)
            {
                return false;
            }

            return _connectionStatus == ConnectionStatus.Connected;
        }

        public bool ReadDataPointValue(DPReadRequest readRequest)
        {
            // Rejection is reported as false, not as an exception.
            if (!IsReadRequestValid(readRequest))
            {
                return false;
            }

            lock (_synchronizationTag)
            {
                _pendingDpReads[_bufferReadListIndex].Enqueue(readRequest);
            }
            return true;
        }

        public bool ReadDataPointValues(IEnumerable<DPReadRequest> readRequests)
        {
            if (!IsReadRequestValid(readRequests))
            {
                return false;
            }

            lock (_synchronizationTag)
            {
                foreach (var request in readRequests)
                {
                    if (request == null)
                    {
                        // Throws inside the loop, so requests before the null one stay queued.
                        throw new NullReferenceException("readRequest");
                    }

                    _pendingDpReads[_bufferReadListIndex].Enqueue(request);
                }
            }

            return true;
        }

        private bool IsWriteRequestValid<T>(T writeRequest) where T : class
        {
            if (writeRequest == null)
            {
                throw new NullReferenceException("writeRequest");
            }

            // Same 500-item limit and Connected requirement as for reads.
            if (_pendingDpWrites[_bufferWriteListIndex].Count > 500)
            {
                return false;
            }

            return _connectionStatus == ConnectionStatus.Connected;
        }

        public bool WriteDataPointValue(DPWriteRequest writeRequest)
        {
            if (!IsWriteRequestValid(writeRequest))
            {
                return false;
            }

            lock (_synchronizationTag)
            {
                _pendingDpWrites[_bufferWriteListIndex].Enqueue(writeRequest);
            }
            return true;
        }

        public bool WriteDataPointValues(IEnumerable<DPWriteRequest> writeRequests)
        {
            if (!IsWriteRequestValid(writeRequests))
            {
                return false;
            }

            lock (_synchronizationTag)
            {
                foreach (DPWriteRequest writeRequest in writeRequests)
                {
                    if (writeRequest == null)
                    {
                        // Requests before the null one stay queued.
                        throw new NullReferenceException("writeRequest");
                    }

                    _pendingDpWrites[_bufferWriteListIndex].Enqueue(writeRequest);
                }
            }

            return true;
        }
        #endregion

        #region StatusChange

        public event EventHandler<DeviceEventArgs> StatusChange;

        private void OnPecConnectionEvent(object sender, SoapEventArgs e)
        {
            switch (e.StatusCode)
            {
                // Ok resets the failure count and status; the event is raised and logged only when
                // the previous device status was not Ok.
                case DeviceStatusCode.Ok: // OK
                    _connectionStatus = ConnectionStatus.Connected;
                    _connectionErrorCounter = 0;
                    if (_deviceStatusCode != DeviceStatusCode.Ok)
                    {
                        OnStatusChange(DeviceStatusCode.Ok, ConnectionStatus.Connected);
                        Log(RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources.Strings.PecSoapConnectionEstablished, TraceEventType.Information);
                    }

                    _deviceStatusCode = DeviceStatusCode.Ok;
                    break;

                case DeviceStatusCode.NotReachable:
                    // The first four failures are ignored. On the fifth the counter is stepped
                    // back to 4, so each further failure passes the threshold again: events 1–4
                    // return, event 5 acts and leaves 4, event 6 acts again.
                    if (++_connectionErrorCounter < 5)
                    {
                        return;
                    }

                    _connectionErrorCounter--;
                    _connectionStatus = ConnectionStatus.Connecting;
                    // NotReachable and Offline raise and log only when the device status changes.
                    if (_deviceStatusCode != DeviceStatusCode.NotReachable)
                    {
                        _maxRequestIntervall = 5000;
                        OnStatusChange(DeviceStatusCode.NotReachable, ConnectionStatus.Connecting);
                        Log(RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources.Strings.PecSoapConnectionNotReachable, TraceEventType.Warning);
                    }

                    _deviceStatusCode = DeviceStatusCode.NotReachable;
                    break;

                case DeviceStatusCode.Offline:
                    if (++_connectionErrorCounter < 5)
                    {
                        return;
                    }

                    _connectionErrorCounter--;
                    _connectionStatus = ConnectionStatus.Connecting;
                    if (_deviceStatusCode != DeviceStatusCode.Offline)
                    {
                        _maxRequestIntervall = 5000;
                        OnStatusChange(DeviceStatusCode.Offline, ConnectionStatus.Connecting);
                        Log(RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources.Strings.PecSoapConnectionLost, TraceEventType.Warning);
                    }

                    _deviceStatusCode = DeviceStatusCode.Offline;
                    break;

                case DeviceStatusCode.SoapOther:
                    if (++_connectionErrorCounter < 5)
                    {
                        return;
                    }

                    _connectionErrorCounter--;
                    // SoapOther and the default case raise and log on every failure past the
                    // threshold, not only on change, and pass on the event's own connection state.
                    _maxRequestIntervall = 5000;
                    _connectionStatus = ConnectionStatus.Connecting;
                    OnStatusChange(e);
                    LogError(RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources.Strings.PecSoapConnectionError, e.Message);
                    _deviceStatusCode = e.StatusCode;
                    break;

                default:
                    if (++_connectionErrorCounter < 5)
                    {
                        return;
                    }

                    _connectionErrorCounter--;
                    _maxRequestIntervall = 5000;
                    _connectionStatus = ConnectionStatus.Connecting;
                    OnStatusChange(e);
                    LogError(RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources.Strings.PecSoapConnectionOther, e.StatusCode);
                    _deviceStatusCode = e.StatusCode;
                    break;
            }
        }

        private void OnStatusChange(DeviceStatusCode deviceStatus, ConnectionStatus status)
        {
            // With no subscribers nothing is raised.
            if (StatusChange != null)
            {
                StatusChange(this, new DeviceEventArgs(_pecManager.GetDeviceInformation(), SourceId, deviceStatus, status));
            }
        }

        private void OnStatusChange(SoapEventArgs e)
        {
            OnStatusChange(e.StatusCode, e.ConnectionState);
        }

        #endregion

        public void StoreSignalValues(StoreSignalsAnswerCallbackHandler callback)
        {
            // Does nothing before Connect or after Disconnect.
            if (_pecSoapSignals != null)
            {
                _pecSoapSignals.StoreSignalValues(callback);
            }
        }

        public void ReadTargetTimeUtc(ReadDeviceTimeCallbackHandler callback)
        {
            // Needs a prior Connect, since the general services object is only created there.
            _pecSoapGeneralServices.ReadTargetTimeUtc(callback);
        }

        #region Private Methods

        private void Log(string messageFormat, TraceEventType type)
        {
            // The format receives SoapUrl as {0} and DeviceName as {1}; LogError adds its argument
            // as {2}.
            var logMessage = string.Format(messageFormat, _pecManager.SoapUrl, _pecManager.DeviceName);
            CTLog.Instance.Log(logMessage, type);
        }

        private void LogError(string messageFormat, object argument)
        {
            var logMessage = string.Format(messageFormat, _pecManager.SoapUrl, _pecManager.DeviceName, argument);
            CTLog.Instance.Log(logMessage, TraceEventType.Error);
        }

        #endregion
    }
}
