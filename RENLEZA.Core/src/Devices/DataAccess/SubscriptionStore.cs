#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using RENLEZA.Core.Devices;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.ResourceData;

#endregion

namespace RENLEZA.Core.Devices.DataAccess
{
  #region Usings

  #endregion

  /// <summary>
  /// Class to handle storing and serving data point subscriptions.
  /// </summary>
  /// <remarks>
  /// <para>
  /// Subscription groups inserted into a <see cref="SubscriptionStore"/> are
  /// periodically updated, depending on a group's priority. This class
  /// allows for the asynchronous update of data points.
  /// The update takes place within a separat thread that is started once a subscription is added.
  /// </para>
  /// <para>
  /// Once all subscription groups have been removed, the worker thread stops performing updates.
  /// A new thread will be started once a new subscription is added.
  /// </para>
  /// </remarks>
  public abstract class SubscriptionStore : IDisposable
  {
    #region Fields

    private readonly IDeviceDataProvider _dataProvider;

    /// <summary>
    /// The subscriptions known to this store, keyed by their subscription id.
    /// </summary>
    protected readonly SortedDictionary<int, ISubscription> Subscriptions =
      new SortedDictionary<int, ISubscription>();

    private readonly int _maxPriorityInterval;

    /// <summary>
    /// Holds the ratio of the priority interval to the maximum priority interval.
    /// This one is used to determine wether to update this priority or not.
    /// </summary>
    private readonly int _standardPriorityMultiply;

    private readonly int _lowPriorityMultiply;

    private readonly int _minPriorityMultiply;

    private readonly SubscriptionGroupCollection _subscriptionGroups =
      new SubscriptionGroupCollection();

    private readonly SubscriptionGroupCollection _groupBuffer = new SubscriptionGroupCollection();

    // This is by no means an optimal solution, however it is a lot safer than the current approach and
    // it is not expected that there will be many subscription groups or data points in a specific
    // ICTDeviceService (only a linear loss of performance)
    protected readonly object SyncRoot = new object();

    private bool _performSubscriptions;
    private int _storeEntryId;
    private DateTime _lastLoggedReadRefusedTime = DateTime.UtcNow.AddHours(-1);

    /// <summary>The thread that performs the status updates on data points.</summary>
    private Thread _subscriptionThread;

    private readonly IntervalHandler _intervalHandler;
    private bool _disposed;

    #endregion

    #region Methods

    protected SubscriptionStore(IDeviceDataProvider deviceDataProvider, IntervalHandler intervalHandler)
    {
      _intervalHandler = intervalHandler;
      _maxPriorityInterval = (int) intervalHandler(SubscriptionPriority.Maximum);
      _standardPriorityMultiply = (int) intervalHandler(SubscriptionPriority.Standard) / _maxPriorityInterval;
      _lowPriorityMultiply = (int) intervalHandler(SubscriptionPriority.Low)/_maxPriorityInterval;
      _minPriorityMultiply = (int) intervalHandler(SubscriptionPriority.Minimum)/_maxPriorityInterval;
      _dataProvider = deviceDataProvider;
    }

    private int UserDefinedPriorityMultiply
    {
      get { return UserDefinedInterval/_maxPriorityInterval; }
    }

    private int UserDefinedInterval
    {
      get
      {
        int retVal = int.MaxValue;
        double interval = _intervalHandler(SubscriptionPriority.UserDefined);
        if(interval < int.MaxValue)
        {
          retVal = Convert.ToInt32(interval);
        }
        return retVal;
      }
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Creates a new subscription group within this subscription store.
    /// </summary>
    /// <returns></returns>
    public ISubscriptionGroup CreateSubscriptionGroup()
    {
      ISubscriptionGroup instance =
        new SubscriptionGroup(GetSubscriptionId()) {IsActive = false};
      HandleNewGroup(instance);

      return instance;
    }

    internal SolidSubscriptionGroup CreateSolidSubscriptionGroup(IDataPointGroup group, IDeviceDataProvider dataProvider)
    {
      SolidSubscriptionGroup instance = new SolidSubscriptionGroup(GetSubscriptionId(), group, dataProvider) { IsActive = false };
      HandleNewGroup(instance);

      return instance;
    }

    private void HandleNewGroup(ISubscriptionGroup group)
    {
      if (_performSubscriptions)
      {
        lock (_groupBuffer)
        {
          _groupBuffer.Add(group);
        }
      }
      else
      {
        lock (_groupBuffer)
        {
          _subscriptionGroups.Add(group);
        }
      }
      // suscribe to group events in order to be able to always use the correct
      // informations by querying instead of keeping track of all groups
      group.SubscriptionAdded += OnSubscriptionAdded;
      group.SubscriptionRemoved += OnSubscriptionRemoved;
      group.ActivationStatusChanged += OnGroupActivationStatusChanged;
      group.PriorityChanged += OnGroupPriorityChanged;
    }

    /// <summary>
    /// Adds a subscription to the <see cref="SubscriptionStore"/> and starts the subscription thread, if this
    /// class is not subscribing currently
    /// </summary>
    /// <param name="subscription">An <see cref="Subscription"/> to watch</param>
    /// <remarks>
    /// If the subscription could not be added, this method will throw an <see cref="SubscriptionException"/>.
    /// This may occur if the same subscription is registered twice (direclty or within nested groups).
    /// </remarks>
    private void AddSubscription(ISubscription subscription)
    {
      lock (Subscriptions)
      {
        if (Subscriptions.ContainsKey(subscription.SubscriptionId))
        {
          var msg = CoreExceptions.SubscriptionAlreadyMonitored;
          msg = String.Format(msg, subscription.SubscriptionId, subscription.MonitoredDataPoint.DataPointId);
          throw new SubscriptionException(msg);
        }

        Subscriptions[subscription.SubscriptionId] = subscription;
      }
      lock (SyncRoot)
      {
        if (!_performSubscriptions)
        {
          StartSubscriptionThread();
        }
      }
    }

    /// <summary>
    /// Removes a subscription group from this subscription store.
    /// </summary>
    /// <param name="group">The subscription group to remgove.</param>
    public virtual void RemoveSubscriptions(ISubscriptionGroup group)
    {
      if (group == null)
        throw new ArgumentNullException("group");

      lock (_groupBuffer)
      {
        if (!_subscriptionGroups.Remove(group))
        {
          if (_groupBuffer.Contains(group.SubscriptionGroupId))
          {
            _groupBuffer.Remove(group.SubscriptionGroupId);
          }
          else
          {
            string msg = CoreExceptions.InvalidSubscriptionGroupId;
            msg = String.Format(msg, group.SubscriptionGroupId);
            CTLog.Instance.Log(new SubscriptionException(msg));
            return;
          }
        }
        // remove events in order to avoid keeping unused objects alive
        group.SubscriptionAdded -= OnSubscriptionAdded;
        group.SubscriptionRemoved -= OnSubscriptionRemoved;
        group.ActivationStatusChanged -= OnGroupActivationStatusChanged;
        group.PriorityChanged -= OnGroupPriorityChanged;

        group.IsActive = false;
        foreach (ISubscription subscription in group)
        {
          lock (Subscriptions)
          {
            Subscriptions.Remove(subscription.SubscriptionId);
          }
        }
        if (_groupBuffer.Count == 0 && _subscriptionGroups.Count == 0)
        {
          _performSubscriptions = false;
        }
      }
    }

    private int GetSubscriptionId()
    {
      lock (SyncRoot)
      {
        return _storeEntryId += 1;
      }
    }

    protected virtual void OnSubscriptionAdded(ISubscriptionGroup parentGroup, ISubscription subscription)
    {
      AddSubscription(subscription);
    }

    protected virtual void OnSubscriptionRemoved(ISubscriptionGroup parentGroup, ISubscription subscription)
    {
      lock (Subscriptions)
      {
        Subscriptions.Remove(subscription.SubscriptionId);
      }
    }

    protected virtual void OnGroupPriorityChanged(ISubscriptionGroup group, SubscriptionPriority oldPriority)
    {
    }

    protected virtual void OnGroupActivationStatusChanged(ISubscriptionGroup group)
    {
    }

    /// <summary>
    /// Starts the subscription thread that manages the updates of group priorities.
    /// </summary>
    protected virtual void StartSubscriptionThread()
    {
      if (_subscriptionThread != null)
      {
        _performSubscriptions = false;
        _subscriptionThread.Join();
      }
      _performSubscriptions = true;

      _subscriptionThread = new Thread(delegate()
      {
        DateTime targetTime = DateTime.UtcNow;
        int threadSleepTime = _maxPriorityInterval;
        // the common multiplier including standard, low, and minimum subscription intervals
        int commonPriorityMultiplier = _standardPriorityMultiply*_lowPriorityMultiply*_minPriorityMultiply;
        int maxPriorityMultiplyCounter = 0;
        int userDefinedPriorityMultiplyCounter = 0;
        while (_performSubscriptions && !_disposed)
        {
          if (_groupBuffer.Count > 0)
          {
            lock (_groupBuffer)
            {
              _subscriptionGroups.AddRange(_groupBuffer);
              _groupBuffer.Clear();
            }
          }

          maxPriorityMultiplyCounter = ++maxPriorityMultiplyCounter%commonPriorityMultiplier;
          userDefinedPriorityMultiplyCounter = ++userDefinedPriorityMultiplyCounter % UserDefinedPriorityMultiply;
          List<ISubscriptionGroup> groups = new List<ISubscriptionGroup>();
          lock (_groupBuffer)
          {
            for (int i = 0; i < _subscriptionGroups.Count; i++)
            {
              groups.Add(_subscriptionGroups.GetByIndex(i));
            }
          }
          for (int i = 0; i < groups.Count; i++)
          {
            ISubscriptionGroup group = groups[i];
            if (group != null)
            {
              if (group.IsActive)
              {
                switch (group.Priority)
                {
                  case SubscriptionPriority.Standard:
                    if (maxPriorityMultiplyCounter%_standardPriorityMultiply != 0)
                    {
                      continue;
                    }
                    break;
                  case SubscriptionPriority.Low:
                    if (maxPriorityMultiplyCounter%_lowPriorityMultiply != 0)
                    {
                      continue;
                    }
                    break;
                  case SubscriptionPriority.Minimum:
                    if (maxPriorityMultiplyCounter%_minPriorityMultiply != 0)
                    {
                      continue;
                    }
                    break;
                  case SubscriptionPriority.UserDefined:
                    if (userDefinedPriorityMultiplyCounter % UserDefinedPriorityMultiply != 0)
                    {
                      continue;
                    }
                    break;
                }
                List<DPReadRequest> requests;
                lock (group.SyncRoot)
                {
                  EvaluateGroup(group);
                  requests = new List<DPReadRequest>(group.Count);
                  foreach (ISubscription subscription in group)
                  {
                    CreateRequest(group, subscription, requests, group.Priority);
                  }
                }
                if (requests.Count != 0 && !_dataProvider.ReadDataPointValues(requests))
                {
                  TraceEventType traceEventType = TraceEventType.Verbose;
                  int secondsLogLastLogged = (int)DateTime.UtcNow.Subtract(_lastLoggedReadRefusedTime).TotalSeconds;
                  if (secondsLogLastLogged > 300 || secondsLogLastLogged < 0)
                  {
                    traceEventType = TraceEventType.Warning;
                    _lastLoggedReadRefusedTime = DateTime.UtcNow;
                  }
                  string msg = Strings.SubscriptionReadRequestDenied;
                  msg = String.Format(msg, _dataProvider.DeviceInformation.DeviceName);
                  CTLog.Instance.Log(msg, traceEventType);
                  break;
                }
              }
            }
          }

          targetTime = targetTime.AddMilliseconds(threadSleepTime);
          TimeSpan timeSpan = targetTime.Subtract(DateTime.UtcNow);
          if (timeSpan.TotalMilliseconds < 0 || timeSpan.TotalMilliseconds > threadSleepTime)
          {
            targetTime = DateTime.UtcNow.AddMilliseconds(threadSleepTime);
            Thread.Sleep(threadSleepTime);
          }
          else
          {
            Thread.Sleep((int)timeSpan.TotalMilliseconds);
          }
        }
      });
      _subscriptionThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
      _subscriptionThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
      _subscriptionThread.Name = "Subscription Request Thread";
      _subscriptionThread.IsBackground = true;
      _subscriptionThread.Priority = ThreadPriority.BelowNormal;
      _subscriptionThread.Start();
    }

    protected abstract void EvaluateGroup(ISubscriptionGroup @group);

    protected virtual void CreateRequest(ISubscriptionGroup parentGroup, ISubscription subscription, List<DPReadRequest> requests, SubscriptionPriority priority)
    {
      if (_disposed)
      {
        return;
      }
      DPReadRequest wrappedRequest = parentGroup.CreateReadRequest(subscription, HandleInvalidResult);
      DPGroupReadRequest request = new DPGroupReadRequest(wrappedRequest.Descriptor, wrappedRequest.RequestId, (subscriptionId, item, statusInfo) =>
      {
        ISubscription sub;
        bool successful;
        lock (Subscriptions)
        {
          successful = Subscriptions.TryGetValue(subscriptionId, out sub);
        }
        //Check whether the subscription has been removed in the meantime.
        if (!successful)
        {
          return;
        }
        wrappedRequest.Callback(subscriptionId, item, statusInfo);
      });
      requests.Add(request);
    }

    protected abstract void HandleInvalidResult(IDataPoint dataPoint, IDataPointValueItem valueItem, DataRequestInfo statusInfo);

    private void HandleInvalidResult(int subscriptionId, IDataPointValueItem valueItem,
                                     DataRequestInfo statusInfo)
    {
      ISubscription sub;
      bool successful;
      lock (Subscriptions)
      {
        successful = Subscriptions.TryGetValue(subscriptionId, out sub);
      }
      if (!successful)
      {
        return;
      }
      HandleInvalidResult(sub.MonitoredDataPoint, valueItem, statusInfo);
    }

    /// <summary>
    /// Creates a new subscription within this store.
    /// </summary>
    /// <param name="dataPoint">The data point to monitor.</param>
    /// <returns>A new subscription object</returns>
    public ISubscription CreateSubscription(IDataPoint dataPoint)
    {
      return new Subscription(GetSubscriptionId(), dataPoint);
    }

    /// <summary>
    /// Creates new subscriptions within this store.
    /// </summary>
    /// <param name="dataPoints">A list of data points to monitor.</param>
    /// <returns>The new subscription objects</returns>
    public IEnumerable<ISubscription> CreateSubscriptions(IEnumerable<IDataPoint> dataPoints)
    {
      lock (SyncRoot)
      {
        return new List<ISubscription>(dataPoints.Select(CreateSubscription));
      }
    }

    #endregion

    #region IDisposable members

    ~SubscriptionStore()
    {
      _disposed = true;
    }

    /// <summary>
    /// Releases all managed and unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      _disposed = true;
      lock (SyncRoot)
      {
        try
        {
          if (_subscriptionThread != null)
          {
            _subscriptionThread.Join();
          }
        }
        catch (Exception exc)
        {
          CTLog.Instance.Log(exc);
        }
      }

      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
