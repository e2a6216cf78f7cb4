/*
 * Holds the x/y data points of one plotted series, together with its drawing styles, child curves
 * and point labels, and draws and hit-tests it inside a viewport. Every constructor ends in a body
 * that calls Inicialize, then fills Points and creates the label collection. During layout, a
 * sub-curve copies the Viewport of its root curve. Draw checks that it has a viewport and both
 * transformations, scales the canvas, and lets each style that accepts the curve paint it before
 * the base class draws the children. HitTest builds a scaled Layer from the viewport and asks the
 * styles whether the point touches the curve.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{
    public class Curve : GraphComponentContainer, IViewport
    {
        private Color backgroundColor;
        private ComponentCollection<Curve> subCurves;
        private readonly DataPointLabelCollection labels;
        private bool showInLegend = true;

        /// <summary>
        /// Empty arrays give a curve with no points, so IsEmpty is true until points are added.
        /// </summary>
        internal Curve()
            : this(new double[0], new double[0])
        { }

        /// <summary>
        /// Creates curve without styles
        /// </summary>
        /// <param name="x">x values</param>
        /// <param name="y">y values</param>
        public Curve(double[] x, double[] y)
            : this(x, y, new ICurveStyle[0])
        { }

        /// <summary>
        /// The name defaults to an empty string.
        /// </summary>
        public Curve(double[] x, double[] y, params ICurveStyle[] styles)
            : this(string.Empty, x, y, styles)
        { }

        public Curve(DateTime[] x, double[] y, params ICurveStyle[] styles)
            : this(string.Empty, x, y, styles)
        { }

        public Curve(string name, double[] x, double[] y)
            : this(name, x, y, new ICurveStyle[0])
        { }

        /// <summary>
        /// Creates curve with specific <see cref="ICurveStyle"/> styles
        /// </summary>
        /// <param name="x">x values</param>
        /// <param name="y">y values</param>
        /// <param name="styles">the <see cref="CurveStyles"/> for curve</param>
        public Curve(string name, DateTime[] x, double[] y, params ICurveStyle[] styles)
            : base(null)
        {
            // Inicialize must run first because it creates Points, and calling AddRange on the
            // still-null property would throw.
            Inicialize(name, styles);
            Points.AddRange(x, y);
            // The label collection is built last and receives this fully initialised curve.
            labels = new DataPointLabelCollection(this);
        }

        public Curve(string name, double[] x, double[] y, params ICurveStyle[] styles)
            : base(null)
        {
            Inicialize(name, styles);
            Points.AddRange(x, y);
            labels = new DataPointLabelCollection(this);
        }

        /// <summary>
        /// Sets display defaults, gives DragLegend a drag gesture bound to this curve, and creates
        /// the sub-curve, style and point collections.
        /// </summary>
        private void Inicialize(string curevName, IEnumerable<ICurveStyle> styles)
        {
            Name = curevName;
            NameVisible = false;
            // With None, neither NoAutoRangeX nor NoAutoRangeY is set, so a curve with points or
            // sub-curves counts in range calculations by default.
            CurveOptions = CurveOptions.None;
            
            Size = 1;
            // Color.Empty makes the BackgroundColor getter fall back to ForeColor.
            BackgroundColor = Color.Empty;

            DragLegend = new CurveDragIndicator(this);
            DragLegend.Gestures.Add(new DragGesture(new CurveIndicatorMoveAction(this)));
            subCurves = new ComponentCollection<Curve>(this);
            Styles = new StyleCollection();
            Styles.AddRange(styles);
            Points = new DataPointCollection();
        }

        /// <summary>
        /// The visibility filter covers both the base components and the sub-curves, and labels are
        /// filtered separately, so hidden children are left out.
        /// </summary>
        protected override IEnumerable<GraphComponent> GraphComponents { get { return base.GraphComponents.Union(subCurves).Where(x => x.Visible).Union(Labels.Where(x => x.Visible)); } }


        [Browsable(false)]
        public DataPointLabelCollection Labels { get { return labels; } }

        [Browsable(false)]
        public Curve RootCurve
        {
            get
            {
                // Walks up the owner chain while owners are curves. If A owns B and B owns C,
                // C.RootCurve is A, but A.RootCurve is null because a top-level curve returns
                // null, not itself.
                var currentCurve = this;
                while(true)
                {
                    var parentCurve = currentCurve.owner as Curve;
                    if(parentCurve == null)
                    {
                        break;
                    }
                    currentCurve = parentCurve;
                }
                return currentCurve == this ? null : currentCurve;
            }
        }

        [Category("Appearance")]
        public CurveDragIndicator DragLegend { get; internal set; }

        [Browsable(false)]
        public Viewport Viewport { get; set; }

        [Category("Data")]
        public ComponentCollection<Curve> SubCurves { get { return subCurves; } }

        [Category("Appearance")]
        public Color BackgroundColor
        {
            // A background left at Color.Empty reads back as ForeColor, so a red curve with no
            // background set fills with red.
            get { return backgroundColor == Color.Empty ? ForeColor : backgroundColor; }
            set { backgroundColor = value; }
        }

        [Category("Layout")]
        [DefaultValue(CurveOptions.None)]
        public CurveOptions CurveOptions { get; set; }

        [Category("Description")]
        public string Name { get; set; }

        [Category("Description")]
        public bool NameVisible { get; set; }

        [Category("Appearance")]
        [DefaultValue(0)]
        public int PointSize { get; set; }

        [Category("Data")]
        [Editor("System.ComponentModel.Design.CollectionEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public DataPointCollection Points { get; private set; }

        [Category("Behavior")]
        public bool ShowInLegend
        {
            get { return showInLegend; }
            set
            {
                // Invalidates on every set, even when the value has not changed.
                showInLegend = value;
                Invalidate();
            }
        }

        [DefaultValue(1)]
        [Category("Appearance")]
        public int Size { get; set; }

        [Category("Appearance")]
        [Editor("DRAVEVIO.PLCRC.Common.Design.StylesEditor, DRAVEVIO.PLCRC.Common.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public StyleCollection Styles { get; private set; }

        /// <summary>
        /// If MinimumX or MaximumX should be calculated from this curve.
        /// </summary>
        internal bool UseInXCalculations { get { return (!IsEmpty || SubCurves.Any()) && (CurveOptions & CurveOptions.NoAutoRangeX) == 0; } }

        /// <summary>
        /// If MinimumY or MaximumY should be calculated from this curve.
        /// </summary>
        internal bool UseInYCalculations { get { return (!IsEmpty || SubCurves.Any()) && (CurveOptions & CurveOptions.NoAutoRangeY) == 0; } }

        /// <summary>
        /// Returns true if <see cref="Points"/> is empty;
        /// </summary>
        public bool IsEmpty { get { return Points.Count == 0; } }

        /// <summary>
        /// Returns fragments for my visible viewport. 
        /// </summary>
        public Fragment[] GetFragments()
        {
            // The visible range comes from the current Viewport, so this needs a Viewport to be
            // assigned.
            return GetFragments(Viewport.XMinimum, Viewport.XMaximum);
        }

        /// <summary>
        /// Returns fragments for specify range of value.
        /// </summary>
        public Fragment[] GetFragments(double minimum, double maximum)
        {
            // Materialises the fragments so the caller gets a fixed array rather than a lazy
            // sequence.
            return Points.GetFragments(minimum, maximum).ToArray();
        }

        /// <summary>
        /// gets firts xTransformation for this curve
        /// </summary>
        protected virtual Transformation GetXTransformation()
        {
            // X uses the viewport's single transformation, while Y is resolved per curve because
            // the viewport's Y transformation takes the curve.
            return Viewport.GetXTransformation();
        }

        protected virtual Transformation GetYTransformation()
        {
            return Viewport.GetYTransformation(this);
        }

        public override System.Windows.Forms.Cursor ResolveCursor(Point location)
        {
            return System.Windows.Forms.Cursors.Cross;
        }

        protected override void PrepareComponentsLayout(ICanvas canvas)
        {
            base.PrepareComponentsLayout(canvas);
            // Top-level curves keep the Viewport assigned to them; a sub-curve's Viewport is
            // overwritten with the root's on every layout pass.
            if(RootCurve == null)
            {
                return;
            }
            Viewport = RootCurve.Viewport;
        }

        internal override void SetParent(GraphComponentContainer parent)
        {
            base.SetParent(parent);
            // The drag legend is given the curve's parent, so it sits beside the curve in the
            // container rather than inside it.
            DragLegend.SetParent(parent);
        }

        /// <summary>
        /// Draws <see cref="Curve"/> with all <see cref="Styles"/> and subcurves.
        /// </summary>
        internal override void Draw(ICanvas canvas)
        {
            // Throws before drawing; an empty curve still passes this check.
            if(Viewport == null)
            {
                throw new InvalidOperationException("Viewport can't be null");
            }
            // An empty curve skips its own styles, but base.Draw below still runs so sub-curves
            // and labels are drawn.
            if(!IsEmpty)
            {
                var xTransformation = GetXTransformation();
                var yTransformation = GetYTransformation();

                if(xTransformation == null || yTransformation == null)
                {
                    throw new InvalidOperationException("Transformation can't be null");
                }

                // The canvas takes this curve's Bounds before the scale is set, so styles draw
                // within that rectangle.
                canvas.Bounds = Bounds;
                canvas.SetViewportScale(xTransformation, yTransformation);
                // The pen, brush and font handle is disposed when the using block ends, before
                // base.Draw paints the children.
                using(var handle = canvas.With.Pen(ForeColor, Size).AndBrush(BackgroundColor).AndFont(Font))
                {
                    // Only styles whose CanDraw accepts this curve paint.
                    foreach(var style in Styles.Where(s => s.CanDraw(this)))
                    {
                        style.Draw(canvas, this);
                    }
                }
            }
            base.Draw(canvas);
        }

        public override bool HitTest(Point point)
        {
            // Returns false without touching the styles if the curve is empty, hidden, has no
            // viewport, or is not among the viewport's curves.
            if(IsEmpty || !Visible || Viewport == null || !Viewport.Curves.Contains(this))
            {
                return false;
            }
            // A Layer with the viewport's bounds and scale lets styles convert the pixel point
            // into data coordinates without a real canvas.
            var layer = new Layer{Bounds = Viewport.Bounds};
            layer.SetViewportScale(Viewport.GetXTransformation(), Viewport.GetYTransformation(this));
            // Needs both the point inside Bounds and at least one style reporting a hit.
            return Bounds.Contains(point) && Styles.Any(s => s.HitTest(layer, this, point));
        }

        internal override IEnumerable<GraphComponent> Under(Point p)
        {
            // Returns this curve and its direct sub-curves that pass HitTest; labels are not
            // included.
            return new GraphComponent[] {this}.Union(subCurves).Where(g => g.HitTest(p));
        }
        
        /// <summary>
        /// Returns nearest <see cref="DataPoint"/> (point not position!) closest for xPosition in screen pixels
        /// </summary>
        /// <param name="xPosition"></param>
        /// <returns></returns>
        public DataPoint NearestValueAtXPosition(int xPosition)
        {
            // Converts the pixel to an x value and returns the nearest stored point, not an
            // interpolated value.
            double value = GetXTransformation().PixelToValue(xPosition);

            return Points.FindNearestAtXPosition(value);
        }

        /// <summary>
        /// Returns first <see cref="DataPoint"/> (position not point!) of <see cref="Points"/> of value is between X element <see cref="DataPoint"/> of <see cref="Points"/> otherwise empty array
        /// </summary>
        public IEnumerable<DataPoint> ValueAt(double position)
        {
            // Only the first style decides the result; a curve with no styles yields an empty
            // sequence.
            var style = Styles.FirstOrDefault();
            if (style == null)
            {
                return Enumerable.Empty<DataPoint>();
            }
            return style.ValueAt(this, position);
        }

        /// <summary>
        /// Through IViewport the curve reports the viewport's bounds, not its own component Bounds.
        /// </summary>
        Rectangle IViewport.Bounds { get { return Viewport.Bounds; } }

        /// <summary>
        /// Returns transformation for curves X axis
        /// </summary>
        public Transformation XTransformation { get { return Viewport.GetXTransformation(); } }

        /// <summary>
        /// Returns transformation for curves Y axis
        /// </summary>
        public Transformation YTransformation { get { return Viewport.GetYTransformation(this); } }
    }
}
