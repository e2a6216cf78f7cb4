/*
 * Supplies a control paired with its log info presenter.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog
{
  public interface ILogInfoControlProvider
  {
    ControlLogInfoPresenterPair GetControl();
  }
}
