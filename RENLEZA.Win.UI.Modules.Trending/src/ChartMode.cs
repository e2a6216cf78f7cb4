namespace RENLEZA.Win.UI.Modules.Trending
{
  /// <summary>
  /// Available types of x axis data arangement.
  /// </summary>
  public enum ChartMode
  {
    Merged = 0,
    Groups = 1,
    Splitted = 2
  }
}
