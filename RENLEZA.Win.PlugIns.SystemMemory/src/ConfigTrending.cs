/*
 * Sets one subscription priority on the module configurations of many controllers.
 * SetPriorityAllDevices passes each controller's identification to SetPriority, which gets that
 * device's configurations through GetModuleConfigurations and writes the priority into each
 * subscription group it finds. GetTrendConfigurationCacheId builds a RuntimeCache ID from a fixed
 * module name, a fixed key and the device ID.
 */
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Modules.Trending;
using DRAVEVIO.CT.PecTool.Core.Target;

namespace RENLEZA.Win.PlugIns.SystemMemory
{
    internal partial class ConfigTrending
    {
        public static void SetPriorityAllDevices(SubscriptionPriority priority, IEnumerable<IOnlineCombinedPecTarget> controllers)
        {
            foreach (var d in controllers)
            {
                SetPriority(d.Identification, priority);
            }
        }

        private static void SetPriority(string deviceId, SubscriptionPriority priority)
        {
            var ctconfs = GetModuleConfigurations(deviceId);

            // A null configuration list means this device has nothing to update, so it is skipped
            // without error.
            if (ctconfs == null)
            {
                return;
            }

            foreach (var ctconf in ctconfs)
            {
                var g = ctconf.Subscriptions;
                
                // Configurations without a subscription group are passed over, and no group is
                // created for them.
                if (g == null)
                {
                    continue;
                }

                g.Priority = priority;
            }
        }

        private static string GetTrendConfigurationCacheId(string deviceId)
        {
            return RENLEZA.Core.Util.RuntimeCache.CreateID(
                "RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.SlowTrendingModule", "TrendConfiguration", deviceId);
        }
    }
}
