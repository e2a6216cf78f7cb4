namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Interface describing a single bit of a bit field data point.
  /// </summary>
  public interface IBitDescriptor : IRolesRequiringResource
  {
    /// <summary>
    /// Gets the index of the bit.
    /// </summary>
    int Index { get; }

    /// <summary>
    /// Gets the name of the bit.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets a link to a file associated with the bit.
    /// </summary>
    string FileLink { get; }

    /// <summary>
    /// Gets the description of the bit.
    /// </summary>
    string Description { get; }
  }
}
