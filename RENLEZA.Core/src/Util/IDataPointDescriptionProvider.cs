using RENLEZA.Core.Platform;

namespace RENLEZA.Core.Util
{
  /// <summary>
  /// Interface that provides the description for a given data point descriptor.
  /// </summary>
  public interface IDataPointDescriptionProvider
  {
    string GetDataPointDescription(IDataPointDescriptor descriptor);
  }
}
