using System;
using System.Collections.Generic;

namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Handler for subscription group notifications.
  /// </summary>
  /// <param name="group"></param>
  public delegate void SubscriptionGroupHandler(ISubscriptionGroup group);

  /// <summary>
  /// Handler for subscriptions added to or removed from a group.
  /// </summary>
  /// <param name="parentGroup"></param>
  /// <param name="subscription"></param>
  public delegate void SubscriptionHandler(ISubscriptionGroup parentGroup, ISubscription subscription);

  /// <summary>
  /// Handler for priority changes of a subscription group.
  /// </summary>
  /// <param name="group"></param>
  /// <param name="oldPriority"></param>
  public delegate void SubscriptionPriorityChangeHandler(ISubscriptionGroup group, SubscriptionPriority oldPriority);

  /// <summary>
  /// Specifies the refresh priority of a subscription group.
  /// </summary>
  public enum SubscriptionPriority
  {
    Standard = 0,
    Low = 1,
    Minimum = 2,
    Maximum = 3,
    UserDefined = 4,
    High = 5
  }

  /// <summary>
  /// A subscription monitoring a single data point.
  /// </summary>
  public interface ISubscription
  {
    /// <summary>
    /// Gets the id of the subscription.
    /// </summary>
    int SubscriptionId { get; }

    /// <summary>
    /// Gets the monitored data point.
    /// </summary>
    IDataPoint MonitoredDataPoint { get; }
  }

  /// <summary>
  /// A group of subscriptions that are refreshed together.
  /// </summary>
  public interface ISubscriptionGroup : IEnumerable<ISubscription>
  {
    int SubscriptionGroupId { get; }

    ISubscription this[int subscriptionId] { get; }

    bool ForceKeepAlive { get; set; }

    bool IsActive { get; set; }

    SubscriptionPriority Priority { get; set; }

    int Count { get; }

    DataPointHandler DataPointEventHandler { get; }

    object SyncRoot { get; }

    event SubscriptionHandler SubscriptionAdded;
    event SubscriptionHandler SubscriptionRemoved;
    event SubscriptionPriorityChangeHandler PriorityChanged;
    event SubscriptionGroupHandler ActivationStatusChanged;

    void AddSubscription(ISubscription subscription);

    void RemoveSubscription(ISubscription subscription);

    ISubscription RemoveSubscription(int dataPointId);

    ISubscription RemoveSubscription(IDataPoint dataPoint);

    void Clear();

    bool MonitorsDataPoint(int dataPointId);

    bool ContainsSubscription(int subscriptionId);

    ISubscription GetByDataPoint(int dataPointId);

    ISubscription GetByDataPoint(string qualifiedName);

    void RegisterDataPointUpdateHandler(DataPointHandler eventHandler);

    void DeregisterDataPointUpdateHandler();

    RENLEZA.Core.Devices.DataAccess.DPReadRequest CreateReadRequest(ISubscription subscription, RENLEZA.Core.Devices.DataAccess.DataPointRequestHandler errorHandler);
  }

  /// <summary>
  /// A subscription group that holds the values of all data points of a data point group.
  /// </summary>
  public interface ISolidSubscriptionGroup : ISubscriptionGroup
  {
    /// <summary>
    /// Raised when the data points were updated.
    /// </summary>
    event EventHandler DataPointsUpdated;

    /// <summary>
    /// Gets the latest value of the given data point.
    /// </summary>
    /// <param name="dataPointId"></param>
    /// <returns></returns>
    IDataPointValueItem GetLatestValue(int dataPointId);
  }
}
