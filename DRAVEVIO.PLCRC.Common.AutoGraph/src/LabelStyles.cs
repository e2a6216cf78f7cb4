using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Labels;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    public static class LabelStyles
    {
        public static readonly ILabelStyle Text = new LabelText();

        public static readonly ILabelStyle Background = new LabelBackground();

        public static readonly ILabelStyle Frame = new LabelFrame();

        public static readonly ILabelStyle Line = new LabelLine();
    }
}
