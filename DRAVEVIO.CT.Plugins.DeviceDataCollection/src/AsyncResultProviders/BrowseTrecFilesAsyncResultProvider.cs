/*
 * Asks a transient recorder manager for the stored log descriptors of each recorder, keyed by
 * recorder id, and hands them to the base provider's result event. The timeout is whatever the
 * caller passed in, so the base class's countdown waits that long before raising TimeoutElapsed.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    internal class BrowseTrecFilesAsyncResultProvider : DeviceServiceResultProvider<ITrecManager, IDictionary<int, TrecLogInformationCollection>>
    {
        private readonly TimeSpan _timeout;

        protected override TimeSpan Timeout
        {
            get { return _timeout; }
        }

        public BrowseTrecFilesAsyncResultProvider(ITrecManager service, TimeSpan timeout)
            : base(service)
        {
            _timeout = timeout;
        }

        protected override void GetResultAsyncInternal()
        {
            // The callback's first argument is ignored, so every callback is reported as a result
            // whatever that argument holds.
            Service.BrowseStoredLogInformation((_, trecFilesDescriptorsByRecorderId) => OnResultReceived(trecFilesDescriptorsByRecorderId));
        }
    }
}
