/*
 * Lays out and draws one chart panel: a plot viewport with its grid, an X axis along the bottom, Y
 * axes stacked at the left and right, and cursors, labels and curves. The constructor creates all
 * sub-components and registers a double-click gesture that auto-ranges. PrepareComponentsLayout
 * splits Bounds into axis strips and the viewport rectangle. GraphComponents lists the visible
 * children to draw. Auto-ranging is delegated to the owning GraphContainer, so it affects every
 * graph in that container, and it runs again whenever the graph is attached to a container.
 * XTransformation and YTransformation expose axis scales for mapping values to the viewport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    public class Graph : GraphComponentContainer, IViewport
    {
        private Axis activeAxis;

        /// <summary>
        /// The base receives no owner, so Container stays null and AutoRange does nothing until
        /// SetParent attaches this graph to a container.
        /// </summary>
        public Graph()
            : base(null)
        {
            Margin = new Padding(0, 0, 5, 0);
            Labels = new DataPointLabelCollection(this);
            Grid = new Grid(this);
            XAxisHight = 40;
            YAxisWidth = 70;
            Viewport = new GraphViewport(this);

            XAxis = new DoubleAxis();
            YAxes = new YAxisCollection(this);
            Cursors = new CursorCollection(this);
            Curves = new CurveCollection(this);
            
            Space = new Padding(6);

            // A double click anywhere this gesture applies runs a non-forced AutoRange, so axes
            // marked as fixed range keep their limits.
            Gestures.Add(new DoubleClickGesture(new DelegateAction(AutoRange)));
        }

        protected override IEnumerable<GraphComponent> GraphComponents
        {
            get
            {
                // Union drops duplicate entries and the final Where removes hidden components, so
                // hidden cursors and axes are neither drawn nor enumerated.
                return base.GraphComponents
                    .ConcatSingle(Viewport)
                    .ConcatSingle(XAxis)
                    .Union(YAxes)
                    .Union(Cursors.Where(x => x.Visible))
                    .Union(Labels)
                    .Where(x => x.Visible);
            }
        }

        [Browsable(false)]
        public Padding Margin { get; set; }

        [Browsable(false)]
        public DataPointLabelCollection Labels { get; private set; }

        [Browsable(false)]
        [Editor("System.ComponentModel.Design.ComplexPropertyEditor, System.Design", typeof(UITypeEditor))]
        public Grid Grid { get; private set; }

        [Category("Layout")]
        public bool AllowActivateAxis { get; set; }

        [Category("Layout")]
        public Padding Space { get; set; }

        [Browsable(false)]
        public int CurvesCount { get { return this.Curves.Count(); } }

        [Category("Behavior")]
        public int XAxisHight { get; set; }

        [Category("Behavior")]
        public int YAxisWidth { get; set; }

        [Browsable(false)]
        public Axis AciveAxis { get { return activeAxis; } }

        /// <summary>
        /// This property allow the use to press the axis to make it grow more when zooming in and out
        /// </summary>
        public void ActivateAxis(Axis axis)
        {
            // Activation is opt-in; callers must enable AllowActivateAxis first or get an
            // InvalidOperationException.
            if (!AllowActivateAxis)
                throw new InvalidOperationException("Can not activate this axis beacuse AllowActivateAxis is set to false");

            activeAxis = axis;

            // The X axis and every Y axis are cleared first, so at most the given axis carries the
            // active flag; passing null just clears them all.
            List<Axis> axes = new List<Axis>(YAxes.Cast<Axis>()) { XAxis };
            foreach (var a in axes)
                a.InternalIsActiveAxis = false;

            if (axis != null)
                axis.InternalIsActiveAxis = true;

            Invalidate();
        }

        internal override void SetParent(GraphComponentContainer parent)
        {
            base.SetParent(parent);

            var graphContainer = parent as GraphContainer;
            if (graphContainer == null)
                return;

            // Attaching to a container triggers a non-forced auto-range of all graphs in that
            // container, not only this one.
            graphContainer.AutoRange(false);
        }

        internal IEnumerable<YAxis> LeftAxes
        {
            get
            {
                // Reversed so that the last left-aligned axis in YAxes is laid out at the outer
                // left edge and the first one sits next to the viewport.
                return YAxes.Where(a => a.YAxisAlign == YAxisAlign.Left).Reverse();
            }
        }

        internal IEnumerable<YAxis> RightAxes
        {
            get
            {
                return YAxes.Where(a => a.YAxisAlign == YAxisAlign.Right);
            }
        }
        
        protected override void PrepareComponentsLayout(ICanvas canvas)
        {
            // Example: Bounds 500 wide and 300 high, two left axes, one right axis, YAxisWidth 70
            // and XAxisHight 40 give a viewport starting at X+140, 290 wide and 260 high.
            var x = this.Bounds.X +  LeftAxes.Count()* YAxisWidth;
            var y = this.Bounds.Y;
            var w = this.Bounds.Width - (LeftAxes.Count() + RightAxes.Count())*YAxisWidth;
            var h = this.Bounds.Height - this.XAxisHight;
            // When the axes need more room than Bounds provides, the viewport collapses to zero
            // size instead of going negative.
            if (h <0)
            { //如果要显示的区域比轴高的时候，区域高度为0
                h = 0;
            }
            if (w < 0)
            {//如果要显示的区域比轴宽的时候，区域宽度为0
                w = 0;
            }
            // Grid and viewport share one rectangle, and the X axis strip sits directly below it
            // with the same horizontal extent.
            Grid.Bounds = Viewport.Bounds = new Rectangle(x, y, w, h);
            XAxis.Bounds = new Rectangle(Viewport.Bounds.X, Viewport.Bounds.Bottom, Viewport.Bounds.Width, XAxisHight);

            x = this.Bounds.X;
            foreach (var a in LeftAxes)
            {
                a.Bounds = new Rectangle(x, Viewport.Bounds.Y, YAxisWidth, Viewport.Bounds.Height);
                x += YAxisWidth;
            }
            // Right axes start at the viewport's right edge and continue outward, each one
            // YAxisWidth wide.
            x = Viewport.Bounds.Right;
            foreach (var a in RightAxes)
            {
                a.Bounds = new Rectangle(x, Viewport.Bounds.Y, YAxisWidth, Viewport.Bounds.Height);
                x += a.Bounds.Width;
            }
        }

        [Category("Layout")]
        [Editor("DRAVEVIO.PLCRC.Common.Design.ComplexPropertyEditor, DRAVEVIO.PLCRC.Common.Design", typeof(UITypeEditor))]
        public Viewport Viewport { get; private set; }

        XAxis _mXAxis;
        [Category("Layout")]
        [Editor("DRAVEVIO.PLCRC.Common.Design.ComplexPropertyEditor, DRAVEVIO.PLCRC.Common.Design", typeof(UITypeEditor))]
        public XAxis XAxis
        {
            get { return _mXAxis; }
            // Assigning an axis also makes this graph its parent, so the constructor's assignment
            // attaches the default DoubleAxis.
            set
            {
                _mXAxis = value;
                _mXAxis.SetParent(this);
            }
        }

        [Category("Layout")]
        [Editor("DRAVEVIO.PLCRC.Common.Design.YAxisEditor, DRAVEVIO.PLCRC.Common.Design", typeof(UITypeEditor))]
        public YAxisCollection YAxes { get; protected set; }

        [Category("Layout")]
        [Editor("System.ComponentModel.Design.CollectionEditor, System.Design", typeof(UITypeEditor))]
        public CursorCollection Cursors { get; private set; }

        [Browsable(false)]
        public CurveCollection Curves { get; private set; }

        /// <summary>
        /// The cast succeeds only when the owner is a GraphContainer (or null); any other owner
        /// type throws InvalidCastException.
        /// </summary>
        internal GraphContainer Container { get { return (GraphContainer)owner; } }
        
        /// <summary>
        /// Redraws the axes and grid using their auto range function
        /// </summary>
        public void AutoRange()
        {
            AutoRange(false);
        }

        public void AutoRange(bool force)
        {
            if (Container != null)
                Container.AutoRange(force);
        }

        /// <summary>
        /// Explicit implementation: as an IViewport, the graph reports the plot area rather than
        /// its own full Bounds.
        /// </summary>
        Rectangle IViewport.Bounds
        {
            get { return this.Viewport.Bounds; }
        }

        public Transformation XTransformation
        {
            get
            {
                // The X axis bounds share the viewport's X and width, so this scale maps X values
                // across the plot area.
                return XAxis.GetScale(XAxis.Bounds);
            }
        }

        public Transformation YTransformation
        {
            get
            {
                // Return the transformation of the first axis on the left, or
                // the first axis om the right when there are no axes on the
                // left.
                var axis = LeftAxes.Any() ?
                    LeftAxes.First() :
                    RightAxes.FirstOrDefault();
                // Null when the graph has no Y axes at all.
                if (axis != null)
                    return axis.GetScale(axis.Bounds);

                return null;
            }
        }
    }
}
