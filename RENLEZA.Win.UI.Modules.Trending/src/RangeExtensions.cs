using System;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Modules.Trending
{
    public static class RangeExtensions
    {
        /// <summary>
        /// The length of a time range in milliseconds.
        /// </summary>
        public static double LengthInMilliseconds(this IRange<DateTime> range)
        {
            return (range.End - range.Start).TotalMilliseconds;
        }
    }
}
