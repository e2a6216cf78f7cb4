/*
 * Exposes the bit analysis configuration sets as a replaceable collection, with Save.
 */
using System.Collections.Generic;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
  public interface IBitAnalysisConfigurationRepository
  {
    IEnumerable<BitAnalysisConfigurationSet> Configuration { get; set; }
    void Save();
  }
}
