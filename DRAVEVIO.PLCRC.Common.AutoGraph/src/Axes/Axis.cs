/*
 * Provides the shared behavior of a value axis: it stores the visible range, computes that range
 * from data or from a fixed range, and clamps every change against hard limits. Each axis owns a
 * text label, a frame and an AxisTics child, which are drawn as its child components. It also has
 * an AxisInfo that maps pointer positions to shift and resize regions. Derived axes supply the
 * data extent, the auto-range rule and the range-changed notification. AutoRange and SetAxisRange
 * both end in SetAxisRangeInternal, which validates, clamps, stores and invalidates, and raises
 * the notification when the requested ends differ from the stored ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;
using Label = DRAVEVIO.PLCRC.Common.AutoGraph.Components.Label;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public abstract class Axis : GraphComponentContainer
    {
        private bool drawMinorTickLabels;

        /// <summary>
        /// Both ends start as NaN; the range is only consulted while IsFixedRange is set.
        /// </summary>
        internal Range FixedRange;
        [DefaultValue(false)]
        [Category("Fixed")]
        public bool IsFixedRange { get; set; }
        
        /// <summary>
        /// When true, AxisTics draws its ticks with a two-pixel pen instead of a one-pixel pen.
        /// </summary>
        internal bool InternalIsActiveAxis;
        
        /// <summary>
        /// The current visible range. SetAxisRangeInternal writes it, and AxisTics may snap it to
        /// the outer ticks when FitToFullTicks applies.
        /// </summary>
        internal double InternalMaximum;
        internal double InternalMinimum;

        /// <summary>
        /// Absolute limits applied by SetAxisRangeInternal; the defaults leave any finite range
        /// unchanged.
        /// </summary>
        internal double InternalHardMaximum = double.MaxValue;
        internal double InternalHardMinimum = double.MinValue;

        internal double InternalDefaultMinimum = double.MinValue;
        internal double InternalDefaultMaximum = double.MaxValue;

        internal double InternalDefaultMimimumAutoRange = double.NaN;
        internal double InternalDefaultMaximumAutoRange = double.NaN;

        /// <summary>
        /// A requested span whose width is at or below this value is rejected; with the default of
        /// zero only an empty span is rejected.
        /// </summary>
        internal double InternalMinimumRange;
        private readonly Label mLabel;
        private int minorTickCount ;
        /// <summary>
        /// Used as the alpha channel of the minor tick pen.
        /// </summary>
        private int minorTickTransparency = 60;

        /// <summary>
        /// Starts with no owner; the axis is attached to a container later through SetParent.
        /// </summary>
        protected Axis()
            : base(null)
        {
            AutoRangeMode = AutoRangeMode.FitToData;

            // NaN at both ends means no fixed range until one is assigned.
            FixedRange = new Range(double.NaN, double.NaN);
            // The label is excluded from hit testing, so Under never reports it; a point on the
            // label resolves to the axis when it lies inside the axis bounds.
            mLabel = new Label(this, LabelStyles.Text) {IsHitTestable = false};
            // While hidden, the frame is left out of GraphComponents and is therefore neither
            // drawn nor hit tested.
            Frame = new Frame(this){Visible = false};
            // Double-clicking the axis runs AutoRange.
            Gestures.Add(new DoubleClickGesture(new DelegateAction(AutoRange)));
        }
        /// <summary>
        /// axis text
        /// </summary>
        [Category("Appearance")]
        public string Text
        {
            get{return mLabel.Text;}
            set{mLabel.Text = value;}
        }

        [Category("Appearance")]
        public bool TextVisible
        {
            get { return mLabel.Visible; }
            set { mLabel.Visible = value; }
        }
        /// <summary>
        /// axis text font
        /// </summary>
        [Category("Appearance")]
        public Font TextFont
        {
            get
            {
                return mLabel.Font;
            }
            set
            {
                mLabel.Font = value;
            }
        }
        /// <summary>
        /// axis text format flags
        /// </summary>
        [Category("Appearance")]
        public StringFormatFlags AxisTextFormatFlags
        {
            get
            {
                return mLabel.StringFormatFlags;
            }
            set
            {
                mLabel.StringFormatFlags = value;
            }
        }

        /// <summary>
        /// ticks custom format
        /// </summary>
        [Category("Ticks")]
        public string CustomFormat
        {
            get { return TickFormat.CustomFormat; }
            set { TickFormat.CustomFormat = value; }
        }
        /// <summary>
        /// determines if the minor tick labels should be drawn
        /// </summary>
        [Category("Ticks")]
        public bool DrawMinorTickLabels
        {
            get { return drawMinorTickLabels; }
            set { drawMinorTickLabels = value; Invalidate(); }
        }

        /// <summary>
        /// number of the minor ticks drawn between each interval
        /// </summary>
        [Category("Ticks")]
        public int MinorTickCount
        {
            get
            {
                return minorTickCount;
            }
            set
            {
                minorTickCount = value;
                Invalidate();
            }
        }

        [Category("Ticks")]
        public int MinorTickTransparency
        {
            get
            {
                return minorTickTransparency;
            }
            set
            {
                // Clamped to 0..255, the valid alpha range: 300 becomes 255 and -5 becomes 0. A
                // repaint is requested in every case.
                if (value >= 0 && value <= 255)
                {
                    minorTickTransparency = value;
                }
                else if (value < 0)
                {
                    minorTickTransparency = 0;
                }else if (value > 255)
                {
                    minorTickTransparency = 255;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// gets the frame component information
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Appearance")]
        public Frame Frame { get; private set; }

        /// <summary>
        /// gets or sets the auto range mode see <seealso cref="AutoRangeMode"/>
        /// </summary>
        [Category("Ticks")]
        public AutoRangeMode AutoRangeMode { get; set; }

        /// <summary>
        /// determines whether the current axis is auto ranged
        /// </summary>
        [Browsable(false)]
        public bool IsAutoRange { get; protected set; }

        [Browsable(false)]
        public bool IsResizable
        {
            get
            {
                // The axis counts as resizable only when some gesture carries an AxisResizeAction;
                // this also switches ResolveCursor over to the region cursors.
                return Gestures.SelectMany(x=>x.Actions).OfType<AxisResizeAction>().Any();
            }
        }

        [Browsable(false)]
        public AxisInfo AxisInfo { get; protected set; }

        protected internal Graph Graph
        {
            get
            {
                // Null when the owner is not a Graph, including when there is no owner.
                return owner as Graph;
            }
        }
        protected internal TickFormat TickFormat { get; set; }

        protected internal AxisTics AxisTics { get; set; }

        public override Cursor ResolveCursor(Point location)
        {
            // AxisInfo is consulted only for resizable axes; all others show the default cursor.
            return IsResizable ? AxisInfo.ResolveCursor(location) : System.Windows.Forms.Cursors.Default;
        }
        protected override IEnumerable<GraphComponent> GraphComponents
        {
            get
            {
                // AxisTics is always included, while the label and frame join only while visible,
                // and Union drops duplicates. The drawing phases follow this order, so the tics
                // draw before the label and the frame.
                return base.GraphComponents.ConcatSingle(AxisTics)
                                           .Union(new GraphComponent[]{mLabel, Frame}.Where(x=>x.Visible));
            }
        }

        protected override void PrepareComponentsLayout(ICanvas canvas)
        {
            base.PrepareComponentsLayout(canvas);
            // After base layout, the label takes the text bounds that AxisInfo computes for this
            // canvas.
            mLabel.Bounds = AxisInfo.GetTextBounds(canvas);
        }

        public override string ToString()
        {
            return base.ToString() + " (" + Text + ")";
        }

        /// <summary>
        /// Derived axes turn the data extent into the range shown after auto ranging.
        /// </summary>
        protected abstract Range ComputeAutoRange(double sourceMin, double sourceMax);

        protected virtual ITransformationProvider CreateTransformationProvider()
        {
            // The default mapping is linear; derived axes can return another provider.
            return new LinearTransformationProvider(this);
        }

        internal virtual Transformation GetScale(Rectangle bounds)
        {
            // A provider is created on each call and is given the bounds to map onto.
            return CreateTransformationProvider().CreateTransformation(bounds);
        }


        public Range GetAxisRange(bool autoRange)
        {
            var range = IsFixedRange ? GetFixedRange(autoRange) : GetFreeRange(autoRange);
            // A range with no width cannot be spread over pixels, so it is widened around its
            // value; any other range is returned as computed.
            if (!CanExtendRange(range))
            {
                return range;
            }
            return ComputeExtendedRange(range.Minimum, range.Maximum);
        }

        private bool CanExtendRange(Range range)
        {
            // True only when minimum and maximum are equal within double precision, that is, when
            // the range has no width.
            return Math.Abs(range.Maximum - range.Minimum - 0.0) < double.Epsilon;
        }

        private Range GetFreeRange(bool autoRange)
        {
            if (autoRange)
            {
                // The data extent comes from the derived axis, and ComputeAutoRange then turns it
                // into the range to show.
                var min = ComputeMinimumData();
                var max = ComputeMaximumData();
                return ComputeAutoRange(min, max);
            }
            else
            {
                // Without auto ranging, the stored visible range is reused as it is.
                return new Range(InternalMinimum, InternalMaximum);
            }
        }

        private Range GetFixedRange(bool autoRange)
        {
            // The stored range is kept only when it lies inside the fixed range and no auto range
            // is asked for; otherwise the fixed range is returned. With a fixed range of 0..100, a
            // stored 10..20 stays 10..20, while a stored -5..20 gives 0..100. With NaN fixed ends
            // every comparison is false, so the stored range is kept unless autoRange is true.
            return (!(InternalMinimum < FixedRange.Minimum) && !(InternalMaximum > FixedRange.Maximum) && !autoRange)
                        ? new Range(InternalMinimum, InternalMaximum)
                        : new Range(FixedRange.Minimum, FixedRange.Maximum);
        }

        public override bool HitTest(Point point)
        {
            // Unlike the base method, this ignores Visible and IsHitTestable, so an axis hits
            // anywhere within its bounds.
            return Bounds.Contains(point);
        }
        /// <summary>
        /// extends axis visible range
        /// </summary>
        protected virtual Range ComputeExtendedRange(double min, double max)
        {
            // Each end is widened by the power of ten nearest to its magnitude, or by 1 when that
            // end is zero. For min = max = 5, log10(5) ≈ 0.70 rounds to 1, giving -5..15; for min
            // = max = 0 the result is -1..1.
            double minPow = 1.0;
            double maxPow = 1.0;

            if (min != 0.0)
            {
                minPow = Math.Pow(10.0, Math.Round(Math.Log10(Math.Abs(min))));
            }

            if (max != 0.0)
            {
                maxPow = Math.Pow(10.0, Math.Round(Math.Log10(Math.Abs(max))));
            }
            return new Range(min - minPow, max + maxPow);
        }
        protected virtual double ComputeMinimumOffset(double min)
        {
            return 0;
        }

        protected virtual double ComputeMaximumOffset(double max)
        {
            return 0;
        }

        /// <summary>
        /// Called with the new stored range whenever SetAxisRangeInternal detects a change.
        /// </summary>
        protected abstract void OnAxisRangeChangedInternal(RangeEventArgs<double> e);

        protected abstract double ComputeMaximumData();

        protected abstract double ComputeMinimumData();

        public virtual void AutoRange()
        {
            // Computes the automatic range, stores it with the auto flag set, and then calls the
            // OnAutoRange hook.
            var range = GetAxisRange(true);
            SetAxisRangeInternal(range.Minimum, range.Maximum, true);
            OnAutoRange();
        }

        public bool SetAxisRange(double min, double max)
        {
            // Manual changes clear the auto-range flag; the result is false when the requested
            // span is too small.
            return SetAxisRangeInternal(min, max, false);
        }

        internal virtual bool SetAxisRangeInternal(double min, double max, bool isAutoRange)
        {
            // The flag is set before validation, so it changes even when the request is rejected
            // just below.
            IsAutoRange = isAutoRange;

            if (Math.Abs(max - min) <= InternalMinimumRange)
            {
                return false;
            }

            // Compared using the requested ends before clamping, so whether the notification fires
            // depends on what was asked for, not on the clamped result.
            var eventNeeded = (Math.Abs(min - InternalMinimum) > double.Epsilon) ||
                              (Math.Abs(max - InternalMaximum) > double.Epsilon);

            // Hard limits are applied first, then the fixed range when IsFixedRange is set. With a
            // fixed range of 0..100, a request of -10..50 is stored as 0..50.
            if (max >= InternalHardMaximum)
            {
                max = InternalHardMaximum;
            }

            if (min <= InternalHardMinimum)
            {
                min = InternalHardMinimum;
            }

            if (IsFixedRange && (max > FixedRange.Maximum))
            {
                max = FixedRange.Maximum;
            }

            if (IsFixedRange && (min < FixedRange.Minimum))
            {
                min = FixedRange.Minimum;
            }

            InternalMaximum = max;
            InternalMinimum = min;
            // A repaint is requested whether or not the range changed.
            Invalidate();
            if (eventNeeded)
            {
                // The event carries the stored, clamped values.
                OnAxisRangeChangedInternal(new RangeEventArgs<double>(InternalMinimum, InternalMaximum));
            }
            return true;
        }
        /// <summary>
        /// Hook called after AutoRange has stored the new range; it does nothing by default.
        /// </summary>
        protected virtual void OnAutoRange()
        {
            
        }
    }
}
