/*
 * Wraps an in-memory cache so that each addition is also written through a serializer, keeping the
 * stored copy in step with memory. Lookups go only to memory. Dispose clears the memory cache and,
 * if the serializer is disposable, disposes it as well.
 */
using System;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Devices.Services.TransientRecorder;


namespace RENLEZA.Win.PlugIns.SystemMemory.TrecCache
{
    internal class SerializingCache : ITrecDescriptorsContainer
    {
        private readonly ITrecDescriptorsCacheSerializer _serializer;
        private readonly InMemoryCache _cache;

        public SerializingCache(ITrecDescriptorsCacheSerializer serializer, InMemoryCache cache)
        {
            if (serializer == null)
            {
                throw new ArgumentNullException("serializer");
            }
            if (cache == null)
            {
                throw new ArgumentNullException("cache");
            }

            _serializer = serializer;
            _cache = cache;
        }

        public void Add(ITrecLogInformation logInfo)
        {
            _cache.Add(logInfo);
            // The whole set is rewritten on each Add, even when the descriptor was already
            // present.
            _serializer.Serialize(_cache.Cache);
        }

        public bool Contains(ITrecLogInformation logInfo)
        {
            return _cache.Contains(logInfo);
        }

        public void Dispose()
        {
            _cache.Dispose();
            var disposableSerializer = _serializer as IDisposable;
            if (disposableSerializer != null)
            {
                disposableSerializer.Dispose();
            }
        }
    }
}
