using System;
using System.Collections.Generic;

namespace RENLEZA.Util.Logs.Serialization
{
    /// <summary>
    /// Combines things, at the root level.
    /// </summary>
    public interface IFilesystemReader : IDisposable
    {
        IEnumerable<IFile> Files { get; }

        IEnumerable<IFolder> Folders { get; }
    }
}
