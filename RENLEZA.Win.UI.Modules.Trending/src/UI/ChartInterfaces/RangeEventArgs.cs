/*
 * Event data that carries a date range. The constructor rejects a null range, so Range is never
 * null.
 */
using System;
using RENLEZA.Core.Util;


namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
    public class RangeEventArgs : EventArgs
    {
        private readonly IRange<DateTime> _range;

        public IRange<DateTime> Range { get { return _range; } }

        public RangeEventArgs(IRange<DateTime> range)
        {
            if (range == null) throw new ArgumentNullException("range");
            _range = range;
        }
    }
}
