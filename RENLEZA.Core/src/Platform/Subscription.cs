using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Platform.DataPoints;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Represents the set of information generally required to function as a subscriber to 
    /// another RENLEZA device.  Provides a baseline interface for accessing subscription data
    /// as well as modifying the subscription.
    /// </summary>
    class Subscription : ISubscription 
    {
        private readonly int _subscriptionId;
        private readonly IDataPoint _monitoredDataPoint;

        /// <summary>
        /// Identifier for this subscription
        /// </summary>
        public int SubscriptionId
        {
            get { return _subscriptionId; }
        }

        /// <summary>
        /// <see cref="IDataPoint"/> for which data is collected.
        /// </summary>
        public IDataPoint MonitoredDataPoint
        {
            get { return _monitoredDataPoint; }
        }

        public Subscription(int subscriptionId, IDataPoint monitoredDataPoint)
        {
            _subscriptionId = subscriptionId;
            _monitoredDataPoint = monitoredDataPoint;
        }
    }
}
