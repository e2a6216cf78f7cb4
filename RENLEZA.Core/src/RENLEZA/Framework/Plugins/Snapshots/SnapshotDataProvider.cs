using System;
using System.Collections.Generic;
using System.Xml;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Snapshots;

namespace RENLEZA.Framework.Plugins.Snapshots
{
    /// <summary>
    /// A data provider backed by a snapshot file: the data model and the values are those the snapshot holds.
    /// Reads answer at once from the file; writes change the values in the snapshot document
    /// (kept by <see cref="XmlSnapshotReader.Save"/>).
    /// </summary>
    public class SnapshotDataProvider : AbstractDataProviderBase
    {
        private readonly XmlSnapshotReader _reader;

        public SnapshotDataProvider(XmlSnapshotReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            _reader = reader;
            var store = new SnapshotModelStore(reader);
            var rootNodes = reader.GetRootGroupNodes();
            if (rootNodes != null)
            {
                foreach (XmlNode node in rootNodes)
                {
                    var group = new DataPointGroup();
                    GroupSerializer.ReadGroup(group, node);
                    store.RegisterRootGroup(group);
                }
            }
            Init(reader.GetDeviceInformation(), store, new SnapshotSubscriptionStore(this));
        }

        public XmlSnapshotReader Reader
        {
            get { return _reader; }
        }

        public override bool ReadDataPointValue(DPReadRequest readRequest)
        {
            var item = _reader.GetItem(readRequest.Descriptor.DataPointId);
            if (item == null)
            {
                Submit(readRequest, null, DataRequestStatus.Failure);
                return true;
            }
            Submit(readRequest, new DataPointValueItem(item.DeserializeItemValue(readRequest.Descriptor), item.Timestamp), DataRequestStatus.Success);
            return true;
        }

        public override bool ReadDataPointValues(IEnumerable<DPReadRequest> readRequests)
        {
            foreach (var request in readRequests)
            {
                ReadDataPointValue(request);
            }
            return true;
        }

        public override bool WriteDataPoint(DPWriteRequest writeRequest)
        {
            var item = _reader.GetItem(writeRequest.Descriptor.DataPointId);
            if (item == null)
            {
                Submit(writeRequest, null, DataRequestStatus.InvalidValue);
                return false;
            }
            var valueItem = new DataPointValueItem(writeRequest.DataPointValue, item.Timestamp);
            item.SerializedValue = SerializationUtil.ConvertValueItem(valueItem);
            Submit(writeRequest, valueItem, DataRequestStatus.Success);
            return true;
        }

        public override bool WriteDataPoints(IEnumerable<DPWriteRequest> writeRequests)
        {
            var result = true;
            foreach (var request in writeRequests)
            {
                result &= WriteDataPoint(request);
            }
            return result;
        }

        /// <summary>
        /// A snapshot is no device: there is no flash to store on.
        /// </summary>
        public override void StoreSignalsOnFlashAsync()
        {
            OnSignalsOnFlashStored(false);
        }

        public override string ToString()
        {
            return _reader.FileName;
        }

        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Answers at once, on the caller's thread.
        /// </summary>
        private static void Submit(DPRequest request, IDataPointValueItem item, DataRequestStatus status)
        {
            if (request.Callback != null)
            {
                request.Callback(request.RequestId, item, new DataRequestInfo(request, status));
            }
        }

        /// <summary>
        /// The snapshot's data model; the related items and user columns are those the snapshot holds.
        /// </summary>
        private class SnapshotModelStore : DataModelStore, ISerializableDataPointMetaDataProvider
        {
            private readonly XmlSnapshotReader _reader;

            public SnapshotModelStore(XmlSnapshotReader reader) : base(reader.GetDataPointDescription)
            {
                _reader = reader;
            }

            public new IEnumerable<IRelatedItem> GetRelatedItems(IDataPointDescriptor dataPointDescriptor, IUserDefinedColumnsDeserializer deserializer)
            {
                return _reader.GetRelatedItems(dataPointDescriptor, deserializer);
            }

            public new string GetUserColumns(IDataPointDescriptor dataPointDescriptor)
            {
                return _reader.GetUserColumns(dataPointDescriptor);
            }
        }

        private class SnapshotSubscriptionStore : SubscriptionStore
        {
            public SnapshotSubscriptionStore(IDeviceDataProvider provider)
                : base(provider, priority => priority == SubscriptionPriority.Maximum ? 500 : 1000)
            {
            }

            protected override void EvaluateGroup(ISubscriptionGroup group)
            {
            }

            protected override void HandleInvalidResult(IDataPoint dataPoint, IDataPointValueItem valueItem, DataRequestInfo statusInfo)
            {
            }
        }
    }
}
