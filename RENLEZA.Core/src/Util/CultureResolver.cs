using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// General-purpose resolver tool for attempting to find an available culture finding
    /// in a list of cultures the most specific subculture while not exceeding what is available
    /// to select a culture anough for.
    /// </summary>
    public class CultureResolver
    {
        private readonly List<CultureInfo> _cultures;

        /// <summary>
        /// Constructs the resolver based on a set of supported <paramref name="cultures"/>
        /// </summary>
        /// <param name="cultures">Supported cultures.  Copied to a new immutable collection.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="cultures"/> is null.</exception>
        public CultureResolver(IEnumerable<CultureInfo> cultures)
        {
            if (cultures == null)
                throw new ArgumentNullException("cultures");

            this._cultures = cultures.ToList();
        }

        /// <summary>
        /// Gets an available locale by iterating on the fallback chain for globalization
        /// </summary>
        /// <param name="targetCulture">culture to search for</param>
        /// <returns>CultureResolver. Invariant culture if no matches are found</returns>
        public CultureInfo ResolveCompatibleLocale(CultureInfo targetCulture)
        {
            while (!targetCulture.Equals(CultureInfo.InvariantCulture))
            {
                if (_cultures.Contains(targetCulture))
                {
                    break;
                }

                if (targetCulture.Name == "zh-CHS")
                {
                    if (_cultures.Any(culture => culture.Name == "zh-CHS"))
                    {
                        return targetCulture;
                    }
                    else
                    {
                        targetCulture = targetCulture.Parent;
                    }
                }
                else
                {
                    targetCulture = targetCulture.Parent;
                }
            }
            return targetCulture;
        }
    }
}
