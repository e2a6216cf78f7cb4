/*
 * Adapts the generic subscription store to a PEC device. Data points on the ControlIT channel are
 * registered, validated and cancelled through the CIT handler, while other channels use the base
 * class's read-request path. Group changes are applied by the base class first and then forwarded
 * to the CIT handler. Whether a CIT failure is rethrown or only logged depends on the
 * production-environment flag. Repeated failure and invalid-read logs are throttled using
 * timestamps kept in instance fields.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Devices;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Log;

namespace RENLEZA.Devices.AC800Pec
{
    internal class PecSubscriptionHandler : SubscriptionStore
    {
        #region Constructors

        /// <summary>
        /// The base store receives GetIntervalOfPriority as its interval delegate, so each priority
        /// level maps to a fixed interval value.
        /// </summary>
        public PecSubscriptionHandler(PecDataProvider dataProvider, PecManager pecManager,
            Net.CIT.CitDataHandler citHandler)
            : base(dataProvider, new IntervalHandler(GetIntervalOfPriority))
        {
            _pecManager = pecManager;
            _citHandler = citHandler;
        }

        #endregion Constructors

        #region Methods

        #region Public methods

        public override void RemoveSubscriptions(ISubscriptionGroup group)
        {
            // The store removes the group first. A SubscriptionException from the CIT cancel is
            // logged at Error and swallowed, so that failure does not undo the removal already
            // done.
            base.RemoveSubscriptions(group);

            try
            {
                _citHandler.CancelSubscriptions(group);
            }
            catch (SubscriptionException e)
            {
                CTLog.Instance.Log(e.Message, e, System.Diagnostics.TraceEventType.Error);
            }
        }

        #endregion Public methods

        #region Protected overrides

        protected override void CreateRequest(ISubscriptionGroup parentGroup, ISubscription subscription,
            List<DPReadRequest> requests, SubscriptionPriority priority)
        {
            // The descriptor is cast directly, so any data point whose descriptor is not a
            // PecDPDescriptor fails here with an InvalidCastException.
            var sDescriptor = (PecDPDescriptor)subscription.MonitoredDataPoint.Descriptor;
            var channel = sDescriptor.DataChannel;
            switch (channel)
            {
                // ControlIT points never add entries to requests, because their values come
                // through the CIT handler. Outside a production environment, this method does
                // nothing for them, not even validation.
                case DataChannel.ControlIT:
                    if (!_pecManager.GetConfiguration().IsProductionEnvironment)
                        return;

                    try
                    {
                        // Depending on the validation, a log entry can be added.
                        _citHandler.ValidateSubscription(parentGroup, subscription);
                    }
                    catch (SubscriptionException validationException)
                    {
                        // A failed validation clears the OPC error reference for this point before
                        // deciding whether to log.
                        _pecManager.OpcManager.ResetErrorReferenceItem(subscription.MonitoredDataPoint.Descriptor.QualifiedName);

                        // We only allow a log entry every x minutes
                        var hasValidationExceptionCachedTime = _validationExceptionCache.TryGetValue(sDescriptor.DataPointId, out var validationExceptionCachedTime);
                        // A log is written only if both checks pass. More than 30 seconds must
                        // have passed since the last validation log for any point, and this point
                        // must never have been logged or last been logged over 300 seconds ago. A
                        // negative span, after the clock moves back, also passes the first check.
                        // Example: point 7 was logged at 10:00:00 and another point at 10:00:20. A
                        // new point-7 failure at 10:01:00 passes the 30 s check (40 s) but fails
                        // the 300 s check (60 s), so it is suppressed.
                        var secondsSinceLastLog = DateTime.Now.Subtract(_lastLoggedHealthCheck).TotalSeconds;
                        var secondsSinceCachedLog = DateTime.Now.Subtract(validationExceptionCachedTime).TotalSeconds;

                        if ((secondsSinceLastLog < 0 || secondsSinceLastLog > 30) &&
                            (!hasValidationExceptionCachedTime || secondsSinceCachedLog > 300))
                        {
                            var statusMessage = Net.Properties.Strings.Status_OpcSubscriptionValidationFailure;
                            statusMessage = string.Format(statusMessage, sDescriptor.QualifiedName, _pecManager.DeviceName);
                            CTLog.Instance.Log(statusMessage, validationException, System.Diagnostics.TraceEventType.Information);

                            // The same timestamp is used for the global throttle and the per-point
                            // cache entry, so both windows start together.
                            _lastLoggedHealthCheck = DateTime.Now;
                            _validationExceptionCache[sDescriptor.DataPointId] = _lastLoggedHealthCheck;
                        }
                    }
                    break;

                default:
                    // All non-ControlIT channels fall back to the base class's read-request
                    // creation.
                    base.CreateRequest(parentGroup, subscription, requests, priority);
                    break;
            }
        }

        protected override void OnGroupActivationStatusChanged(ISubscriptionGroup group)
        {
            base.OnGroupActivationStatusChanged(group);
            _citHandler.ChangeSubscriptionActivation(group);
        }

        protected override void OnGroupPriorityChanged(ISubscriptionGroup group, SubscriptionPriority oldPriority)
        {
            base.OnGroupPriorityChanged(group, oldPriority);
            _citHandler.ChangeSubscriptionPriority(group);
        }

        protected override void EvaluateGroup(ISubscriptionGroup group)
        {
            // Only groups flagged ForceKeepAlive are refreshed through the CIT handler. For all
            // other groups this override returns without any action.
            if (!group.ForceKeepAlive)
            {
                return;
            }

            _citHandler.RefreshSubscriptionGroup(group);
        }

        protected override void OnSubscriptionAdded(ISubscriptionGroup parentGroup, ISubscription subscription)
        {
            // Only ControlIT points are registered with the CIT handler; other channels need
            // nothing beyond the base bookkeeping.
            base.OnSubscriptionAdded(parentGroup, subscription);
            var sDescriptor = (PecDPDescriptor)subscription.MonitoredDataPoint.Descriptor;

            switch (sDescriptor.DataChannel)
            {
                case DataChannel.ControlIT:
                    // We should have a subscription for this data point
                    try
                    {
                        _citHandler.AddSubscription(parentGroup, subscription);
                    }
                    catch (SubscriptionException opcException)
                    {
                        // In production, a failed registration is logged at Verbose and the
                        // subscription stays in the store. Otherwise the exception is rethrown
                        // with its original stack.
                        if (!_pecManager.GetConfiguration().IsProductionEnvironment)
                            throw;

                        var statusMessage = Net.Properties.Strings.OpcAddSubscriptionFailure;
                        statusMessage = string.Format(statusMessage, sDescriptor.QualifiedName, _pecManager.DeviceName);
                        CTLog.Instance.Log(statusMessage, opcException, System.Diagnostics.TraceEventType.Verbose);
                    }
                    break;
            }
        }

        protected override void OnSubscriptionRemoved(ISubscriptionGroup parentGroup, ISubscription subscription)
        {
            // Mirrors OnSubscriptionAdded: the base removal runs first, then the CIT removal. A
            // failure is rethrown outside production, and in production it is logged at Error.
            base.OnSubscriptionRemoved(parentGroup, subscription);

            var sDescriptor = (PecDPDescriptor)subscription.MonitoredDataPoint.Descriptor;
            switch (sDescriptor.DataChannel)
            {
                case DataChannel.ControlIT:
                    // We should have a subscription for this data point
                    try
                    {
                        _citHandler.RemoveSubscription(parentGroup, subscription);
                    }
                    catch (SubscriptionException opcException)
                    {
                        if (!_pecManager.GetConfiguration().IsProductionEnvironment)
                            throw;

                        CTLog.Instance.Log(opcException.Message, opcException, System.Diagnostics.TraceEventType.Error);
                    }
                    break;
            }
        }

        protected override void HandleInvalidResult(IDataPoint dataPoint, IDataPointValueItem valueItem, DataRequestInfo statusInfo)
        {
            // Invalid results that arrive before the manager is initialized are ignored without
            // logging.
            if (!_pecManager.IsInitialized)
                return;

            // The source id selects which connection is checked. Sources other than "OPC" and
            // "M/S" go straight to logging.
            var channel = dataPoint.Descriptor.SourceId;

            // This is the usual situation during startup or shutdown. 
            switch (channel)
            {
                case "OPC":
                    // The method returns when the connection status is anything other than
                    // Disconnected, so logging continues only while that connection is down. For
                    // OPC, the point's error reference is also cleared.
                    if (_pecManager.GetConnectionStatus("OPC") != RENLEZA.Core.Platform.Devices.ConnectionStatus.Disconnected)
                        return;

                    _pecManager.OpcManager.ResetErrorReferenceItem(dataPoint.Descriptor.QualifiedName);
                    break;

                case "M/S":
                    if (_pecManager.GetConnectionStatus("M/S") != RENLEZA.Core.Platform.Devices.ConnectionStatus.Disconnected)
                        return;
                    break;
            }

            // The value shown in the message is null when no value item was supplied.
            var dataPointValue = valueItem?.Value;
            var devName = _pecManager.DeviceName;
            var logLevel = System.Diagnostics.TraceEventType.Verbose; // For notifications "Warning" is used

            // Messages are normally Verbose. At most one is raised to Warning per 300 seconds, and
            // a negative span after a clock change also qualifies.
            var secondsSinceLastLog = DateTime.Now.Subtract(_lastLoggedInvalidReadResult).TotalSeconds;
            if (secondsSinceLastLog > 300 || secondsSinceLastLog < 0)
            {
                logLevel = System.Diagnostics.TraceEventType.Warning;
                _lastLoggedInvalidReadResult = DateTime.Now;
            }

            var message = string.Format(Net.Properties.Strings.DataRequestFailed, devName,
                dataPoint.Descriptor.Name, statusInfo.Status, dataPointValue, statusInfo.GetFormattedStatusString());

            CTLog.Instance.Log(message, logLevel);
        }

        #endregion Protected overrides

        #region Private methods

        /// <summary>
        /// Maximum gives the shortest interval (100) and Minimum the longest (60000). UserDefined
        /// is read from a static converter setting each time, and unknown enum values throw
        /// ArgumentException.
        /// </summary>
        private static double GetIntervalOfPriority(SubscriptionPriority priority)
        {
            switch (priority)
            {
                case SubscriptionPriority.High:
                    return 500d;
                case SubscriptionPriority.Standard:
                    return 1000d;
                case SubscriptionPriority.Low:
                    return 10000d;
                case SubscriptionPriority.Minimum:
                    return 60000d;
                case SubscriptionPriority.Maximum:
                    return 100d;
                case SubscriptionPriority.UserDefined:
                    return Net.PecTime.PecDateTimeConverter.UserDefinedSubscriptionInterval;
                default:
                    throw new ArgumentException(priority.ToString(), "priority");
            }
        }

        #endregion Private methods

        #endregion Methods

        #region Fields

        private static IntervalHandler _intervalHandler;
        private readonly Net.CIT.CitDataHandler _citHandler;
        private readonly PecManager _pecManager;

        #region Cached Field Valiables For Audit
        /// <summary>
        /// Keyed by DataPointId; it gains one entry for each distinct point whose validation
        /// failure has been logged.
        /// </summary>
        private readonly Dictionary<int, DateTime> _validationExceptionCache = new Dictionary<int, DateTime>();
        /// <summary>
        /// Starting five minutes in the past lets the first validation failure pass the 30-second
        /// check at once.
        /// </summary>
        private DateTime _lastLoggedHealthCheck = DateTime.Now.AddMinutes(-5);
        /// <summary>
        /// Starting an hour in the past makes the first invalid read result log at Warning level.
        /// </summary>
        private DateTime _lastLoggedInvalidReadResult = DateTime.Now.AddHours(-1);
        #endregion


        #endregion Fields
    }
}
