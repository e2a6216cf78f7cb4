/*
 * Keeps a ParametersCache and a per-device state container in the shared RuntimeCache, under keys
 * built from a fixed module prefix and each type's full name. The ParametersCache getter creates
 * and stores its cache on first read. StateRepository has no creation step, so its getter returns
 * whatever was last stored under its key.
 */
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Editors;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Cache
{
    /// <summary>
    /// Cache manager for all Parameters modules
    /// </summary>
    public class ParametersCacheManager
    {
        private const string CacheId = @"Modules.Parameters.ChartUtil";

        public ParametersCache ParametersCache
        {
            get
            {
                string parameterID = typeof(ParametersCache).ToString();
                string cacheKey = RuntimeCache.CreateID(CacheId, parameterID);

                object cachedItem = RuntimeCache.GetItem(cacheKey);
                if (cachedItem == null)
                {
                    // Capacity comes from the MaxCacheCount setting. The instance is stored before
                    // it is returned, so later reads get the same object.
                    var cacheItem = new ParametersCache(Properties.Settings.Default.MaxCacheCount);
                    RuntimeCache.SetItem(cacheKey, cacheItem);
                    return cacheItem;
                }
                return (ParametersCache) cachedItem;
            }
        }

        protected string CreateId(string item)
        {
            return RuntimeCache.CreateID(CacheId, item);
        }

        public PerDeviceContainer<object> StateRepository
        {
            get
            {
                return (PerDeviceContainer<object>)RuntimeCache.GetItem(CreateId(typeof (PerDeviceContainer<object>).ToString()));
            }
            set { RuntimeCache.SetItem(CreateId(typeof(PerDeviceContainer<object>).ToString()), value); }
        }
    }
}
