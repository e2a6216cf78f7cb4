using System.IO;
using RENLEZA.Core.Util.Snapshots;

namespace RENLEZA.Framework.Plugins.Snapshots.SnapshotDescriptors
{
    /// <summary>
    /// A file format snapshots can be written in.
    /// </summary>
    public interface ISnapshotWriterDescriptor
    {
        /// <summary>
        /// Gets the file extension, without the dot.
        /// </summary>
        string Extension { get; }

        string ExtensionDescription { get; }

        ISnapshotWriter CreateWriter(Stream output);
    }
}
