/*
 * A view that shows remarks text given through SetDescription.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog
{
  public interface IRemarksLogInfoControlView
  {
    void SetDescription(string content);
  }
}
