/*
 * Lists the cursor modes: no cursor, a single cursor, or a range.
 */
namespace RENLEZA.Win.UI.Modules.Trending
{
  public enum CursorMode
  {
    None,
    Cursor,
    Range
  }
}
