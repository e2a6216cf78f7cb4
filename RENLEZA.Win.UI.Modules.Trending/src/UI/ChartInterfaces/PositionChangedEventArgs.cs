/*
 * Event data carrying the date a cursor was moved to.
 */
using System;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
    public class PositionChangedEventArgs : EventArgs
    {
        public DateTime Position { get; set; }
    }
}
