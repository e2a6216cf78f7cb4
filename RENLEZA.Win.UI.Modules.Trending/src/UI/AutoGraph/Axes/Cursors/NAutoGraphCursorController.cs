/*
 * Adapts a cursor of type T to ICursorController by passing visibility, interval and left or right
 * moves straight to the cursor. Subclasses supply position setting and react to changes of a
 * shared time range. The constructor subscribes to that range's Changed event, and Unbind removes
 * the subscription.
 */
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes.Cursors
{
    internal abstract class NAutographCursorController<T> : ICursorController where T : class, ICursorBase
    {
        private readonly T _cursor;
        private readonly IRange<System.DateTime> _range;
        protected internal T Cursor
        {
            get { return _cursor; }
        }

        public IRange<System.DateTime> Range
        {
            get { return _range; }
        }


        public bool Visible
        {
            get
            {
                T c = Cursor;
                return c.Visible;
            }
            set
            {
                T c = Cursor;
                c.Visible = value;
            }
        }

        /// <summary>
        /// Set-only; each subclass decides how a numeric position maps onto its cursor.
        /// </summary>
        public abstract double DoublePosition
        {
            set;
        }

        protected NAutographCursorController(T cursor, IRange<System.DateTime> range)
        {
            if (cursor == null)
            {
                throw new System.ArgumentNullException("cursor");
            }
            _cursor = cursor;
            // The range has no null check, so a null range throws NullReferenceException at the
            // subscription below rather than ArgumentNullException.
            _range = range;
            _range.Changed += RangeChanged;
        }

        public void SetInterval(double interval)
        {
            T c = Cursor;
            c.Interval = interval;
        }

        public void MoveLeft()
        {
            T c = Cursor;
            c.MoveLeft();
        }

        public void MoveRight()
        {
            T c = Cursor;
            c.MoveRight();
        }

        public void Unbind()
        {
            _range.Changed -= RangeChanged;
        }


        /// <summary>
        /// Invoked through the range's Changed event from construction until Unbind.
        /// </summary>
        protected abstract void RangeChanged(object sender, RangeChangedEventArgs<System.DateTime> e);
    }
}
