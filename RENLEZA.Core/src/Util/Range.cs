using System;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// Inclusive range of comparable values raising <see cref="Changed"/> when its bounds move.
    /// </summary>
    [Serializable]
    public class Range<T> : IRange<T>, ICloneable where T : IComparable<T>, IEquatable<T>
    {
        private T _start;
        private T _end;

        public Range()
        {
        }

        public Range(T start, T end)
        {
            _start = start;
            _end = end;
        }

        public T Start
        {
            get { return _start; }
            set { Update(value, _end); }
        }

        public T End
        {
            get { return _end; }
            set { Update(_start, value); }
        }

        public bool IsEmpty
        {
            get { return _start.CompareTo(_end) >= 0; }
        }

        [field: NonSerialized]
        public event EventHandler<RangeChangedEventArgs<T>> Changed;

        public bool Contains(T value)
        {
            return _start.CompareTo(value) <= 0 && _end.CompareTo(value) >= 0;
        }

        public bool Contains(T rangeStart, T rangeEnd)
        {
            return Contains(rangeStart) && Contains(rangeEnd);
        }

        public bool Contains(IRange<T> range)
        {
            return Contains(range.Start, range.End);
        }

        public void Update(T start, T end)
        {
            var previousStart = _start;
            var previousEnd = _end;
            _start = start;
            _end = end;
            var handler = Changed;
            if (handler != null && !(previousStart.Equals(start) && previousEnd.Equals(end)))
            {
                handler(this, new RangeChangedEventArgs<T>(previousStart, previousEnd, start, end));
            }
        }

        public void Update(IRange<T> source)
        {
            Update(source.Start, source.End);
        }

        /// <summary>
        /// Copies the bounds; the copy has no <see cref="Changed"/> subscribers.
        /// </summary>
        public object Clone()
        {
            return new Range<T>(_start, _end);
        }
    }

    /// <summary>
    /// Previous and current bounds of a changed <see cref="IRange{T}"/>.
    /// </summary>
    public class RangeChangedEventArgs<T> : EventArgs
    {
        public RangeChangedEventArgs(T previousStart, T previousEnd, T currentStart, T currentEnd)
        {
            PreviousStart = previousStart;
            PreviousEnd = previousEnd;
            CurrentStart = currentStart;
            CurrentEnd = currentEnd;
        }

        public T PreviousStart { get; private set; }
        public T PreviousEnd { get; private set; }
        public T CurrentStart { get; private set; }
        public T CurrentEnd { get; private set; }
    }
}
