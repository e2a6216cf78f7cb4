/*
 * Scans a channel's whole log for bit transitions between consecutive samples. Each sample value
 * is masked by the channel configuration. Every bit that differs between neighbours becomes one
 * BitAnalysisResult, unless the configured slope filters out that direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
    public class TrendingLogChannelAnalyzer
    {
        private readonly TrendingLogChannel _trendingLogChannel;

        public TrendingLogChannelAnalyzer(TrendingLogChannel trendingLogChannel)
        {
            _trendingLogChannel = trendingLogChannel;

            if (trendingLogChannel == null)
            {
                throw new ArgumentNullException("trendingLogChannel");
            }
        }

        public IEnumerable<BitAnalysisResult> Analyze()
        {
            var data = _trendingLogChannel.Data;
            // Asks for the full recorded span by passing the widest possible DateTime range.
            var items = data.GetItems(new Range<DateTime>(DateTime.MinValue, DateTime.MaxValue));
            var results = new List<BitAnalysisResult>();

            var mask = _trendingLogChannel.Configuration.Mask;
            var slope = _trendingLogChannel.Configuration.Slope;

            // Compares each sample with its successor, so a log with fewer than two samples yields
            // no results.
            for (var i = 0; i < items.Count - 1; i++)
            {
                // The value is converted to a 64-bit integer, narrowed to int and then ANDed with
                // the mask, so bits outside the mask never produce a result.
                var current = (int)Convert.ToInt64(items[i].Value) & mask;
                var next = (int)Convert.ToInt64(items[i + 1].Value) & mask;

                // Skips the per-bit scan when the masked values are equal.
                if ((current ^ next) == 0)
                {
                    continue;
                }

                // BitArray built from an int puts the least significant bit at index 0. For
                // example, 5 (0101) followed by 6 (0110) gives bit 0 falling and bit 1 rising.
                var currentBits = new BitArray(new[] { current });
                var nextBits = new BitArray(new[] { next });

                for (var bit = 0; bit < 32; bit++)
                {
                    if (currentBits[bit] == nextBits[bit])
                    {
                        continue;
                    }

                    var result = new BitAnalysisResult
                        {
                            BitNumber = bit,
                            TimeMs = (items[i + 1].Timestamp - items[0].Timestamp).TotalMilliseconds,
                            LogChannel = _trendingLogChannel
                        };

                    // A Rising slope drops falling edges and a Falling slope drops rising edges.
                    // Any other slope value keeps both directions.
                    if (currentBits[bit] && !nextBits[bit])
                    {
                        if (slope == BitAnalysisSlope.Rising)
                        {
                            continue;
                        }
                        result.Change = BitAnalysisSlope.Falling;
                    }
                    else
                    {
                        if (slope == BitAnalysisSlope.Falling)
                        {
                            continue;
                        }
                        result.Change = BitAnalysisSlope.Rising;
                    }

                    results.Add(result);
                }
            }

            return results;
        }
    }
}
