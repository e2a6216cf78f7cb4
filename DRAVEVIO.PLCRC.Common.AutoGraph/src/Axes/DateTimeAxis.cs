/*
 * Exposes a horizontal axis in DateTime terms while the inherited axis logic works on doubles:
 * every property and SetRange convert through DateTimeTransformation, and the inherited
 * double-valued range hook is converted back and raised again as a typed RangeChanged event. The
 * setters for FixedMinimum, HardMinimum, DefaultMinimum and DefaultAutoRangeMinimum raise any
 * value earlier than DateTimeTransformation.DateTimeOffset up to that offset before converting,
 * while the maximum-side setters convert the value as given. MinimumRange skips
 * DateTimeTransformation entirely and is stored as raw TimeSpan ticks.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public class DateTimeAxis : XAxis
    {
        /// <summary>
        /// Key under which RangeChanged handlers are stored in the inherited Events list; it is
        /// static, so one key serves every instance while each instance keeps its own handlers.
        /// </summary>
        private static readonly object EventRangeChanged = new object();

        /// <summary>
        /// Defaults span the widest DateTime range, but the minimum-side setters store
        /// DateTimeTransformation.DateTimeOffset in place of DateTime.MinValue for HardMinimum and
        /// DefaultMinimum; MinimumRange starts at one millisecond.
        /// </summary>
        public DateTimeAxis()
        {
            TickFormat = new DateTimeTickFormat();
            MinimumRange = new TimeSpan(0, 0, 0, 0, 1);
            HardMinimum = DateTime.MinValue;
            HardMaximum = DateTime.MaxValue;
            DefaultMinimum = DateTime.MinValue;
            DefaultMaximum = DateTime.MaxValue;
        }

        public DateTime FixedMinimum
        {
            get
            {
                return DateTimeTransformation.ToDateTime(FixedRange.Minimum);
            }
            set
            {
                FixedRange.Minimum = DateTimeTransformation.FromDateTime(value.Ticks < DateTimeTransformation.DateTimeOffset.Ticks ? DateTimeTransformation.DateTimeOffset : value);
            }
        }

        public DateTime FixedMaximum
        {
            get
            {
                return DateTimeTransformation.ToDateTime(FixedRange.Maximum);
            }
            set
            {
                FixedRange.Maximum = DateTimeTransformation.FromDateTime(value);
            }
        }

        public DateTime Minimum
        {
            get
            {
                // Minimum and Maximum are read-only views of the current range; to change them,
                // use SetRange.
                return DateTimeTransformation.ToDateTime(InternalMinimum);
            }
        }

        public DateTime Maximum
        {
            get
            {
                return DateTimeTransformation.ToDateTime(InternalMaximum);
            }
        }

        public DateTime HardMinimum
        {
            get
            {
                return DateTimeTransformation.ToDateTime(InternalHardMinimum);
            }
            private set
            {
                InternalHardMinimum = DateTimeTransformation.FromDateTime(value.Ticks < DateTimeTransformation.DateTimeOffset.Ticks ? DateTimeTransformation.DateTimeOffset : value);
            }
        }

        public DateTime HardMaximum
        {
            get
            {
                return DateTimeTransformation.ToDateTime(InternalHardMaximum);
            } 
            private set
            {
                InternalHardMaximum = DateTimeTransformation.FromDateTime(value);
            }
       }

       public DateTime DefaultMinimum
       {
           get
           {
               return DateTimeTransformation.ToDateTime(InternalDefaultMinimum);
           }
           set
           {
               InternalDefaultMinimum = DateTimeTransformation.FromDateTime(value.Ticks < DateTimeTransformation.DateTimeOffset.Ticks ? DateTimeTransformation.DateTimeOffset : value);
           }
       }

        public DateTime DefaultMaximum
        {
            get
            {
                return DateTimeTransformation.ToDateTime(InternalDefaultMaximum);
            }
            set
            {
                InternalDefaultMaximum = DateTimeTransformation.FromDateTime(value);
            }
        }

        public TimeSpan MinimumRange
        {
            get
            {
                // InternalMinimumRange holds TimeSpan ticks, so the getter casts it back; one
                // millisecond is stored as 10000.
                return new TimeSpan((long) InternalMinimumRange);
            }
            set
            {
                InternalMinimumRange =  value.Ticks;
            }
        }

        public DateTime DefaultAutoRangeMinimum
        {
            get
            {
                return DateTimeTransformation.ToDateTime(InternalDefaultMimimumAutoRange);
            }
            set
            {
                InternalDefaultMimimumAutoRange = DateTimeTransformation.FromDateTime(value.Ticks < DateTimeTransformation.DateTimeOffset.Ticks ? DateTimeTransformation.DateTimeOffset : value);
            }
        }

        public DateTime DefaultAutoRangeMaximum
        {
            get
            {
                return DateTimeTransformation.ToDateTime(InternalDefaultMaximumAutoRange);
            }
            set
            {
                InternalDefaultMaximumAutoRange = DateTimeTransformation.FromDateTime(value);
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a reversed range before any conversion, while
        /// equal limits pass; unlike the property setters, neither limit is raised to
        /// DateTimeTransformation.DateTimeOffset here.
        /// </summary>
        public virtual void SetRange(DateTime min, DateTime max)
        {
            if(max < min)
                throw new ArgumentOutOfRangeException();

            double fminimum = DateTimeTransformation.FromDateTime(min);
            double fmaximum = DateTimeTransformation.FromDateTime(max);

            SetAxisRange(fminimum,  fmaximum);
        }

        public event EventHandler<RangeEventArgs<DateTime>> RangeChanged
        {
            add { Events.AddHandler(EventRangeChanged, value); }
            remove { Events.RemoveHandler(EventRangeChanged, value); }
        }

        protected virtual void OnRangeChanged(RangeEventArgs<DateTime> e)
        {
            // Looks up the handlers by the static key and skips raising when none of the expected
            // type were added.
            var handler = Events[EventRangeChanged] as EventHandler<RangeEventArgs<DateTime>>;
            if (handler == null)
                return;
            handler(this, e);
        }

        /// <summary>
        /// Override of the double-valued range hook: it converts both limits back to DateTime so
        /// RangeChanged subscribers receive calendar values.
        /// </summary>
        protected override void OnAxisRangeChangedInternal(RangeEventArgs<double> e)
        {
            DateTime minimum = DateTimeTransformation.ToDateTime(e.Minimum);
            DateTime maximum = DateTimeTransformation.ToDateTime(e.Maximum);

            OnRangeChanged( new RangeEventArgs<DateTime>(minimum, maximum));
        }
    }
}
