/*
 * Event data holding two cursor positions as DateTime values, fixed at construction because the
 * setters are private.
 */
using System;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes.Cursors
{
    public class CursorPositionEventArgs : EventArgs
    {
        public DateTime First { get; private set; }

        public DateTime Second { get; private set; }

        public CursorPositionEventArgs(DateTime first, DateTime second)
        {
            First = first;
            Second = second;

        }
    }
}
