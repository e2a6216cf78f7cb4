using System;
using System.Xml.Serialization;

namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Specifies the type of a related item.
  /// </summary>
  [Serializable]
  public enum RelatedItemType
  {
    /// <summary>
    /// The related item is a data point.
    /// </summary>
    [XmlEnum("1")]
    DataPoint = 1,
    /// <summary>
    /// The related item is a separator.
    /// </summary>
    [XmlEnum("2")]
    Separator = 2
  }
}
