namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    /// <summary>
    /// A rectangle drawn around the bounds of its owner.
    /// </summary>
    public class Frame : GraphComponent
    {
        public Frame(GraphComponentContainer parent)
            : base(parent)
        {
            IsHitTestable = false;
        }

        protected override void PrepareComponentsLayout(ICanvas canvas)
        {
            base.PrepareComponentsLayout(canvas);
            if (owner != null)
                Bounds = owner.Bounds.Shrink(new System.Windows.Forms.Padding(0, 0, 1, 1));
        }

        internal override void Draw(ICanvas canvas)
        {
            using (canvas.With.Pen(ForeColor))
                canvas.DrawRectangle(Bounds);
        }
    }
}
