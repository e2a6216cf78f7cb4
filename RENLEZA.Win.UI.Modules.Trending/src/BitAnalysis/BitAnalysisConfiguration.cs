/*
 * Holds a bit mask, which starts as 0xF (the low four bits set), and a slope, and copies itself
 * shallowly with MemberwiseClone.
 */
using System;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
	public class BitAnalysisConfiguration : ICloneable
	{
		public BitAnalysisConfiguration()
		{
			Mask = 0xF;
		}

		public int Mask { get; set; }
		public BitAnalysisSlope Slope { get; set; }

		#region ICloneable Members

		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion
	}
}
