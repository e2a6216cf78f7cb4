/*
 * A log info control provider that also has a name.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog
{
  public interface IAdditionalLogInfoProvider : ILogInfoControlProvider
  {
    string Name { get; }
  }
}
