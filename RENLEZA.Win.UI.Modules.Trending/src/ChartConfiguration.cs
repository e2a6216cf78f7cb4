/*
 * Holds the current TrendConfiguration for a chart and its time-range limits. Subscribers to
 * VisibleRangeChanged are kept in a private delegate and also attached to the current trend
 * configuration. When the trend configuration is replaced, those handlers move from the old
 * instance to the new one. SetTimeRange clamps the requested span to the limits before passing it
 * on.
 */
using System;

namespace RENLEZA.Win.UI.Modules.Trending
{
    public class ChartConfiguration
    {
        public ChartConfiguration()
        {
            BufferSize = 5000;
        }

        /// <summary>
        /// Starts from TrendConfiguration.Dummy, so the visible-range members work before a real
        /// configuration is assigned.
        /// </summary>
        private TrendConfiguration _trendingConfiguration = TrendConfiguration.Dummy;

        public TrendConfiguration TrendingConfiguration
        {
            get { return _trendingConfiguration; }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException("value");
                }
                var oldConfiguration = _trendingConfiguration;
                _trendingConfiguration = value;

                // Assigning an equal configuration does nothing more: the handlers are not moved
                // and no event is raised.
                if (oldConfiguration == value)
                {
                    return;
                }
                if (_visibleRangeChanged != null)
                {
                    // Moves each subscriber separately using the invocation list, so the old
                    // configuration stops raising events to this chart's listeners.
                    foreach (EventHandler rangeHandler in _visibleRangeChanged.GetInvocationList())
                    {
                        oldConfiguration.VisibleRangeChanged -= rangeHandler;
                        value.VisibleRangeChanged += rangeHandler;
                    }
                }
                OnTrendingConfigurationChanged(new TrendingConfigurationChangedEventArgs { OldConfiguration = oldConfiguration, NewConfiguration = value });
            }
        }

        public event EventHandler<TrendingConfigurationChangedEventArgs> TrendingConfigurationChanged;

        private void OnTrendingConfigurationChanged(TrendingConfigurationChangedEventArgs e)
        {
            var handler = TrendingConfigurationChanged;
            if (handler != null) handler(this, e);
        }

        public DateTime MinDisplayedTimestamp { get { return _trendingConfiguration.FirstVisibleTimestamp; } }
        public DateTime MaxDisplayedTimestamp { get { return _trendingConfiguration.LastVisibleTimestamp; } }
        /// <summary>
        /// Keeps its own copy of the subscribers, because the trend configuration may be swapped
        /// and they must be re-attached.
        /// </summary>
        private EventHandler _visibleRangeChanged;
        public event EventHandler VisibleRangeChanged
        {
            add
            {
                _visibleRangeChanged += value;
                _trendingConfiguration.VisibleRangeChanged+= value;
            }
            remove
            {
                _visibleRangeChanged -= value;
                _trendingConfiguration.VisibleRangeChanged -= value;
            }
        }

        public int VisibleRange { get { return _trendingConfiguration.VisibleRangeInMiliseconds; } }
        private int _minimumRange = 1;
        private int _maximumRange = Int32.MaxValue;
        /// <summary>
        /// Must stay between 1 and MaximumRange; other values throw.
        /// </summary>
        public int MinimumRange 
        {
            get { return _minimumRange; }
            set{
                if (value < 1 || value > _maximumRange)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _minimumRange = value;
                }
        }
        /// <summary>
        /// Must not fall below MinimumRange; other values throw.
        /// </summary>
        public int MaximumRange 
        {
            get { return _maximumRange; }
            set {
                if (value < _minimumRange)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
        _maximumRange = value;
            
            }
        }

        [Obsolete("Does not fit in here. Affects BufferBasedValueProvider. BTW its existance is highly doubtful")]
        public int BufferSize { get; set; }

        /// <summary>
        /// Clamps the range in milliseconds to the limits. For example, with limits 1000 and 60000,
        /// a range of 100 becomes 1000 and the visible span is first to first plus 1000 ms.
        /// </summary>
        public void SetTimeRange(DateTime first, int range)
        {
            if (range < _minimumRange)
            {
                range = _minimumRange;
            }
            else if (range > _maximumRange)
            {
                range = _maximumRange;
            }
            _trendingConfiguration.SetTimeStampsRange(first, first.AddMilliseconds(range));
        }
        /// <summary>
        /// Sets both limits at once, checking only 0 ≤ minRange ≤ maxRange.
        /// </summary>
        public void SetMinMaxRange(int minRange, int maxRange)
        {
            if (minRange < 0 ||  minRange > maxRange)
            {
                throw new ArgumentOutOfRangeException("minRange", "Following condtion was not met: 0=<minRange<=maxRange");
            }
            _minimumRange = minRange;
            _maximumRange = maxRange;
        }
    }
}
