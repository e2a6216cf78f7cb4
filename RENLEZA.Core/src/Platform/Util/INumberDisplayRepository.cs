namespace RENLEZA.Core.Platform.Util
{
  /// <summary>
  /// cross platform/framework version if IDataDispayRepository
  /// </summary>
  public interface INumberDisplayRepository
  {
    /// <summary>
    /// Gets the format expression for the give data type and resource object.
    /// </summary>
    string GetFormatExpressionForType(CTDataType dataType);

    /// <summary>
    /// Gets a boolean indicating whether to override datatype provided formatting expressions with custom ones.
    /// </summary>
    bool OverrideFormatting { get; }
  } 
}
