/*
 * Root of the stored bit analysis settings; it holds configuration sets and starts with an empty
 * array.
 */
namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis.Settings
{
	public class BitAnalysisSetting
	{
		public BitAnalysisSetting()
		{
			Configuration = new BitAnalysisConfigurationSet[0];
		}

		public BitAnalysisConfigurationSet[] Configuration { get; set; }
	}
}
