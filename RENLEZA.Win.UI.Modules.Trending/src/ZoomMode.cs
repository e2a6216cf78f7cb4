namespace RENLEZA.Win.UI.Modules.Trending
{
  /// <summary>
  /// Available zooming modes which affects how chart handles 'freezing' of data on zoom out.
  /// </summary>
  public enum ZoomMode
  {
    Centered = 0,
    PreserveEnd = 1,
  }
}
