using System;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes.Cursors
{
    /// <summary>
    /// Keeps a pair of cursors and the selected range in step: the range runs from the earlier
    /// cursor to the later one.
    /// </summary>
    internal class DoubleCursorController : NAutographCursorController<IDoubleCursor>
    {
        private bool _updating;

        public override double DoublePosition { set { Cursor.SetPosition(value); } }

        public DoubleCursorController(IDoubleCursor cursor, IRange<DateTime> range) : base(cursor, range)
        {
            SetPositions(range.Start, range.End);
            cursor.FirstCursor.PositionChanged += CursorPositionChanged;
            cursor.SecondCursor.PositionChanged += CursorPositionChanged;
        }

        private void CursorPositionChanged(object sender, PositionChangedEventArgs e)
        {
            if (_updating)
                return;
            var first = Cursor.FirstCursor.Position;
            var second = Cursor.SecondCursor.Position;
            Range.Update(first < second ? first : second, first < second ? second : first);
        }

        protected override void RangeChanged(object sender, RangeChangedEventArgs<DateTime> e)
        {
            SetPositions(e.CurrentStart, e.CurrentEnd);
        }

        private void SetPositions(DateTime start, DateTime end)
        {
            _updating = true;
            Cursor.FirstCursor.Position = start;
            Cursor.SecondCursor.Position = end;
            _updating = false;
        }
    }
}
