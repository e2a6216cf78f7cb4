namespace RENLEZA.Core.Util.Properties
{
  /// <summary>
  /// Handles collection items.
  /// </summary>
  /// <param name="property"></param>
  public delegate void PropertyHandler(CTProperty property);
}
