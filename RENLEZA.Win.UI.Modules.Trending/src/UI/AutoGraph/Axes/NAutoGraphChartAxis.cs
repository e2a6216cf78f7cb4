/*
 * Abstract axis that owns one fixed Range<T> and a stack of zoom history entries for subclasses. A
 * change made through Range reaches OnRangeChanged, except the first one while the stack is empty,
 * which only records the old bounds as the base entry. UpdateRange changes the bounds with neither
 * effect.
 */
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes {
    public abstract class NAutoGraphChartAxis<T> : IAxis<T>
        where T : System.IEquatable<T>, System.IComparable<T> {
        private readonly Range<T> _range;
        private readonly Stack<NAutoGraphHistoryRange<T>> _history = new Stack<NAutoGraphHistoryRange<T>>();
        protected NAutoGraphChartAxis() {
            _range = new RENLEZA.Core.Util.Range<T>();
            _range.Changed += RangeChanged;
        }

        private void RangeChanged(object sender, RangeChangedEventArgs<T> e) {
            if(!_history.Any()) {
                _history.Push(new NAutoGraphHistoryRange<T>(ZoomType.Start, e.PreviousStart, e.PreviousEnd));
                return;
            }

            OnRangeChanged(new NAutoGraphRange<T>(e.PreviousStart, e.PreviousEnd),
                               new NAutoGraphRange<T>(e.CurrentStart, e.CurrentEnd));

        }



        public void UpdateRange(T start, T end) {
            // The handler is detached so that programmatic updates neither add history nor call
            // OnRangeChanged.
            _range.Changed -= RangeChanged;
            Range.Update(start, end);
            _range.Changed += RangeChanged;
        }

        protected abstract void OnRangeChanged(NAutoGraphRange<T> prev, NAutoGraphRange<T> current);

        public void RefreshRange() {
            UpdateRange(Range.Start, Range.End);
        }

        public IRange<T> Range {
            get {
                return _range;
            }
            set {
                // The instance can't be replaced, because the constructor attached RangeChanged to
                // it.
                throw new System.NotSupportedException();
            }
        }


        protected NAutoGraphHistoryRange<T> Pop() {
            // The Start entry is the base of the stack and is returned without being removed, so
            // repeated calls stop there. On an empty stack Peek throws.
            if(_history.Peek().ZoomType == ZoomType.Start) {
                return _history.Peek();
            }

            return _history.Pop();
        }

        protected void Push(NAutoGraphHistoryRange<T> range) {
            // Start entries are dropped, so only the first recorded change or InitHistory sets the
            // base.
            if(range.ZoomType == ZoomType.Start) {
                return;
            }
            _history.Push(range);
        }

        protected void InitHistory(NAutoGraphRange<T> startRange) {
            _history.Clear();
            _history.Push(new NAutoGraphHistoryRange<T>(ZoomType.Start, startRange.Start, startRange.End));
        }

    }
}
