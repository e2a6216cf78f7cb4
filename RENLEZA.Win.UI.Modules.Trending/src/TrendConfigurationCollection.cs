using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RENLEZA.Win.UI.Modules.Trending
{
    /// <summary>
    /// Trend configurations, looked up by their tab index (one device's tabs, or all devices' tabs together).
    /// </summary>
    public class TrendConfigurationCollection : Collection<TrendConfiguration>
    {
        public TrendConfiguration TryGetByKey(int index)
        {
            return this.FirstOrDefault(c => c.Index == index);
        }

        public bool Contains(int index)
        {
            return TryGetByKey(index) != null;
        }

        public bool Remove(int index)
        {
            var configuration = TryGetByKey(index);
            return configuration != null && Remove(configuration);
        }

        public void AddRange(IEnumerable<TrendConfiguration> configurations)
        {
            foreach (var configuration in configurations)
            {
                Add(configuration);
            }
        }
    }
}
