using System.Collections.Generic;

namespace RENLEZA.Framework.Plugins.Licensing
{
    /// <summary>
    /// A feature is available when an installed licence grants it. No licence format or licence store is
    /// part of this program, so no licence is found and every feature is refused.
    /// </summary>
    public class LicenseAvailabilitySource : IAvailabilitySource
    {
        private readonly ICollection<string> _licensedFeatures = new HashSet<string>();

        public bool IsAvailable(string key)
        {
            return _licensedFeatures.Contains(key);
        }
    }
}
