using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform.Util
{
  /// <summary>
  /// Interface that represents a component capable of returning string representations of values.
  /// </summary>
  public interface IDataPointFormatter
  {
    /// <summary>
    /// Represents the value object as a string.
    /// </summary>
    /// <param name="descriptor">This descriptor provides information about how to format the value</param>
    /// <param name="value">The value to format.</param>
    /// <param name="locale">The locale to use when formatting</param>
    /// <returns>The formatted string.</returns>
    string FormatValue(IDataPointDescriptor descriptor, object value, TargetLocale locale);
  }
}
