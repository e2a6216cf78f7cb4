/*
 * Keeps a date-time X axis shared by one or more chart areas and records a zoom history once a
 * user changes its range. Init attaches an area, binds the cursor to it and listens for its range
 * events, while Clear detaches them all. The first range change from an area freezes the axis and
 * seeds the history, and later changes push to it. While frozen, OnRangeChanged compares each new
 * range with the previous one to either record the step or go back to the last stored range.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes.Cursors;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes
{
    public abstract class NAutoGraphXAxisBase : NAutoGraphChartAxis<DateTime>, IXAxis
    {
        private readonly NAutoGraphChartCursor _cursorWraper;
        private readonly ICollection<VerticalLineSettings> _verticalLines;
        private readonly List<NAutoGraphChartArea> _areaWrapers;
        /// <summary>
        /// Starts true so that the constructor's assignment of false counts as a change, though no
        /// handler can be attached at that point.
        /// </summary>
        private bool _isFrozen = true;

        protected NAutoGraphXAxisBase() 
        {
            _cursorWraper = new NAutoGraphChartCursor(Range);
            _areaWrapers = new List<NAutoGraphChartArea>();
            _verticalLines = new Collection<VerticalLineSettings>();
            IsFrozen = false;
        }

        internal abstract INAutoGraphXAxis CreateXAxis();

        public IXAxisCursor Cursor
        {
            get { return _cursorWraper; }
        }

        public ICollection<VerticalLineSettings> StaticMarkers
        {
            get { return _verticalLines; }
        }

        public bool IsFrozen
        {
            get { return _isFrozen; }
            set
            {
                var isChanged = _isFrozen != value;
                _isFrozen = value;

                if(isChanged && FrozenChanged != null)
                    FrozenChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler FrozenChanged;

        /// <summary>
        /// Runs only while frozen. The step is recorded in two cases: the zoom goes the same way as
        /// the last entry, or that entry is Start, or it is the default value and this step zooms
        /// in. Then the popped entry goes back and the previous range is pushed on top. A step the
        /// other way drops the entry and restores its range, which acts as an undo.
        /// </summary>
        protected override void OnRangeChanged(NAutoGraphRange<DateTime> prev, NAutoGraphRange<DateTime> current)
        {
            if(!IsFrozen)
                return;

            var zoomType = ComputeZoomType(prev, current);

            if(zoomType == ZoomType.None)
                return;

            var history = Pop();

            if(zoomType == history.ZoomType || history.ZoomType == ZoomType.Start || (history.ZoomType == default(ZoomType) && zoomType == ZoomType.In))
            {
                Push(history);
                Push(new NAutoGraphHistoryRange<DateTime>(zoomType, prev.Start, prev.End));
                return;
            } 
            UpdateRange(history.Start, history.End);

        }

        private void ParentAreaXAxisRangeChanged(object sender, RangeEventArgs<DateTime> e)
        {
            // The first change seeds the history with the range held before it, and later changes
            // push that range as a ZoomAndPan entry.
            if(!IsFrozen)
            {
                IsFrozen = true;
                InitHistory(new NAutoGraphRange<DateTime>(Range.Start, Range.End));
            }
            else
            {
                Push(new NAutoGraphHistoryRange<DateTime>(ZoomType.ZoomAndPan, Range.Start, Range.End));
            }

            // The Y ranges of every attached area are saved before the X update and restored after
            // it, so changing X leaves their Y scale in place.
            _areaWrapers.ForEach(x => x.SaveYRange());
            UpdateRange(e.Minimum, e.Maximum);
            _areaWrapers.ForEach(x => x.RestorYRange());
        }

        /// <summary>
        /// Gives In when the new range is narrower on at least one side and wider on neither, and
        /// Out for the reverse. Equal ranges, pans and mixed moves give None. Example: 10:00–12:00
        /// to 10:30–12:00 yields In, and to 10:30–12:30 yields None.
        /// </summary>
        private static ZoomType ComputeZoomType(NAutoGraphRange<DateTime> prev, NAutoGraphRange<DateTime> current)
        {
            var xMinResult = DateTime.Compare(prev.Start, current.Start);
            var xMaxResult = DateTime.Compare(prev.End, current.End);

            if(xMinResult < 0 && xMaxResult == 0)
                return ZoomType.In;

            if(xMinResult == 0 && xMaxResult > 0)
                return ZoomType.In;

            if(xMinResult < 0 && xMaxResult > 0)
                return ZoomType.In;

            if(xMinResult > 0 && xMaxResult == 0)
                return ZoomType.Out;

            if(xMinResult == 0 && xMaxResult < 0)
                return ZoomType.Out;

            if(xMinResult > 0 && xMaxResult < 0)
                return ZoomType.Out;

            return ZoomType.None;
        }

        internal void Init(NAutoGraphChartArea parentArea)
        {
            if(parentArea == null)
                throw new ArgumentNullException("parentArea");

            _areaWrapers.Add(parentArea);
            _cursorWraper.BindToArea(parentArea);
            parentArea.XAxisRangeChanged += ParentAreaXAxisRangeChanged;
        }

        internal void Clear()
        {
            // Handlers are removed before the list is emptied, since afterwards the areas could no
            // longer be reached to unsubscribe.
            _areaWrapers.ForEach(x => x.XAxisRangeChanged -= ParentAreaXAxisRangeChanged);
            _areaWrapers.Clear();
            _cursorWraper.Clear();
        }
    }
}
