/*
 * Keeps trend-recording descriptors in a sorted set, which orders them and drops duplicates
 * according to TrecDescriptor.CompareTo. Add and Contains first turn each log entry into a
 * descriptor. The set can be passed in, for example one loaded from the cache file, and Dispose
 * only clears it.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Devices.Services.TransientRecorder;


namespace RENLEZA.Win.PlugIns.SystemMemory.TrecCache
{
    internal class InMemoryCache : ITrecDescriptorsContainer
    {
        private readonly SortedSet<TrecDescriptor> _cache;

        internal SortedSet<TrecDescriptor> Cache
        {
            get { return _cache; }
        }


        public InMemoryCache(SortedSet<TrecDescriptor> cache = null)
        {
            if (cache == null)
            {
                cache = new SortedSet<TrecDescriptor>();
            }

            _cache = cache;
        }

        public void Add(ITrecLogInformation logInfo)
        {
            _cache.Add(new TrecDescriptor(logInfo));
        }

        public bool Contains(ITrecLogInformation logInfo)
        {
            return _cache.Contains(new TrecDescriptor(logInfo));
        }

        public void Dispose()
        {
            _cache.Clear();
        }
    }
}
