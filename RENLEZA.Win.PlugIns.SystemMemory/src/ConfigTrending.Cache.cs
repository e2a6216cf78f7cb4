using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Modules.Trending;

namespace RENLEZA.Win.PlugIns.SystemMemory
{
    internal partial class ConfigTrending
    {
        /// <summary>The slow-trend tabs of the device as the trend module keeps them in the runtime cache, or null.</summary>
        private static TrendConfigurationCollection GetModuleConfigurations(string deviceId)
        {
            return RuntimeCache.GetItem(GetTrendConfigurationCacheId(deviceId)) as TrendConfigurationCollection;
        }
    }
}
