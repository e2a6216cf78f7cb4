/*
 * Enumerates the slope choices for bit analysis: rising, falling or any.
 */
namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
  public enum BitAnalysisSlope
  {
    Rising = 0x0,
    Falling = 0x1,
    Any = 0x2
  }
}
