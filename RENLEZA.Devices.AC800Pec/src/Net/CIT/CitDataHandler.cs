/*
 * Routes reads, writes and subscriptions for ControlIT data points of one PecManager to an OPC DA
 * server. Single reads and writes are queued on an OpcRequestWorker. Each subscription group gets
 * its own ManagedOpcGroup, stored in _subscriptions under the group's SubscriptionGroupId; that id
 * is also the OPC client group handle, so data-change callbacks can be matched back to their
 * group. OnSubscriptionDataChanged turns incoming item states into DataPointValueItem values and
 * pushes them into the monitored data points. When the worker raises ReconnectNeeded, the handler
 * reconnects and Refresh removes and re-adds every known group, and after disposal public calls
 * return early or return false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Opc.OpcClient;

namespace RENLEZA.Devices.AC800Pec.Net.CIT
{
    /// <summary>
    /// Serves the ControlIT data channel of a single PecManager, and every OPC group it creates is
    /// added to that manager's OpcClient.
    /// </summary>
    class CitDataHandler : IDisposable, IDataHandler
    {
        #region member variables

        /// <summary>
        /// Taken only by Refresh, so two group rebuilds triggered by reconnects cannot run at the
        /// same time.
        /// </summary>
        private readonly object _lock = new object();

        private readonly PecManager _deviceManager;

        private readonly OpcValueItemUtil _valueItemUtil;

        /// <summary>
        /// Stays null when the configuration has no OPC DA connection string, which is why Dispose
        /// checks it before use.
        /// </summary>
        private readonly OpcRequestWorker _worker;

        /// <summary>
        /// Keyed by SubscriptionGroupId, the same number passed to AddGroup as the client handle;
        /// each entry keeps the caller's group, needed to look up data points and to rebuild after
        /// a reconnect, alongside its OPC group.
        /// </summary>
        private readonly Dictionary<int, Pair<ISubscriptionGroup, ManagedOpcGroup>> _subscriptions =
            new Dictionary<int, Pair<ISubscriptionGroup, ManagedOpcGroup>>();

        /// <summary>
        /// Set once in Dispose(bool) and never cleared, and checked at the top of nearly every
        /// method.
        /// </summary>
        private bool _disposed;

        #endregion

        #region constructor

        public CitDataHandler(PecManager manager)
        {
            _deviceManager = manager;
            PecConfiguration config = manager.GetConfiguration();

            // Without a connection string, construction stops here, leaving no value util, no
            // worker and no reconnect handler.
            if (string.IsNullOrEmpty(config.OpcDAConnectionString))
            {
                return;
            }

            // When the PC is the timestamp source, OnSubscriptionDataChanged stamps values with
            // DateTime.Now instead of the server's timestamp.
            bool useLocalTime = _deviceManager.GetConfiguration().DpTimeStampSource ==
                                DPTimeStampSource.PC;
            _valueItemUtil = new OpcValueItemUtil(useLocalTime);

            RetrievedItemBuildHandler readHandler = _valueItemUtil.CreateRetrievedValueItem;
            WrittenItemBuildHandler writeHandler = OpcUtil.CreateWrittenValueItem;

            // The worker gets the High priority rate, 1000 from GetCitIntervals.
            int citInterval = GetCitIntervals(SubscriptionPriority.High);

            string managerName = manager.DeviceName;
            _worker = new OpcRequestWorker(_deviceManager.OpcManager, readHandler, writeHandler, citInterval, managerName);
            // This subscription is what drives OnReconnectNeeded; Dispose removes it before
            // disposing the worker.
            _worker.ReconnectNeeded += OnReconnectNeeded;
        }

        #endregion

        #region public methods
        /// <exception cref="T:CT.Core.Platform.OutOfRangeValueException"></exception>
        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        public void Dispose()
        {
            // Runs managed cleanup, then suppresses finalization so ~CitDataHandler does not run
            // Dispose(false) afterwards.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        private static void ThrowInvalidDataPointException(int dataPointId)
        {
            // The message comes from a resource format string filled with the ControlIT label,
            // while the data point id is passed separately to the exception.
            String invalidDataMsg = string.Format(Strings.UnsupportedDataPointReceived,
                                                  Strings.ControlITLabel);

            throw new InvalidDataPointException(dataPointId, invalidDataMsg);
        }

        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        public bool ReadDataPointValue(DPReadRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // Wrapping the request in a one-element array lets single and batch reads share one
            // disposed check and one queueing path.
            return ReadDataPointValues(new[] { request });
        }

        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        public bool ReadDataPointValues(IEnumerable<DPReadRequest> readRequests)
        {
            if (readRequests == null)
            {
                throw new ArgumentNullException("readRequests");
            }

            if (_disposed || _worker == null)
            {
                return false;
            }

            // Requests are only queued, so true means accepted, not read; results come back
            // through the handlers given to the worker.
            _worker.EnqueueReadRequests(readRequests);

            return true;
        }

        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        public bool WriteDataPointValue(DPWriteRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // Same wrapping as ReadDataPointValue, so single writes go through the batch path.
            return WriteDataPointValues(new[] { request });
        }

        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        public bool WriteDataPointValues(IEnumerable<DPWriteRequest> writeRequests)
        {
            if (writeRequests == null)
            {
                throw new ArgumentNullException("writeRequests");
            }

            if (_disposed || _worker == null)
            {
                return false;
            }

            // As with reads, true only means the requests were queued.
            _worker.EnqueueWriteRequests(writeRequests);

            return true;
        }

        /// <exception cref="T:System.ArgumentException"></exception>
        /// <exception cref="T:CT.Core.Platform.SubscriptionException"></exception>
        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        public void AddSubscription(ISubscriptionGroup parent, ISubscription subscription)
        {
            if (_disposed)
            {
                return;
            }

            // The cast expects a PecDPDescriptor; any other descriptor type fails here with
            // InvalidCastException, before the channel check.
            var dpd = (PecDPDescriptor)subscription.MonitoredDataPoint.Descriptor;

            // Only ControlIT data points are handled; any other channel raises
            // InvalidDataPointException.
            if (dpd.DataChannel != DataChannel.ControlIT)
            {
                ThrowInvalidDataPointException(subscription.MonitoredDataPoint.DataPointId);
            }

            // find OPC group for this parent first
            ManagedOpcGroup group = FindOpcGroup(parent);

            // The first subscription of a parent group creates the OPC group, and later
            // subscriptions reuse it.
            if (group == null)
            {
                // create a new OPC group if not exist
                int updateRate = GetCitIntervals(parent.Priority);

                // The group id doubles as client handle and dictionary key; a device named "Dev"
                // with group id 7 gives group name "Dev:7" and key 7.
                int groupHandleClient = parent.SubscriptionGroupId;
                string groupName = string.Format("{0}:{1}", _deviceManager.DeviceName, groupHandleClient);

                group = _deviceManager.OpcManager.OpcClient.AddGroup(groupName, parent.IsActive, updateRate, groupHandleClient);
                // Dictionary.Add throws on a duplicate key; the FindOpcGroup lookup above is what
                // keeps a second entry for the same id from being added.
                _subscriptions.Add(groupHandleClient, new Pair<ISubscriptionGroup, ManagedOpcGroup>(parent, group));
                // Registered after the dictionary entry, so a callback for the new group can
                // already be resolved.
                group.DataChanged += OnSubscriptionDataChanged;
            }

            // add item to OPC group
            group.AddItem(dpd);
        }

        /// <exception cref="T:System.ArgumentException"></exception>
        /// <exception cref="T:CT.Core.Platform.SubscriptionException"></exception>
        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        public void RefreshSubscriptionGroup(ISubscriptionGroup group)
        {
            if (_disposed)
            {
                return;
            }

            ManagedOpcGroup mg = FindOpcGroup(group);

            // An unknown group is silently ignored here, while RemoveSubscription treats it as an
            // error.
            if (mg == null)
            {
                return;
            }

            mg.Refresh();
        }

        /// <exception cref="T:System.ArgumentException"></exception>
        /// <exception cref="T:CT.Core.Platform.SubscriptionException"></exception>
        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        public void RemoveSubscription(ISubscriptionGroup parent, ISubscription subscription)
        {
            if (_disposed)
            {
                return;
            }

            var dpd = (PecDPDescriptor)subscription.MonitoredDataPoint.Descriptor;

            if (dpd.DataChannel != DataChannel.ControlIT)
            {
                ThrowInvalidDataPointException(subscription.MonitoredDataPoint.DataPointId);
            }

            ManagedOpcGroup group = FindOpcGroup(parent);

            // A missing group is an error here: the group id is formatted into the resource
            // message and thrown as ArgumentException.
            if (group == null)
            {
                string failureMsg = Strings.OpcSubscriptionNotFound;
                failureMsg = string.Format(failureMsg, parent.SubscriptionGroupId);
                throw new ArgumentException(failureMsg, "parent");
            }

            // Items are removed by qualified name, the same key ValidateSubscription checks with
            // Contains.
            group.RemoveItem(dpd.QualifiedName);
        }

        public void ChangeSubscriptionActivation(ISubscriptionGroup group)
        {
            if (_disposed)
            {
                return;
            }

            ManagedOpcGroup mg = FindOpcGroup(group);

            if (mg == null)
            {
                return;
            }

            // A failed activation change is logged, not thrown, so the caller's IsActive and the
            // OPC group's state can disagree afterwards.
            try
            {
                mg.Active = group.IsActive;
            }
            catch (Exception e)
            {
                string failureReason = Strings.OpcSubscriptionActivationChangeFailure;
                failureReason = string.Format(failureReason, group.SubscriptionGroupId,
                    _deviceManager.DeviceName, group.IsActive, e.Message);
                
                CTLog.Instance.Log(failureReason, e, TraceEventType.Error);
            }
        }

        /// <exception cref="T:CT.Core.Platform.InvalidParameterValueException"></exception>
        public void ChangeSubscriptionPriority(ISubscriptionGroup group)
        {
            if (_disposed)
            {
                return;
            }

            ManagedOpcGroup mg = FindOpcGroup(group);

            if (mg == null)
            {
                return;
            }

            // Starts at 0 so the log line has a value when GetCitIntervals throws for an unknown
            // priority; in that case the message shows 0.
            int interval = 0;
            try
            {
                interval = GetCitIntervals(group.Priority);
                mg.UpdateRate = interval;
            }
            catch (Exception e)
            {
                string failureReason = Strings.OpcSubscriptionIntervalChangeFailure;
                failureReason = string.Format(failureReason, group.SubscriptionGroupId,
                    _deviceManager.DeviceName, interval, e.Message);

                CTLog.Instance.Log(failureReason, e, TraceEventType.Error);
            }
        }

        public void CancelSubscriptions(ISubscriptionGroup group)
        {
            if (_disposed)
            {
                return;
            }

            ManagedOpcGroup mg = FindOpcGroup(group);

            if (mg == null)
            {
                return;
            }

            // Order matters: the handler is detached first so no further callbacks arrive, then
            // the entry is dropped, then the group is removed from the server; Refresh relies on
            // this to release every group.
            mg.DataChanged -= OnSubscriptionDataChanged;
            _subscriptions.Remove(group.SubscriptionGroupId);
            _deviceManager.OpcManager.OpcClient.RemoveGroup(mg);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Raised by a ManagedOpcGroup; the group handle leads to the subscription group, and each
        /// item's HandleClient leads to a data point within it.
        /// </summary>
        private void OnSubscriptionDataChanged(object sender, ManagedDataChangeEventArgs eventArgs)
        {
            if (_disposed)
            {
                return;
            }

            // Equals the SubscriptionGroupId that AddSubscription used when creating the group.
            int groupHandleClient = eventArgs.GroupHandleClient;
            Pair<ISubscriptionGroup, ManagedOpcGroup> tuple;
            bool found = _subscriptions.TryGetValue(groupHandleClient, out tuple);
            ISubscriptionGroup group = tuple.First;

            if (!found)
            {
                string logMessage;
                logMessage = Strings.ReceivedOpcGroupForUnknownGroup;
                logMessage = string.Format(logMessage, _deviceManager.DeviceName,
                                           groupHandleClient);
                CTLog.Instance.Log(logMessage, TraceEventType.Verbose);
                return;
            }

            foreach (ManagedItemState managedItemState in eventArgs.Items)
            {
                // Checked per item, so a group deactivated while a batch is being processed stops
                // at the next item.
                if (!group.IsActive)
                {
                    break;
                }

                // Any failure for one item is caught below and logged, and the loop moves on to
                // the next item.
                try
                {
                    IDataPoint dp;

                    try
                    {
                        // A HandleClient with no matching subscription becomes a
                        // SubscriptionException, which the outer catch logs.
                        dp = group.GetByDataPoint(managedItemState.HandleClient).MonitoredDataPoint;
                    }
                    catch (KeyNotFoundException e)
                    {
                        string failureReason = Strings.OpcUnknownIdentifer;
                        failureReason = string.Format(failureReason, managedItemState.HandleClient);
                        throw new SubscriptionException(failureReason, e);
                    }

                    // A null value leaves the data point unchanged: a warning is logged and the
                    // qualified name is passed to ResetErrorReferenceItem.
                    if (managedItemState.Value == null)
                    {
                        string logMessage;
                        logMessage = Strings.OpcNullValueReceived;
                        logMessage = string.Format(logMessage, dp.Descriptor.QualifiedName,
                                                   _deviceManager.DeviceName);
                        
                        CTLog.Instance.Log(logMessage, TraceEventType.Warning);

                        _deviceManager.OpcManager.ResetErrorReferenceItem(dp.Descriptor.QualifiedName);
                        continue;
                    }

                    // Items carrying an error code are logged with that code and skipped, without
                    // updating the data point.
                    if (managedItemState.IsError)
                    {
                        string deviceName = _deviceManager.DeviceName;
                        string dpName = dp.Descriptor.Name;
                        int errorCode = managedItemState.Error;

                        string logMessage = Strings.OpcSubscriptionResultInvalid;
                        logMessage = string.Format(logMessage, deviceName, dpName, errorCode,
                            managedItemState.Value);

                        CTLog.Instance.Log(logMessage, TraceEventType.Warning);
                        continue;
                    }

                    // Bad quality items still reach SetValue below; otherwise the first good item
                    // seen becomes ReferenceItemOK while that is empty.
                    if (managedItemState.IsBadQuality)
                    {
                        _deviceManager.OpcManager.ResetErrorReferenceItem(dp.Descriptor.QualifiedName);
                    }
                    else if (string.IsNullOrEmpty(_deviceManager.OpcManager.ReferenceItemOK))
                    {
                        _deviceManager.OpcManager.ReferenceItemOK = dp.Descriptor.QualifiedName;
                    }

                    // Transform OPC group data to datapoint data
                    DateTime validTimeStamp = _valueItemUtil.UseLocalTime ? DateTime.Now : managedItemState.TimeStamp;
                    // With PC timestamps, the value carries its time of arrival rather than the
                    // server's TimeStamp.
                    IDataPointValueItem value = new DataPointValueItem(managedItemState.Value, validTimeStamp);

                    // data point handles the notification of underlying subscriptions
                    dp.SetValue(value);

                }
                catch (Exception e)
                {
                    // Per-item logging means one failing item does not stop the rest of the batch.
                    CTLog.Instance.Log(e);
                }
            }
        }

        /// <summary>
        /// Looks up the OPC group paired with the subscription group's id; callers treat null as
        /// "no OPC group yet".
        /// </summary>
        private ManagedOpcGroup FindOpcGroup(ISubscriptionGroup group)
        {
            Pair<ISubscriptionGroup, ManagedOpcGroup> tuple;
            _subscriptions.TryGetValue(group.SubscriptionGroupId, out tuple);

            return tuple.Second;
        }

        // recreate handle
        private void OnReconnectNeeded(object sender, ExceptionEventArgs e)
        {
            // Nothing happens unless the device manager reports itself connected.
            if (!_deviceManager.IsConnected)
            {
                return;
            }

            CTLog.Instance.Log("", e.Exception, TraceEventType.Error);
            string logMessage = string.Format("Try disconnect '{0}' from OPC DA server.", _deviceManager.DeviceName);
            CTLog.Instance.Log(logMessage, TraceEventType.Information);

            // Configuration is read after disconnecting, so a changed host or connection string is
            // used for the new connection.
            _deviceManager.OpcManager.Disconnect();

            string host = _deviceManager.GetConfiguration().OpcHostAddress;
            string connectionString = _deviceManager.GetConfiguration().OpcDAConnectionString;

            // If the connection string is now empty, the connection is released and no groups are
            // rebuilt.
            if (string.IsNullOrEmpty(connectionString))
            {
                _deviceManager.OpcManager.ReleaseConnection();
                return;
            }

            logMessage = string.Format("Try connect '{0}' to OPC DA server.", _deviceManager.DeviceName);
            CTLog.Instance.Log(logMessage, TraceEventType.Information);

            _deviceManager.OpcManager.Connect(host, connectionString);
            // After Connect, Refresh creates fresh OPC groups for every subscription group known
            // before the disconnect.
            Refresh();
        }

        /// <summary>
        /// Re-attaches a subscription only when its parent has no OPC group or the group lacks this
        /// item's qualified name, and leaves existing items untouched.
        /// </summary>
        internal void ValidateSubscription(ISubscriptionGroup parent, ISubscription subscription)
        {
            if (_disposed)
            {
                return;
            }

            // find OPC group for this parent first
            ManagedOpcGroup group = FindOpcGroup(parent);

            IDataPointDescriptor dpd = subscription.MonitoredDataPoint.Descriptor;

            // if it is exit in PEC, it does not need re-attach it.
            // due PEC group contain datapoint more precisely, but not for daq server(it is cache them bad quality and refetch later.)
            if (group == null || !group.Contains(dpd.QualifiedName))
            {
                AddSubscription(parent, subscription);
            }
        }

        // refresh connection
        private void Refresh()
        {
            // Monitor.Enter with the lockTaken flag makes sure Exit runs only if the lock was
            // actually acquired.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_lock, ref lockTaken);
                // A snapshot is needed because CancelSubscriptions removes entries from
                // _subscriptions during the loop; it also keeps the groups for re-adding
                // afterwards.
                List<ISubscriptionGroup> subscriptionList = _subscriptions.Select(r => r.Value.First).ToList();

                foreach (ISubscriptionGroup subscriptionGroup in subscriptionList)
                {
                    try
                    {
                        // Errors are swallowed per group so one broken group does not stop the
                        // others from being released.
                        CancelSubscriptions(subscriptionGroup);
                    }
                    catch
                    {
                    }
                }

                string logMessage = string.Format("OPC server groups for '{0}' released.", _deviceManager.DeviceName);
                CTLog.Instance.Log(logMessage, TraceEventType.Information);

                // recreate OPC server group
                foreach (ISubscriptionGroup subscriptionGroup in subscriptionList)
                {
                    try
                    {
                        // The first AddSubscription of each group recreates its OPC group with the
                        // current priority and activation; an exception abandons the rest of that
                        // group only.
                        foreach (ISubscription subscription in subscriptionGroup)
                        {
                            AddSubscription(subscriptionGroup, subscription);
                        }
                    }
                    catch
                    {
                    }
                }

                logMessage = string.Format("OPC server groups for '{0}' recreated.", _deviceManager.DeviceName);
                CTLog.Instance.Log(logMessage, TraceEventType.Information);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_lock);
                }
            }
        }

        /// <summary>
        /// Runs Dispose(false), which skips the worker cleanup.
        /// </summary>
        ~CitDataHandler()
        {
            Dispose(false);
        }

        /// <exception cref="T:CT.Core.Platform.InvalidDataPointException"></exception>
        public void Dispose(bool disposing)
        {
            // Repeated calls return immediately.
            if (_disposed)
            {
                return;
            }

            // Set before any cleanup, so public calls and OPC callbacks arriving from here on
            // return early.
            _disposed = true;
            if (disposing)
            {
                try
                {
                    if (_worker != null)
                    {
                        // Unhooked before disposing so a reconnect event raised during disposal
                        // does not start OnReconnectNeeded.
                        _worker.ReconnectNeeded -= OnReconnectNeeded;
                        _worker.Dispose();
                    }
                }
                catch (Exception e)
                {
                    // Errors while disposing the worker are logged, not thrown.
                    CTLog.Instance.Log(e);
                }
            }

            List<ISubscriptionGroup> subscriptionList = _subscriptions.Select(r => r.Value.First).ToList();

            foreach (ISubscriptionGroup subscriptionGroup in subscriptionList)
            {
                try
                {
                    ManagedOpcGroup mg = FindOpcGroup(subscriptionGroup);
                    mg.DataChanged -= OnSubscriptionDataChanged;
                    _subscriptions.Remove(subscriptionGroup.SubscriptionGroupId);
                    _deviceManager.OpcManager.OpcClient.RemoveGroup(mg);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Maps a priority to an OPC update rate, which OPC DA gives in milliseconds: Maximum 500,
        /// High 1000, Standard 2000, Low 10000, and UserDefined uses the user-defined interval cast to
        /// int. Any other value throws ArgumentException naming the priority, which
        /// ChangeSubscriptionPriority catches and logs.
        /// </summary>
        private static int GetCitIntervals(SubscriptionPriority priority)
        {
            switch (priority)
            {
                case SubscriptionPriority.High:
                    return 1000;
                case SubscriptionPriority.Standard:
                    return 2000;
                case SubscriptionPriority.Low:
                    return 10000;
                case SubscriptionPriority.Maximum:
                    return 500;
                case SubscriptionPriority.UserDefined:
                    return (int)PecDateTimeConverter.UserDefinedSubscriptionInterval;
                default:
                    throw new ArgumentException(priority.ToString(), "priority");
            }
        }

        #endregion
    }
}
