using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    /// <summary>
    /// The chart control: paints its <see cref="GraphContainer"/> (graphs and legend) and passes the
    /// mouse to the components' gestures, cursors and context menus.
    /// </summary>
    public class NAutoGraph : Control
    {
        private readonly GraphContainer graphContainer;
        private readonly GesturesController gesturesController;
        private readonly ComponentCursorController cursorController;
        private readonly ContextMenuController contextMenuController = new ContextMenuController();

        public NAutoGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Dock = DockStyle.Fill;
            BackColor = SystemColors.Window;
            graphContainer = new GraphContainer(this);
            gesturesController = new GesturesController(graphContainer);
            cursorController = new ComponentCursorController(graphContainer);
        }

        [Browsable(false)]
        public GraphContainer GraphContainer
        {
            get { return graphContainer; }
        }

        [Browsable(false)]
        public ComponentCollection<Graph> Graphs
        {
            get { return graphContainer.Graphs; }
        }

        [Browsable(false)]
        public IEnumerable<GraphComponent> ComponentsUnderMouseCursor
        {
            get { return cursorController.ComponentsUnderCursor ?? Enumerable.Empty<GraphComponent>(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        /// <summary>Draws the graphs and legend laid out over the bounds (the control's area, or an image's).</summary>
        public void Draw(Graphics graphics, Rectangle bounds)
        {
            var canvas = new Canvas(graphics);
            using (canvas.With.Pen(ForeColor).AndBrush(ForeColor).AndFont(Font))
            {
                graphContainer.Bounds = bounds;
                graphContainer.PreDraw(canvas);
                graphContainer.Draw(canvas);
                graphContainer.PostDraw(canvas);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            gesturesController.BeginGesture(GestureInfo.FromMouseArgs(GestureAction.MouseDown, e));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            cursorController.MouseMove(e.Location);
            Cursor = cursorController.Cursor;
            gesturesController.ProcessGesture(GestureInfo.FromMouseArgs(GestureAction.MouseMove, e));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            gesturesController.ProcessGesture(GestureInfo.FromMouseArgs(GestureAction.MouseDoubleClick, e));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            gesturesController.EndGesture(GestureInfo.FromMouseArgs(GestureAction.MouseUp, e));
            if (contextMenuController.CanOpen(e.Button))
            {
                cursorController.MouseMove(e.Location);
                contextMenuController.OpenFirst(PointToScreen(e.Location), ComponentsUnderMouseCursor);
            }
            Invalidate();
        }
    }
}
