using System.Linq;

namespace RENLEZA.Devices.Services.TransientRecorder.Util
{
  /// <summary>
  /// A collection of <see cref="ITrecManager"/>s keyed by their device id.
  /// </summary>
  public class TrecManagerCollection : System.Collections.ObjectModel.KeyedCollection<string, ITrecManager>
  {
    /// <summary>
    /// When implemented in a derived class, extracts the key from the specified element.
    /// </summary>
    /// <param name="item">The element from which to extract the key.</param>
    /// <returns>
    /// The key for the specified element.
    /// </returns>
    protected override string GetKeyForItem(ITrecManager item)
    {
      return item.DeviceId;
    }
  }
}
