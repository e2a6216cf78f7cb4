using System.Collections.Generic;

namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Interface to read related items from user defined columns.
  /// </summary>
  public interface IUserDefinedColumnsDeserializer
  {
    /// <summary>
    /// Reads the related items from the given xml.
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    IEnumerable<IRelatedItem> ReadRelatedItems(string xml);
  }
}
