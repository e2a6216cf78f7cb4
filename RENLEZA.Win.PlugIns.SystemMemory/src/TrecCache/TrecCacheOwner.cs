/*
 * Builds the shared cache of already-uploaded trend recordings, backed by a file in the
 * configuration folder. If the file exists it is opened for reading and writing and its set is
 * loaded; otherwise a new file is created that holds an empty set. Either way the result is a
 * SerializingCache that rewrites the file on each addition. If the file cannot be created or
 * opened, it falls back to a memory-only cache that lasts only for this session. If the contents
 * cannot be read, it starts with an empty set that replaces the file on the next addition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Core.Util;
using Log = RENLEZA.Core.Log.CTLog;


namespace RENLEZA.Win.PlugIns.SystemMemory.TrecCache
{
    /// <summary>
    /// Who created TrecCache subsystem uses TrecCacheOwner object instance from plugin SystemMemory for globally storing the information about allready uploaded trend recordings
    /// </summary>
    internal class TrecCacheOwner : ITrecCacheOwner
    {
        /// <summary>
        /// Resolved once per process, the first time the type is used.
        /// </summary>
        private static readonly string CacheFilePath = FileUtil.GetConfigurationFilePath("TrecCache.cache");

        private readonly ITrecDescriptorsContainer _cache;

        public ITrecDescriptorsContainer Cache
        {
            get { return _cache; }
        }

        public TrecCacheOwner()
        {
            if (File.Exists(CacheFilePath))
            {
                _cache = OpenExistingCache();
            }
            else
            {
                _cache = CreateNewCache();
            }
        }

        private static ITrecDescriptorsContainer CreateNewCache()
        {
            Log.Instance.Log("Cache file does not exist. Creating new one...");

            try
            {
                Stream stream = File.Create(CacheFilePath);
                var serializer = new ToSingleStreamTrecDescriptorsSerializer(stream);
                // Writes an empty set right away so the next start finds a readable file even if
                // nothing is added.
                serializer.Serialize(new SortedSet<TrecDescriptor>());

                return new SerializingCache(serializer, new InMemoryCache());
            }
            catch (Exception e)
            {
                Log.Instance.Log("Unable to create cache file. Running SystemMemory with cache available only during this session", e);

                return new InMemoryCache();
            }
        }

        private static ITrecDescriptorsContainer OpenExistingCache()
        {
            Stream stream;

            try
            {
                // Kept open for the lifetime of the cache; the serializer owns it and closes it on
                // Dispose.
                stream = File.Open(CacheFilePath, FileMode.Open, FileAccess.ReadWrite);
            }
            catch (Exception e)
            {
                Log.Instance.Log("Unable to open cache file. Running SystemMemory with cache available only during this session", e);

                return new InMemoryCache();
            }

            var serializer = new ToSingleStreamTrecDescriptorsSerializer(stream);
            SortedSet<TrecDescriptor> trecDescriptors;
            try
            {
                // Deserialize rewinds the stream before reading.
                trecDescriptors = serializer.Deserialize();
                Log.Instance.Log("Cache loaded");

                return new SerializingCache(serializer, new InMemoryCache(trecDescriptors));
            }
            catch (Exception e)
            {
                Log.Instance.Log("Cache file corrupted. Creating new cache...", e);
                // Keeps the same open stream; the unreadable contents stay until the first Add
                // truncates and rewrites the file.
                return new SerializingCache(serializer, new InMemoryCache());
            }
        }

        public void Dispose()
        {
            _cache.Dispose();
        }
    }
}
