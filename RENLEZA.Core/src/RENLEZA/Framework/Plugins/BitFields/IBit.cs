using RENLEZA.Core.Platform;

namespace RENLEZA.Framework.Plugins.BitFields
{
    /// <summary>
    /// One bit of a bit-field data point.
    /// </summary>
    public interface IBit
    {
        bool IsSet { get; }

        bool IsEditable { get; }

        IBitDescriptor Descriptor { get; }
    }
}
