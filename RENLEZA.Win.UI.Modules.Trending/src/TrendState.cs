namespace RENLEZA.Win.UI.Modules.Trending
{
  /// <summary>
  /// Describes state of a trending panel.
  /// </summary>
  public enum TrendState
  {
    Undefined,
    Initializing,
    Recording,
    Freeze,
    Stopped,
    PlaybackFromDisplayRange,
    ShowTrend
  }
}
