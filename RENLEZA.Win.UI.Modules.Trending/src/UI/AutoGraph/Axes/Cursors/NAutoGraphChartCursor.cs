/*
 * Keeps one x-axis cursor for each bound chart area and moves them together, so every area shows
 * the same position or selected range. Each area gets a controller built by its own x axis: a
 * double controller while IsSelectingEnabled is set, a single one otherwise. All controllers share
 * the one _cursorRange, which Position and SelectedRange expose. A left click in a bound area
 * turns the cursors on and moves them there. A change to the axis range given to the constructor
 * recomputes the step interval handed to every controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes.Cursors {
    public class NAutoGraphChartCursor : IXAxisCursor {
        private Graph _graph;
        private readonly IRange<DateTime> _axisRange;
        private bool _isSelectingEnabled;
        private bool _isVisible;

        /// <summary>
        /// Write-only: pushes one x value, in the units the area's viewport transformation returns,
        /// to every controller.
        /// </summary>
        private double DoublePosition {
            set {
                foreach(var c in _cursors) {
                    c.DoublePosition = value;
                }
            }
        }

        public DateTime Position {
            get { return _cursorRange.Start; }
            // Setting a position puts both ends of the shared range on the same instant, which
            // collapses any selection.
            set { _cursorRange.Start = _cursorRange.End = value; }
        }

        public bool IsVisible {
            get { return _isVisible; }
            set {
                _isVisible = value;
                // Reaches only existing controllers; ones created later copy IsVisible in
                // CreateCursor.
                _cursors.ForEach(x => x.Visible = value);
            }
        }

        public IRange<DateTime> SelectedRange {
            get { return _cursorRange; }
        }

        public bool IsSelectingEnabled {
            get { return _isSelectingEnabled; }
            set {
                // The field is stored before RecreateCursors so that CreateCursor builds the new
                // kind; setting the same value again keeps the current controllers.
                var reinitNeeded = !(value == _isSelectingEnabled);
                _isSelectingEnabled = value;
                if(!reinitNeeded) {
                    return;
                }

                RecreateCursors();
            }
        }

        private readonly IRange<DateTime> _cursorRange = new Range<DateTime>();

        private readonly List<ICursorController> _cursors = new List<ICursorController>();

        /// <summary>
        /// Maps each controller to the area it draws in; its values serve as the list of bound
        /// areas for RecreateCursors and Clear.
        /// </summary>
        private readonly Dictionary<ICursorController, NAutoGraphChartArea> _areasByCursor
            = new Dictionary<ICursorController, NAutoGraphChartArea>();

        public NAutoGraphChartCursor(IRange<DateTime> axisRange) {
            if(axisRange == null) {
                throw new ArgumentNullException("axisRange");
            }
            _axisRange = axisRange;
            _axisRange.Changed += AxisRangeChanged;
        }

        private void AxisRangeChanged(object sender, RangeChangedEventArgs<DateTime> e) {
            AdjustAllCursorsInterval();
        }

        /// <summary>
        /// Raised by a bound area's left click with the clicked x value; the cursors in every bound
        /// area jump there, not only those in the clicked area.
        /// </summary>
        private void GraphClick(object sender, DoubleEventArgs args) {
            IsVisible = true;
            DoublePosition = args.Value;
        }

        public void BindToArea(NAutoGraphChartArea graph) {

            if(graph == null) {
                throw new ArgumentNullException("graph");
            }

            _graph = graph.Graph;
            var cursor = CreateCursor(graph);
            // CreateCursor sets no step, so the new cursor gets the interval for the current axis
            // range here.
            cursor.SetInterval(ComputeCursorInterval());
            _areasByCursor[cursor] = graph;
            graph.Click += GraphClick;

        }

        private void RecreateCursors() {
            // Areas are copied first because ClearCursors empties _areasByCursor.
            var listOfAreas = _areasByCursor.Values.ToList();

            ClearCursors();

            foreach(var graph in listOfAreas) {
                CreateCursor(graph);
            }

            // Recreated controllers start without an interval, so all of them get the current one.
            AdjustAllCursorsInterval();
        }


        private ICursorController CreateCursor(NAutoGraphChartArea area) {

            // Either kind of controller writes to the shared _cursorRange.
            var ret = IsSelectingEnabled
                          ? new DoubleCursorController(area.XAxis.CreateDoubleCursor(area), _cursorRange)
                          : new SingleCursorController(area.XAxis.CreateSingleCursor(area), _cursorRange) as
                            ICursorController;

            ret.Visible = IsVisible;

            _areasByCursor[ret] = area;
            _cursors.Add(ret);

            return ret;
        }

        public void MoveLeft() {
            _cursors.ForEach(x => x.MoveLeft());
        }

        public void MoveRight() {
            _cursors.ForEach(x => x.MoveRight());
        }

        public void RemoveSelection() {
            // Collapses the shared range onto its start, since Position reads Start.
            SelectedRange.Update(Position, Position);
        }

        /// <summary>
        /// Computes the cursor step interval in ticks from the length of the axis range.
        /// </summary>
        private long ComputeCursorInterval() {
            double selectionInMs;

            var selection = _axisRange.LengthInMilliseconds();

            // Longer axis ranges get coarser steps: over 10 s gives 100 ms, over 1 s gives 50 ms,
            // over 200 ms gives 5 ms, over 10 ms gives 1 ms, and anything shorter gives 0.1 ms.
            // For example, a 5000 ms range takes the 50 ms branch, which is 50 × 10000 = 500000
            // ticks.
            if(selection > 10000) {
                selectionInMs = 100;
            } else if(selection > 1000) {
                selectionInMs = 5 * 10;
            } else if(selection > 200) {
                selectionInMs = 5;
            } else if(selection > 10) {
                selectionInMs = 1;
            } else {
                selectionInMs = 1.0 / 10;
            }

            selectionInMs = selectionInMs * TimeSpan.TicksPerMillisecond;

            return (long)selectionInMs;

        }

        public void AdjustAllCursorsInterval() {
            var interval = ComputeCursorInterval();
            _cursors.ForEach(x => x.SetInterval(interval));
        }

        public void Clear() {
            // Click handlers must come off before ClearCursors, because it empties the map that is
            // used to find the areas.
            foreach(var graph in _areasByCursor.Values) {
                graph.Click -= GraphClick;
            }

            ClearCursors();
            IsVisible = false;
        }

        private void ClearCursors() {
            foreach(var cursorController in _cursors) {
                cursorController.Unbind();
            }
            foreach(var graph in _areasByCursor.Values) {
                // Clears every cursor on each bound graph, not only the ones made here.
                graph.Graph.Cursors.Clear();
            }

            _areasByCursor.Clear();
            _cursors.Clear();
        }
    }



}
