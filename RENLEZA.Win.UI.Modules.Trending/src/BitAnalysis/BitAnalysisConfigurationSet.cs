/*
 * Names a group of bit analysis configurations, and starts with an empty array rather than null.
 */
namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
	public class BitAnalysisConfigurationSet
	{
		public BitAnalysisConfigurationSet()
		{
			Configuration = new BitAnalysisConfiguration[0];
		}

		public BitAnalysisConfiguration[] Configuration { get; set; }
		public string Name { get; set; }
	}
}
