using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes
{
    /// <summary>
    /// The time x axis of a chart area; makes the area's cursors on its graph.
    /// </summary>
    internal class WDateTimeXAxis : DateTimeAxis, INAutoGraphXAxis
    {
        public ISingleCursor CreateSingleCursor(NAutoGraphChartArea area)
        {
            return new MySingleCursor(AddCursor(area));
        }

        public IDoubleCursor CreateDoubleCursor(NAutoGraphChartArea area)
        {
            return new MyDoubleCursor(new MySingleCursor(AddCursor(area)), new MySingleCursor(AddCursor(area)));
        }

        private static SingleCursor AddCursor(NAutoGraphChartArea area)
        {
            var cursor = new SingleCursor();
            area.Graph.Cursors.Add(cursor);
            return cursor;
        }
    }

    /// <summary>
    /// Two cursors bounding a selected range; a click moves the nearer one, the keys move both.
    /// </summary>
    internal class MyDoubleCursor : IDoubleCursor
    {
        private readonly MySingleCursor _first;
        private readonly MySingleCursor _second;

        public MyDoubleCursor(MySingleCursor first, MySingleCursor second)
        {
            _first = first;
            _second = second;
        }

        public ISingleCursor FirstCursor { get { return _first; } }

        public ISingleCursor SecondCursor { get { return _second; } }

        public bool Visible
        {
            get { return _first.Visible; }
            set { _first.Visible = _second.Visible = value; }
        }

        public double Interval
        {
            set { _first.Interval = _second.Interval = value; }
        }

        public void MoveLeft()
        {
            _first.MoveLeft();
            _second.MoveLeft();
        }

        public void MoveRight()
        {
            _second.MoveRight();
            _first.MoveRight();
        }

        public void SetPosition(double value)
        {
            var position = DRAVEVIO.PLCRC.Common.AutoGraph.DateTimeTransformation.ToDateTime(value);
            var nearer = Math.Abs((position - _first.Position).Ticks) <= Math.Abs((position - _second.Position).Ticks) ? _first : _second;
            nearer.SetPosition(value);
        }
    }
}
