namespace RENLEZA.Core.OfflineDataProcessing.Consumers
{
    using System;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Devices.Services.TransientRecorder;

    /// <summary>
    /// Passes a transient recorder log on and remembers its information in the cache, so the next collection skips it.
    /// </summary>
    internal class LogInfoCacheAwareConsumer : IConsumer<TrecLogGroup>
    {
        private readonly IConsumer<TrecLogGroup> _consumer;
        private readonly ITrecDescriptorsContainer _cache;

        public LogInfoCacheAwareConsumer(IConsumer<TrecLogGroup> consumer, ITrecDescriptorsContainer cache)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (cache == null)
            {
                throw new ArgumentNullException("cache");
            }

            _consumer = consumer;
            _cache = cache;
        }

        public void Consume(TrecLogGroup result)
        {
            _consumer.Consume(result);
            _cache.Add(result.LogInformation);
        }
    }
}
