/*
 * Carries the trend configurations before and after a ChartConfiguration swap.
 */
using System;

namespace RENLEZA.Win.UI.Modules.Trending
{
    public class TrendingConfigurationChangedEventArgs : EventArgs
    {
        public TrendConfiguration OldConfiguration { get; set; }
        public TrendConfiguration NewConfiguration { get; set; }
    }
}
