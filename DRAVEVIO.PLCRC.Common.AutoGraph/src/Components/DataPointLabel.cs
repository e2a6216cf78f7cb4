using System.Linq;
using System.Drawing;
using System.ComponentModel;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Layouts;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Labels;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    public class DataPointLabel : Label
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataPointLabel"/> class.
        /// </summary>
        /// <param name="text">The text to display on label.</param>
        /// <param name="labelStyles">The <see cref="ILabelStyle"/>s to used for drawing.</param>
        public DataPointLabel(
            string text,
            params ILabelStyle[] labelStyles)
            : base(text, labelStyles)
        {
            this.TextAlign = ContentAlignment.Middle | ContentAlignment.Center;
            this.Position = DataPoint.Empty;

            this.LayoutManager = new FreeDataPointLabelLayoutManager();
        }

        [Browsable(false)]
        public ILayoutManager LayoutManager { get; set; }
        
        /// <summary>
        /// Gets or sets the text <see cref="ContentAlignment"/>.
        /// </summary>
        /// <value>The <see cref="ContentAlignment"/>.</value>
        [Category("Layout")]
        public ContentAlignment TextAlign { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        [Category("Layout")]
        public DataPoint Position { get; set; }

        /// <summary>
        /// Gets or sets the base position.
        /// </summary>
        /// <value>The base position.</value>
        [Category("Layout")]
        public DataPoint BasePosition { get; set; }

        public bool IsTransferable
        {
            get
            {
                return this.Gestures.SelectMany(x => x.Actions).OfType<DataPointLabelMoveAction>().Any();
            }
        }

        protected override void PrepareComponentsLayout(ICanvas canvas)
        {
            base.PrepareComponentsLayout(canvas);

            this.LayoutManager.DoLayout(canvas, this);
        }

        public override Cursor ResolveCursor(Point location)
        {
            return this.IsTransferable 
                ? System.Windows.Forms.Cursors.Hand 
                : System.Windows.Forms.Cursors.Default;
        }

        public IViewport Viewport
        {
            get
            {
                return (IViewport)this.owner;
            }
        }

        internal override void Draw(ICanvas canvas)
        {
            canvas.IntersectClip(this.Viewport.Bounds);
            base.Draw(canvas);
            canvas.ResetClip();
        }
    }
}
