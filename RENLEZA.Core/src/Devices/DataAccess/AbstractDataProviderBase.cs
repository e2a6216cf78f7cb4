using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Core.Devices.DataAccess
{
    public abstract class AbstractDataProviderBase : IDeviceDataProvider
    {
        #region Private Fields

        IDeviceInformation _deviceInfo;
        IDataPointMetaDataProvider _dataStore;
        DataPointRepository _repository;
        SubscriptionStore _subscriptionStore;
        int _requestId;

        // to keep track of whether Dispose has been called   
        bool _disposed;

        #endregion

        #region Events

        public event EventHandler SignalsOnFlashStoredEvent;

        #endregion

        #region Properties

        [Browsable(false)]
        public IDataPointMetaDataProvider DataStore
        {
            get { return _dataStore; }
        }

        public string DeviceId
        {
            get { return DeviceInformation.DeviceId; }
        }

        [Browsable(false)]
        public IDeviceInformation DeviceInformation
        {
            get { return _deviceInfo; }
        }

        /// <summary>
        /// Gets a list of tags specified in DataPointConfiguration. This list 
        /// can be used to limit the results of the data provider to a set of 
        /// data point ids which is specified in the tags.
        /// </summary>
        [Browsable(false)]
        public List<string> Tags
        {
            get { return _dataStore.Tags; }
        }

        /// <summary>
        /// A flag to indicate whether the object has been disposed or not.
        /// </summary>
        protected bool Disposed
        {
            get { return _disposed; }
        }

        #endregion

        #region Methods

        #region Initialization

        protected void Init(IDeviceInformation deviceInformation,
                            IDataPointMetaDataProvider metaDataStore,
                            SubscriptionStore subscriptionHandler)
        {
            _deviceInfo = deviceInformation;
            _dataStore = metaDataStore;
            _subscriptionStore = subscriptionHandler;
            _repository = new DataPointRepository(this);
        }

        #endregion

        #region Subscription Management

        public ISubscription CreateSubscription(int dataPointId)
        {
            var dataPoint = GetDataPoint(dataPointId, false);
            return CreateSubscription(dataPoint);
        }

        public ISubscription CreateSubscription(IDataPoint dataPoint)
        {
            if (dataPoint == null)
            {
                throw new ArgumentNullException("dataPoint");
            }

            return _subscriptionStore.CreateSubscription(dataPoint);
        }

        public ISubscriptionGroup CreateSubscriptionGroup()
        {
            return _subscriptionStore.CreateSubscriptionGroup();
        }

        public ISolidSubscriptionGroup CreateSolidSubscriptionGroup(IDataPointGroup group)
        {
            var solidGroup = _subscriptionStore.CreateSolidSubscriptionGroup(group, this);
            solidGroup.Addsubscriptions(_subscriptionStore
                                            .CreateSubscriptions(GetDataPoints(group.DataPointDescriptors, false)));

            return solidGroup;
        }

        public void RemoveSubscriptionGroup(ISubscriptionGroup subscriptions)
        {
            _subscriptionStore.RemoveSubscriptions(subscriptions);
        }

        #endregion

        #region DataPoint Metadata Requests

        [SuppressMessage("Microsoft.Design", "CA1031")]
        public IDataPointDescriptor GetDescriptor(int dataPointId)
        {
            try
            {
                return _dataStore.GetDataPoint(dataPointId);
            }
            catch (InvalidDataPointException exp)
            {
                var msg = CoreExceptions.InvalidDataPointId;
                msg = string.Format(msg, dataPointId);
                throw new InvalidDataPointException(dataPointId, msg, exp);
            }
        }

        public IDataPoint GetDataPoint(int dataPointId)
        {
            return GetDataPoint(dataPointId, true);
        }

        public IDataPoint GetDataPoint(int dataPointId, bool queryValue)
        {
            var descriptor = GetDescriptor(dataPointId);
            return GetDataPoint(descriptor, queryValue);
        }

        private IDataPoint GetDataPoint(IDataPointDescriptor descriptor, bool queryValue)
        {
            var dataPoint = new DataPoint(descriptor);

            if (queryValue)
            {
                RefreshDataPoint(dataPoint);
            }

            return dataPoint;
        }

        public IEnumerable<IDataPoint> GetDataPoints(IEnumerable<int> dataPointIds,
                                                     bool queryValue = false)
        {
            return GetDataPoints(GetDescriptors(dataPointIds), queryValue);
        }

        public IEnumerable<IDataPoint> TryGetDataPoints(IEnumerable<int> dataPointIds,
                                                        bool queryValue = false)
        {
            return GetDataPoints(GetDescriptors(dataPointIds, false), queryValue);
        }

        private IEnumerable<IDataPoint> GetDataPoints(IEnumerable<IDataPointDescriptor> descriptors,
                                                      bool queryValue)
        {
            return descriptors
                .Select(descriptor => GetDataPoint(descriptor, queryValue));
        }

        public bool RefreshDataPoint(IDataPoint dataPoint)
        {
            return _repository.RequestDataPoint(dataPoint);
        }

        public bool ReadDataPointValue(int dataPointId, DataPointRequestHandler callback)
        {
            var descriptor = GetDescriptor(dataPointId);
            return ReadDataPointValue(new DPReadRequest(descriptor, dataPointId, callback));
        }

        public bool WriteDataPoint(IDataPoint dataPoint, object dataPointValue)
        {
            return _repository.WriteDataPoint(dataPoint, dataPointValue);
        }

        public bool WriteDataPoint(IDataPointDescriptor descriptor, object dataPointValue)
        {
            var request = new DPWriteRequest(descriptor, ++_requestId, null, dataPointValue);
            return WriteDataPoint(request);
        }

        #endregion

        #region DataPointGroup Metadata Requests

        public IDataPointGroup GetVirtualRootGroup()
        {
            var virtualRoot
                = new DataPointGroup(int.MinValue)
                      {
                          GroupName = _deviceInfo.DeviceName,
                          QualifiedName = string.Format("{0}:{1}", _deviceInfo.DeviceManagerId, _deviceInfo.DeviceId)
                      };

            foreach (var group in _dataStore.GetRootGroups())
            {
                virtualRoot.AddChildGroup(group, false);
            }

            return virtualRoot;
        }

        public IDataPointGroup GetGroup(int groupId)
        {
            return _dataStore.GetGroup(groupId);
        }

        #endregion

        protected virtual void OnSignalsOnFlashStored(bool success)
        {
            var handler = SignalsOnFlashStoredEvent;
            if (handler != null)
            {
                handler(this, new StoreSignalsOnFlashArgs(success));
            }
        }

        public string GetDataPointDescription(IDataPointDescriptor descriptor)
        {
            return _dataStore.GetDataPointDescription(descriptor);
        }

        /// <summary>
        /// Gets the descriptors of the specified list of data point ids from the meta data source.
        /// </summary>
        /// <param name="dataPointIds">Id of the requested data points</param>
        /// <param name="throw">
        /// Whether to throw an exception if a data point Id is not found.
        /// If this is false then only the existing ids will be returned and 
        /// non-existing ones will be simply excluded.
        /// </param>
        /// <exception cref="OverflowException" />
        /// <exception cref="ArgumentNullException" />
        public IEnumerable<IDataPointDescriptor> GetDescriptors(IEnumerable<int> dataPointIds, bool @throw = true)
        {
            return _dataStore.GetDataPoints(dataPointIds, @throw);
        }

        /// <summary>
        /// Counts the number of data points in the database whose data point Id
        /// is contained in the specified collection. 
        /// This method can be used to check the integrity of database against a set of data point ids.
        /// </summary>
        /// <param name="dataPointIds">Id's of the data point descriptors to be counted.</param>
        /// <returns>The number of identifiers that were found in database.</returns>
        public int CountDescriptors(IEnumerable<int> dataPointIds)
        {
            return _dataStore.CountDataPoints(dataPointIds);
        }

        #region IDispose maintenance

        /// <summary>   
        /// Use C# destructor syntax for finalization code.   
        /// This destructor will run only if the Dispose method   
        /// does not get called.   
        /// It gives your base class the opportunity to finalize.   
        /// Do not provide destructors in types derived from this class.  
        /// </summary>   
        ~AbstractDataProviderBase()
        {
            // Do not re-create Dispose clean-up code here.   
            // Calling Dispose(false) is optimal in terms of   
            // readability and maintainability. 
            Dispose(false);
            _disposed = true;
        }

        /// <summary>   
        /// Implement IDisposable.   
        /// Do not make this method virtual.   
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put clean-up code in Dispose(bool disposing).   
            Dispose(true);
            _disposed = true;

            _subscriptionStore.Dispose();

            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>   
        /// Dispose(bool disposing) executes in two distinct scenarios.   
        /// If disposing equals true, the method has been called directly   
        /// or indirectly by a user's code. Managed and unmanaged resources   
        /// can be disposed.   
        /// If disposing equals false, the method has been called by the   
        /// runtime from inside the finalizer and you should not reference   
        /// other objects. Only unmanaged resources can be disposed.   
        /// </summary>
        /// <param name="disposing">Indicates whether the method call comes from a Dispose method (its value is true) or from a finalizer (its value is false).</param>
        protected abstract void Dispose(bool disposing);

        #region Abstract Methods

        public abstract bool ReadDataPointValue(DPReadRequest readRequest);

        public abstract bool ReadDataPointValues(IEnumerable<DPReadRequest> readRequests);

        public abstract bool WriteDataPoint(DPWriteRequest writeRequest);

        public abstract bool WriteDataPoints(IEnumerable<DPWriteRequest> writeRequests);

        public abstract void StoreSignalsOnFlashAsync();

        #endregion

        #endregion
    }
}
