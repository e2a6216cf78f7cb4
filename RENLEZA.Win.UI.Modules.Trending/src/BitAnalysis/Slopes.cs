/*
 * Maps the Any, Falling and Rising slopes to localized display text, copying the entries from a
 * temporary dictionary passed to the base constructor.
 */
using System.Collections.Generic;
using RENLEZA.Win.UI.Modules.Trending.Properties;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
	public class Slopes : Dictionary<BitAnalysisSlope, string>
	{
		public Slopes()
            : base(new Dictionary<BitAnalysisSlope, string>
			{
				{BitAnalysisSlope.Any, Resources.Bit_Analysis_Slope_Any},
				{BitAnalysisSlope.Falling, Resources.Bit_Analysis_Slope_Falling},
				{BitAnalysisSlope.Rising, Resources.Bit_Analysis_Slope_Rising}
			})
		{}
	}
}
