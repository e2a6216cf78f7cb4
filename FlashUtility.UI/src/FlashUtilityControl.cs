using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.Common.MainTabs;
using FlashUtility.UI.Presenters;

namespace FlashUtility.UI
{
    internal partial class FlashUtilityControl : UserControl, IFlashUtilityView, IPecTargetSink<ICombinedPecTarget>
    {
    }
}
