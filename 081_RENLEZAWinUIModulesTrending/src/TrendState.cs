namespace RENLEZA.Win.UI.Modules.Trending
{
  /// <summary>
  /// Describes state of a trending panel.
  /// </summary>
  public enum TrendState
  {
    Undefined,
    NoData,
    Recording,
    ChartFreezed,
    RecordingStopped,
    LocalData,
    StaticTargetData
  }
}
