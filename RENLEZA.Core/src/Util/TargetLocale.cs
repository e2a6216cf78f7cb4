/*
 * Chooses the culture used when formatting values: invariant or the UI culture.
 */
namespace RENLEZA.Core.Util
{
  public enum TargetLocale
  {
    Invariant = 0,
    /// <summary>
    /// UI is explicitly 2, so numeric casts or stored values must use 2.
    /// </summary>
    UI = 2
  }
}
