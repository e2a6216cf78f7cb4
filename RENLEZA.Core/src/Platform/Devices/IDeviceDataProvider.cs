using RENLEZA.Core.Devices.DataAccess;
using System;
using System.Collections.Generic;

namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Interface of a <see cref="IDeviceDataProvider"/> to provide standardized tasks performed on data points.
  /// </summary>
  public interface IDeviceDataProvider : IDisposable
  {
    #region Events

    /// <summary>
    /// Event handler for StoreSignalsOnFlashAsync result return event.
    /// </summary>
    event EventHandler SignalsOnFlashStoredEvent;

    #endregion Events

    #region Properties

    /// <summary>
    /// Gets the id of the device this provider belongs to.
    /// </summary>
    string DeviceId { get; }

    /// <summary>
    /// Gets device specific information associated with the device this provider belongs to.
    /// </summary>
    IDeviceInformation DeviceInformation { get; }

    /// <summary>
    /// Gets a list of tags, providing titles to subscription types.
    /// </summary>
    List<string> Tags { get; }

    #endregion Properties

    #region Methods

    #region Subscription Handling

    /// <summary>
    /// Creates a subscription for the given data point id (<see cref="ISubscription.MonitoredDataPoint"/>) without subscribing to updates and not adding it to any <see cref="ISubscriptionGroup" />.
    /// </summary>
    /// <param name="dataPointId"></param>
    /// <returns></returns>
    ISubscription CreateSubscription(int dataPointId);

    /// <summary>
    /// Creates a subscription for the given data point (<see cref="ISubscription.MonitoredDataPoint"/>) without subscribing to updates and not adding it to any <see cref="ISubscriptionGroup" />.
    /// </summary>
    /// <param name="dataPoint"></param>
    /// <returns></returns>
    ISubscription CreateSubscription(IDataPoint dataPoint);

    /// <summary>
    /// Creates a device category specific subscription list to provide multiple subscriptions.
    /// </summary>
    /// <returns></returns>
    ISubscriptionGroup CreateSubscriptionGroup();

    /// <summary>
    /// Creates a subscription list containing values for all data points the given <paramref name="group" /> and all child groups' members.
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    ISolidSubscriptionGroup CreateSolidSubscriptionGroup(IDataPointGroup group);

    /// <summary>
    /// Removes a given subscription list from the internal subscription list containing all the observed values.
    /// </summary>
    /// <param name="subscriptions"></param>
    void RemoveSubscriptionGroup(ISubscriptionGroup subscriptions);

    /// <summary>
    /// Gets a descriptor for a given data point that depicts various available metadata.
    /// </summary>
    /// <param name="dataPointId"></param>
    /// <returns></returns>
    IDataPointDescriptor GetDescriptor(int dataPointId);

    /// <summary>
    /// Retrieves a data point from its id.
    /// </summary>
    /// <param name="dataPointId">The data point id</param>
    /// <returns>The data point if it was found.</returns>
    /// <exception cref="ArgumentOutOfRangeException">The data point id is out of the supported range.</exception>
    IDataPoint GetDataPoint(int dataPointId);

    IEnumerable<IDataPoint> GetDataPoints(IEnumerable<int> dataPointIds, bool queryValue = false);
    IEnumerable<IDataPoint> TryGetDataPoints(IEnumerable<int> dataPointIds, bool queryValue = false);

    /// <summary>
    /// Retrieves a data point with possibly pre-fetched value.
    /// </summary>
    /// <param name="dataPointId">The data point id.</param>
    /// <param name="queryValue">When set to <c>true</c>, the device will fetch the value of this data point appropriately before returning the data point. When 
    /// set to <c>false</c>, the current value of the data point will be undefined until it is read from the device.</param>
    /// <returns>The data point if it was found.</returns>
    /// <exception cref="ArgumentOutOfRangeException">The data point id is out of the supported range.</exception>
    IDataPoint GetDataPoint(int dataPointId, bool queryValue);

    bool RefreshDataPoint(IDataPoint dataPoint);

    #endregion Subscription Handling

    #region Asynchronous Read

    /// <summary>
    /// Reads a single data-point asynchronously.
    /// </summary>
    /// <param name="dataPointId">The data point id to read.</param>
    /// <param name="callback"></param>
    /// <returns></returns>
    bool ReadDataPointValue(int dataPointId, DataPointRequestHandler callback);

    /// <summary>
    /// Reads a data-point value asynchronously with a specific data read request.
    /// </summary>
    /// <param name="readRequest"></param>
    /// <returns></returns>
    bool ReadDataPointValue(DPReadRequest readRequest);

    /// <summary>
    /// Reads multiple data-point value asynchronously with a specific data read request.
    /// </summary>
    /// <param name="readRequests"></param>
    /// <returns></returns>
    bool ReadDataPointValues(IEnumerable<DPReadRequest> readRequests);

    #endregion Asynchronous Read

    #region Asynchronous Write

    /// <summary>
    /// Writes a new value to a data point.
    /// </summary>
    /// <param name="writeRequest"></param>
    /// <returns></returns>
    bool WriteDataPoint(DPWriteRequest writeRequest);

    /// <summary>
    /// Writes new values to a multiple data points.
    /// </summary>
    /// <param name="writeRequests"></param>
    /// <returns></returns>
    bool WriteDataPoints(IEnumerable<DPWriteRequest> writeRequests);

    #endregion Asynchronous Write

    #region Synchronous Write

    /// <summary>
    /// Writes a value to a given data point.
    /// </summary>
    /// <param name="dataPoint"></param>
    /// <param name="dataPointValue"></param>
    /// <returns></returns>
    bool WriteDataPoint(IDataPoint dataPoint, object dataPointValue);

    /// <summary>
    /// Writes a value to a data point for which only the descriptor is known.
    /// </summary>
    /// <param name="descriptor"></param>
    /// <param name="dataPointValue"></param>
    /// <returns></returns>
    bool WriteDataPoint(IDataPointDescriptor descriptor, object dataPointValue);

    #endregion Synchronous Write

    /// <summary>
    /// Returns the data point group that has its <see cref="IDataPointGroup.GroupId">Id set to 0</see>. This is the virtual root group under which all <see cref="IDataPointGroup.ChildGroups">top level data point groups</see> are. Can be null.
    /// </summary>
    /// <returns></returns>
    IDataPointGroup GetVirtualRootGroup();

    /// <summary>
    /// Retrieves a data point group from the store, returns <c>null</c> if not found.
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    IDataPointGroup GetGroup(int groupId);

    /// <summary>
    /// Stores the signals on the device's flash asynchronously, the result is reported via <see cref="SignalsOnFlashStoredEvent"/>.
    /// </summary>
    void StoreSignalsOnFlashAsync();

    /// <summary>
    /// Retrieves a descriptive text for a given data point.
    /// </summary>
    /// <param name="descriptor"></param>
    /// <returns></returns>
    string GetDataPointDescription(IDataPointDescriptor descriptor);

    IEnumerable<IDataPointDescriptor> GetDescriptors(IEnumerable<int> dataPointIds, bool @throw = true);

    /// <summary>
    /// Counts the descriptors matching the given ids and their total number of contained data points.
    /// </summary>
    /// <param name="dataPointIds"></param>
    /// <returns></returns>
    int CountDescriptors(IEnumerable<int> dataPointIds);

    #region Properties

    /// <summary>
    /// Gets the provider that provides information about this device.
    /// </summary>
    IDataPointMetaDataProvider DataStore { get; }

    #endregion Properties

    #endregion Methods
  }
}
