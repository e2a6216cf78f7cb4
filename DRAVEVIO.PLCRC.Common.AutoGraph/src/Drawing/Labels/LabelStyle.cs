/*
 * Label styles implement the protected Draw; callers reach it only through the explicit
 * ILabelStyle.Draw, which forwards to it.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Labels
{
    public abstract class LabelStyle : ILabelStyle
    {
        void ILabelStyle.Draw(ICanvas canvas, Components.Label label)
        {
            Draw(canvas, label);
        }

        protected abstract void Draw(ICanvas canvas, Components.Label label);
    }
}
