/*
 * A presenter that refreshes its display from a given log group info.
 */
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog
{
  public interface ILogGroupInfoPresenter
  {
    void Refresh(ILogGroupInfo info);
  }
}
