/*
 * Lets a group of data points be started, watched and stopped through a subscription group from
 * DataProvider, and re-raises each of the group's updates as this object's DataPointsUpdated
 * event. Start creates and activates the group; Stop detaches, deactivates and removes it.
 * DataProvider must be set before Start.
 */
using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Common.WinForms.Parameters
{
    public class ParametersListDataPointMonitor : IDataPointGroupMonitor
    {
        ISolidSubscriptionGroup _subscriptions;

        public ISolidSubscriptionGroup SubscriptionGroup
        {
            get { return _subscriptions; }
        }

        public bool IsRunning
        {
            get
            {
                return _subscriptions != null && _subscriptions.IsActive;
            }
        }

        public IDeviceDataProvider DataProvider
        {
            get;
            set;
        }

        public void Start(IDataPointGroup group)
        {
            _subscriptions = DataProvider.CreateSolidSubscriptionGroup(group);
            _subscriptions.Priority = SubscriptionPriority.Standard;
            _subscriptions.DataPointsUpdated += SubscriptionsDataPointsUpdated;
            _subscriptions.IsActive = true;
        }

        void SubscriptionsDataPointsUpdated(object sender, EventArgs e)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            var handler = DataPointsUpdated;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public void Stop()
        {
            // Stop returns early if Start never ran or Stop already ran, so repeated calls are
            // harmless.
            if (_subscriptions == null || DataProvider == null)
            {
                return;
            }

            _subscriptions.DataPointsUpdated -= SubscriptionsDataPointsUpdated;
            _subscriptions.IsActive = false;
            DataProvider.RemoveSubscriptionGroup(_subscriptions);
            // Clearing the field makes IsRunning false.
            _subscriptions = null;
        }

        public event EventHandler DataPointsUpdated;
    }
}
