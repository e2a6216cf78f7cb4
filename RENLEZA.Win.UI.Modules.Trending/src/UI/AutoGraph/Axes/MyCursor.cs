/*
 * Wraps a chart library cursor behind the module's cursor interfaces. MyCursorBase forwards
 * visibility and date position to the wrapped cursor and moves it by a stored step, redrawing
 * after each change. MySingleCursor re-raises the wrapped cursor's position changes with the
 * current date attached.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes
{
    internal abstract class MyCursorBase<T> : ICursorBase where T : SingleCursor
    {
        private readonly T _cursor;
        /// <summary>
        /// Step for MoveLeft and MoveRight, in DateTime ticks. It is zero until Interval is set, so
        /// until then the moves leave the position unchanged.
        /// </summary>
        private double _interval;

        protected T Cursor
        {
            get { return _cursor; }
        }

        public bool Visible { get { return _cursor.Visible; } set { _cursor.Visible = value; } }
        public double Interval { set { _interval = value; } }

        protected MyCursorBase(T cursor)
        {
            if (cursor == null) throw new ArgumentNullException("cursor");
            _cursor = cursor;
        }

        public DateTime Position { get { return _cursor.DatePosition; } set { _cursor.DatePosition = value; } }

        public void MoveLeft()
        {
            // The step is truncated to whole ticks. For example, an interval of 2.5e7 moves the
            // cursor 2.5 seconds earlier.
            _cursor.DatePosition = _cursor.DatePosition.AddTicks(-(long)_interval);
            _cursor.Invalidate();
        }

        public void MoveRight()
        {
            _cursor.DatePosition = _cursor.DatePosition.AddTicks((long)_interval);
            _cursor.Invalidate();
        }

        public void SetPosition(double value)
        {
            _cursor.Position = value;
            _cursor.Invalidate();
        }
    }

    internal class MySingleCursor : MyCursorBase<SingleCursor>, ISingleCursor
    {
        public event EventHandler<PositionChangedEventArgs> PositionChanged;
        private void OnPositionChanged()
        {
            // Position is read when the event is raised, so handlers see the wrapped cursor's date
            // after the move.
            var handler = PositionChanged;
            if (handler != null)
                handler(this, new PositionChangedEventArgs() { Position = this.Position });
        }

        public MySingleCursor(SingleCursor cursor) : base(cursor)
        {
            cursor.PositionChanged += CursorPositionChanged;
        }

        void CursorPositionChanged(object sender, DRAVEVIO.PLCRC.Common.AutoGraph.Cursors.CursorEventArgs e)
        {
            OnPositionChanged();
        }
    }
}
