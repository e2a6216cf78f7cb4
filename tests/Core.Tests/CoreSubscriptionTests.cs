using System;
using System.Collections.Generic;
using System.Threading;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using Xunit;

namespace Core.Tests
{
    // Values the device returns for a subscribed data point reach the data point's subscribers.
    public class CoreSubscriptionTests
    {
        [Fact]
        public void PolledValueReachesSubscriber()
        {
            var group = new DataPointGroup(1, "root");
            group.DataPointDescriptors.Add(new DataPointDescriptor(7) { Name = "speed", DataType = CTDataType.Double });
            var store = new DataModelStore();
            store.RegisterRootGroup(group);
            using (var provider = new FakeDataProvider(store))
            {
                IDataPoint dataPoint = provider.GetDataPoint(7, false);
                var received = new ManualResetEvent(false);
                object receivedValue = null;
                dataPoint.ValueChanged += (dp, item) => { receivedValue = item.Value; received.Set(); };

                ISubscriptionGroup subscriptions = provider.CreateSubscriptionGroup();
                subscriptions.AddSubscription(provider.CreateSubscription(dataPoint));
                subscriptions.IsActive = true;

                Assert.True(received.WaitOne(TimeSpan.FromSeconds(10)));
                Assert.Equal(42.5, receivedValue);
                Assert.Equal(42.5, dataPoint.CurrentValue.Value);
                provider.RemoveSubscriptionGroup(subscriptions);
            }
        }

        [Fact]
        public void FailedWriteWithoutValueReachesTheCallback()
        {
            DataRequestInfo received = null;
            using (var done = new ManualResetEvent(false))
            {
                var request = new DPWriteRequest(new DataPointDescriptor(7), 1, (id, item, info) => { received = info; done.Set(); }, 1.5);
                request.SubmitValue(null, new DataRequestInfo(request, DataRequestStatus.Failure));
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(10)));
            }
            Assert.Equal(DataRequestStatus.Failure, received.Status);
        }

        private class FakeDataProvider : AbstractDataProviderBase
        {
            public FakeDataProvider(IDataPointMetaDataProvider store)
            {
                var info = new DeviceInformationBase { DeviceId = "pec1", DeviceName = "PEC 1" };
                Init(info, store, new FakeSubscriptionStore(this));
            }

            public override bool ReadDataPointValues(IEnumerable<DPReadRequest> readRequests)
            {
                foreach (var request in readRequests)
                {
                    ReadDataPointValue(request);
                }
                return true;
            }

            public override bool ReadDataPointValue(DPReadRequest readRequest)
            {
                var status = new DataRequestInfo(readRequest.RequestId, DataRequestType.Read, DataRequestStatus.Success);
                readRequest.SubmitValue(new DataPointValueItem(42.5, DateTime.Now), status);
                return true;
            }

            public override bool WriteDataPoint(DPWriteRequest writeRequest) { return false; }

            public override bool WriteDataPoints(IEnumerable<DPWriteRequest> writeRequests) { return false; }

            public override void StoreSignalsOnFlashAsync() { }

            protected override void Dispose(bool disposing) { }
        }

        private class FakeSubscriptionStore : SubscriptionStore
        {
            public FakeSubscriptionStore(IDeviceDataProvider provider)
                : base(provider, priority => priority == SubscriptionPriority.Maximum ? 10 : 20)
            {
            }

            protected override void EvaluateGroup(ISubscriptionGroup group) { }

            protected override void HandleInvalidResult(IDataPoint dataPoint, IDataPointValueItem valueItem, DataRequestInfo statusInfo) { }
        }
    }
}
