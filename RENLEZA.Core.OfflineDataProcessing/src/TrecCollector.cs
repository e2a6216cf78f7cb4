namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;
    using System.Collections.Generic;

    using DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders;
    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Devices.Services.TransientRecorder;

    /// <summary>
    /// Collects the transient recorder logs of a device that pass a filter.
    /// </summary>
    internal class TrecCollector
    {
        private readonly ITrecManager _service;

        public TrecCollector(ITrecManager service, IDeviceInformation deviceInformation)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            _service = service;
            DeviceInformation = deviceInformation;
        }

        public IDeviceInformation DeviceInformation { get; private set; }

        public IAsyncResultProvider<IEnumerable<TrecLogGroup>> CreateProvider(Func<ITrecLogInformation, bool> trecFilter)
        {
            return new TrecFilesMatchingFilterProvider(_service, trecFilter);
        }
    }

    /// <summary>
    /// Hands every transient recorder log the collector finds to the consumer (which writes it into the temp folder).
    /// </summary>
    internal class SnapshotTrecTask : AsyncTask<IEnumerable<TrecLogGroup>>
    {
        public SnapshotTrecTask(TrecCollector collector, IConsumer<TrecLogGroup> trecConsumer, Func<ITrecLogInformation, bool> trecFilter, string tempFolder)
            : base("Transient Recorder", collector.CreateProvider(trecFilter), new EachConsumer(trecConsumer))
        {
        }

        private class EachConsumer : IConsumer<IEnumerable<TrecLogGroup>>
        {
            private readonly IConsumer<TrecLogGroup> _consumer;

            public EachConsumer(IConsumer<TrecLogGroup> consumer)
            {
                _consumer = consumer;
            }

            public void Consume(IEnumerable<TrecLogGroup> result)
            {
                foreach (TrecLogGroup group in result)
                {
                    _consumer.Consume(group);
                }
            }
        }
    }
}
