namespace RENLEZA.Win.UI.Modules.Trending
{
  public enum CursorMode
  {
    Default,
    RangeSelection
  }
}
