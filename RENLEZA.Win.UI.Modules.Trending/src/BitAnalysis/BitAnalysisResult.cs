/*
 * Describes one detected bit change on a log channel: when it happened in milliseconds, which
 * slope it was, and a display name for the bit.
 */
using System;
using System.Globalization;
using System.Linq;
using RENLEZA.Core.Platform.DataPoints;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
	public class BitAnalysisResult
	{
		public TrendingLogChannel LogChannel { get; set; }
		public double TimeMs { get; set; }
		public int BitNumber { private get; set; }

		public string BitName
		{
			get
			{
				// SingleOrDefault throws if two bits share an index. Bit 3 gives "3" when it has
				// no definition, or "3:Name" when it has one.
				var bit = LogChannel.Bits.SingleOrDefault(b => b.Index == BitNumber);

				if (bit == null)
				{
					return BitNumber.ToString(CultureInfo.InvariantCulture);
				}

				return String.Format("{0}:{1}", BitNumber, bit.Name);
			}
		}

		public BitAnalysisSlope Change { get; set; }
	}
}
