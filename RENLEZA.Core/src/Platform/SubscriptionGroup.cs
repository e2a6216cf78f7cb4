using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Subscriptions polled together with one priority; read values are set on the monitored data points
    /// (raising <see cref="IDataPoint.ValueChanged"/>) and passed to the registered update handler.
    /// </summary>
    public class SubscriptionGroup : ISubscriptionGroup
    {
        private readonly List<ISubscription> _subscriptions = new List<ISubscription>();
        private readonly object _syncRoot = new object();
        private bool _isActive;
        private SubscriptionPriority _priority = SubscriptionPriority.Standard;

        public SubscriptionGroup(int subscriptionGroupId)
        {
            SubscriptionGroupId = subscriptionGroupId;
        }

        public int SubscriptionGroupId { get; private set; }

        public ISubscription this[int subscriptionId]
        {
            get
            {
                lock (_syncRoot)
                {
                    var subscription = _subscriptions.FirstOrDefault(s => s.SubscriptionId == subscriptionId);
                    if (subscription == null)
                    {
                        throw new KeyNotFoundException(string.Format(CoreExceptions.InvalidSubscriptionId, subscriptionId));
                    }
                    return subscription;
                }
            }
        }

        public bool ForceKeepAlive { get; set; }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive == value)
                {
                    return;
                }
                _isActive = value;
                var handler = ActivationStatusChanged;
                if (handler != null)
                {
                    handler(this);
                }
            }
        }

        public SubscriptionPriority Priority
        {
            get { return _priority; }
            set
            {
                if (_priority == value)
                {
                    return;
                }
                var oldPriority = _priority;
                _priority = value;
                var handler = PriorityChanged;
                if (handler != null)
                {
                    handler(this, oldPriority);
                }
            }
        }

        public int Count
        {
            get
            {
                lock (_syncRoot)
                {
                    return _subscriptions.Count;
                }
            }
        }

        public DataPointHandler DataPointEventHandler { get; private set; }

        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        public event SubscriptionHandler SubscriptionAdded;
        public event SubscriptionHandler SubscriptionRemoved;
        public event SubscriptionPriorityChangeHandler PriorityChanged;
        public event SubscriptionGroupHandler ActivationStatusChanged;

        /// <exception cref="SubscriptionException">The data point is already monitored by this group.</exception>
        public void AddSubscription(ISubscription subscription)
        {
            if (subscription == null)
            {
                throw new ArgumentNullException("subscription");
            }
            lock (_syncRoot)
            {
                if (MonitorsDataPoint(subscription.MonitoredDataPoint.DataPointId))
                {
                    throw new SubscriptionException(CoreExceptions.DataPointAlreadyMonitoredBySubscriptionGroup);
                }
                _subscriptions.Add(subscription);
            }
            var handler = SubscriptionAdded;
            if (handler != null)
            {
                handler(this, subscription);
            }
        }

        public void Addsubscriptions(IEnumerable<ISubscription> subscriptions)
        {
            foreach (var subscription in subscriptions)
            {
                AddSubscription(subscription);
            }
        }

        public void RemoveSubscription(ISubscription subscription)
        {
            bool removed;
            lock (_syncRoot)
            {
                removed = _subscriptions.Remove(subscription);
            }
            var handler = SubscriptionRemoved;
            if (removed && handler != null)
            {
                handler(this, subscription);
            }
        }

        public ISubscription RemoveSubscription(int dataPointId)
        {
            var subscription = GetByDataPoint(dataPointId);
            if (subscription != null)
            {
                RemoveSubscription(subscription);
            }
            return subscription;
        }

        public ISubscription RemoveSubscription(IDataPoint dataPoint)
        {
            return RemoveSubscription(dataPoint.DataPointId);
        }

        public void Clear()
        {
            foreach (var subscription in this.ToList())
            {
                RemoveSubscription(subscription);
            }
        }

        public bool MonitorsDataPoint(int dataPointId)
        {
            return GetByDataPoint(dataPointId) != null;
        }

        public bool ContainsSubscription(int subscriptionId)
        {
            lock (_syncRoot)
            {
                return _subscriptions.Any(s => s.SubscriptionId == subscriptionId);
            }
        }

        public ISubscription GetByDataPoint(int dataPointId)
        {
            lock (_syncRoot)
            {
                return _subscriptions.FirstOrDefault(s => s.MonitoredDataPoint.DataPointId == dataPointId);
            }
        }

        public ISubscription GetByDataPoint(string qualifiedName)
        {
            lock (_syncRoot)
            {
                return _subscriptions.FirstOrDefault(s => s.MonitoredDataPoint.Descriptor.QualifiedName == qualifiedName);
            }
        }

        public void RegisterDataPointUpdateHandler(DataPointHandler eventHandler)
        {
            DataPointEventHandler = eventHandler;
        }

        public void DeregisterDataPointUpdateHandler()
        {
            DataPointEventHandler = null;
        }

        /// <summary>
        /// Creates the read request of a subscription: a successful read sets the value on the data point,
        /// any other result goes to <paramref name="errorHandler"/>.
        /// </summary>
        public DPReadRequest CreateReadRequest(ISubscription subscription, DataPointRequestHandler errorHandler)
        {
            var dataPoint = subscription.MonitoredDataPoint;
            return new DPReadRequest(dataPoint.Descriptor, subscription.SubscriptionId, (requestId, item, statusInfo) =>
            {
                if (statusInfo.Status != DataRequestStatus.Success || item == null)
                {
                    errorHandler(requestId, item, statusInfo);
                    return;
                }
                dataPoint.SetValue(item);
                OnValueUpdated(dataPoint, item);
            });
        }

        protected virtual void OnValueUpdated(IDataPoint dataPoint, IDataPointValueItem item)
        {
            var handler = DataPointEventHandler;
            if (handler != null)
            {
                handler(dataPoint, item);
            }
        }

        public IEnumerator<ISubscription> GetEnumerator()
        {
            lock (_syncRoot)
            {
                return _subscriptions.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Subscription group over all data points of a data point group; raises <see cref="DataPointsUpdated"/> on each new value.
    /// </summary>
    public class SolidSubscriptionGroup : SubscriptionGroup, ISolidSubscriptionGroup
    {
        public SolidSubscriptionGroup(int subscriptionGroupId, IDataPointGroup group, IDeviceDataProvider dataProvider)
            : base(subscriptionGroupId)
        {
            Group = group;
            DataProvider = dataProvider;
        }

        public IDataPointGroup Group { get; private set; }

        public IDeviceDataProvider DataProvider { get; private set; }

        public event EventHandler DataPointsUpdated;

        public IDataPointValueItem GetLatestValue(int dataPointId)
        {
            var subscription = GetByDataPoint(dataPointId);
            return subscription == null ? null : subscription.MonitoredDataPoint.CurrentValue;
        }

        protected override void OnValueUpdated(IDataPoint dataPoint, IDataPointValueItem item)
        {
            base.OnValueUpdated(dataPoint, item);
            var handler = DataPointsUpdated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
