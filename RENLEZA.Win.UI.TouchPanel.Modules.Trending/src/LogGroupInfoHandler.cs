/*
 * Declares a delegate type that takes one LogGroupInfo and returns another.
 */
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    #region Delegates

    public delegate LogGroupInfo LogGroupInfoHandler(LogGroupInfo source);

    #endregion Delegates
}
