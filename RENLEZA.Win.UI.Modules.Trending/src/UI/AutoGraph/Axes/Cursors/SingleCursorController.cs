/*
 * Keeps a single cursor and a date range in step. Whenever the cursor moves, the range collapses
 * to the cursor's position. A range change moves the cursor to the new start.
 */
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using System;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes.Cursors
{
    internal class SingleCursorController : NAutographCursorController<ISingleCursor>
    {
        public override double DoublePosition { set { Cursor.SetPosition(value); } }

        public SingleCursorController(ISingleCursor cursor, IRange<DateTime> range) : base(cursor, range)
        {
            cursor.Position = range.Start;
            cursor.PositionChanged +=
                (sender, e) => range.Update(Cursor.Position, Cursor.Position);
        }

        protected override void RangeChanged(object sender, RangeChangedEventArgs<DateTime> e)
        {
            Cursor.Position = e.CurrentStart;
        }
    }
}
