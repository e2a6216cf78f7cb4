using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Cursors
{
    /// <summary>
    /// Vertical line where you can read value from curves. It has two modification:
    /// 1. <see cref="Cursor"/> with more <see cref="SubCursors"/>, which can't have own <see cref="SubCursors"/>
    /// 2. appends anywhere
    /// </summary>
    public class SingleCursor : GraphComponentContainer
    {
        private readonly Collection<ICursorStyle> styles;
        private double position = double.NaN;

        /// <summary>
        /// Constructor, with default styles.
        /// <list type="bullet">
        ///     <item><description><see cref="CursorStyles.Line"/></description></item>
        ///     <item><description><see cref="CursorStyles.HandleShapeInvertedTriangle"/></description></item>
        ///     <item><description><see cref="CursorStyles.SubCursors"/></description></item>
        /// </list>
        /// </summary>
        public SingleCursor()
            : this(CursorStyles.Line, CursorStyles.HandleShapeInvertedTriangle, CursorStyles.SubCursors)
        { }

        /// <summary>
        /// Constructor with own styles
        /// </summary>
        /// <param name="styles"></param>
        public SingleCursor(params ICursorStyle[] styles)
            : base(null)
        {
            this.styles = new Collection<ICursorStyle>();
            this.styles.AddRange(styles);
            IndicatorsSize = 3;
            ShapeHandleSize = 3;
            SubCursors = new ComponentCollection<SingleCursor>(this);

            Gestures.Add(new DragGesture(new SingleCursorMoveAction(this)));
        }

        /// <summary>
        /// Cursors attached to this cursor
        /// </summary>
        public ComponentCollection<SingleCursor> SubCursors { get; private set; }

        /// <summary>
        /// Graph which owns this cursor or its root cursor
        /// </summary>
        [Browsable(false)]
        public Graph Graph
        {
            get
            {
                var graph = owner as Graph;
                if(graph != null)
                {
                    return graph;
                }
                return RootCursor.Graph;
            }
        }

        /// <summary>
        /// Returns values for all curves in the same place
        /// </summary>
        [Browsable(false)]
        public IEnumerable<CursorIndicator> Indicators { get { return ComputeIndicators(); } }

        /// <summary>
        /// Styles, which are used for drawing this <see cref="SingleCursor"/>
        /// </summary>
        [Browsable(false)]
        public Collection<ICursorStyle> Styles { get { return styles; } }

        [Browsable(false)]
        public bool IsTransferable { get { return Gestures.SelectMany(x => x.Actions).OfType<SingleCursorMoveAction>().Any(); } }

        [Category("Appearance")]
        public int IndicatorsSize { get; set; }

        [Category("Appearance")]
        public int ShapeHandleSize { get; set; }

        [Category("Appearance")]
        public int LineWidth { get; set; }

        [Category("Data")]
        public double Position
        {
            get { return position; }
            set
            {
                if(position == value)
                {
                    return;
                }
                position = value;
                OnPositionChanged(new CursorEventArgs(value));
            }
        }

        [Category("Data")]
        public DateTime DatePosition
        {
            get { return DateTimeTransformation.ToDateTime(Position); }
            set { Position = DateTimeTransformation.FromDateTime(value); }
        }

        [Browsable(false)]
        public SingleCursor RootCursor
        {
            get
            {
                var currentCursor = this;
                while(true)
                {
                    var parentCursor = currentCursor.owner as SingleCursor;
                    if(parentCursor == null)
                    {
                        break;
                    }
                    currentCursor = parentCursor;
                }
                return currentCursor == this ? null : currentCursor;
            }
        }

        public int Depth
        {
            get
            {
                var depth = 1;
                var currentCursor = this;
                while(true)
                {
                    var parentCursor = currentCursor.owner as SingleCursor;
                    if(parentCursor == null)
                    {
                        return depth;
                    }
                    currentCursor = parentCursor;
                    depth++;
                }
            }
        }

        /// <summary>
        /// Layout for DragGesture
        /// </summary>
        /// <param name="canvas"></param>
        protected override void PrepareComponentsLayout(ICanvas canvas)
        {
            base.PrepareComponentsLayout(canvas);
            var viewport = Graph.Viewport;
            int x = viewport.GetXTransformation().ValueToPixel(position);
            Bounds = new Rectangle(x - 3, viewport.Bounds.Top, LineWidth + 6, viewport.Bounds.Height);
        }

        /// <summary>
        /// Return all components, which will be invalidated with <see cref="Invalidate()"/> function
        /// </summary>
        protected override IEnumerable<GraphComponent> GraphComponents { get { return base.GraphComponents.Union(SubCursors); } }

        /// <summary>
        /// Standard implementation. Invokes the <see cref="PositionChanged"/>
        /// </summary>
        protected virtual void OnPositionChanged(CursorEventArgs e)
        {                                                                                                          
            if(PositionChanged != null)
            {
                PositionChanged.Invoke(this, e);
            }
        }

        /// <summary>
        /// Returns cursor, which will be visible of mouse hovers on graph.
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public override System.Windows.Forms.Cursor ResolveCursor(Point location)
        {
            return IsTransferable ? System.Windows.Forms.Cursors.Hand : System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Returns true, of point is on cursor. 
        /// </summary>
        public override bool HitTest(Point point)
        {
            return Styles.Any(x => x.HitTest(this, point));
        }

        /// <summary>
        /// Draw this cursor, using its styles. You can find default in <see cref="CursorStyles"/>
        /// </summary>
        internal override void Draw(ICanvas canvas)
        {
            foreach(var style in Styles)
            {
                style.Draw(canvas, this);
            }
        }
        /// <summary>
        /// Returns all <see cref="CursorIndicator"/> for all visible curves.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<CursorIndicator> ComputeIndicators()
        {
            return Graph.Viewport.Curves.Where(CanCreateIndicator).Select(CreateIndicator);
        }

        protected virtual bool CanCreateIndicator(Curve curve)
        {
            return true;
        }

        /// <summary>
        /// Creates new <see cref="CursorIndicator"/> from curve and this <see cref="SingleCursor"/>
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        private CursorIndicator CreateIndicator(Curve curve)
        {
            DataPoint value = curve.Points.FindNearestAtXPosition(Position);
            if(value.IsEmpty || double.IsNaN(value.X) || double.IsNaN(value.Y))
            {
                return new CursorIndicator(curve, DataPoint.Empty);
            }
            var lastPoint = curve.Points.LastOrDefault();
            var firstPoint = curve.Points.FirstOrDefault();
            //Return empty point, which is not in visible range -> doesn't draw indicator
            if(lastPoint.Equals(value) && lastPoint.X < Position || firstPoint.Equals(value) && firstPoint.X > Position)
            {
                return new CursorIndicator(curve, DataPoint.Empty);
            }
            return new CursorIndicator(curve, value);
        }

        public event EventHandler<CursorEventArgs> PositionChanged;
    }
}
