namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  /// <summary>
  /// Marks whether a tick is major or minor.
  /// </summary>
  public enum TickType
  {
    Major,
    Minor
  }
}
