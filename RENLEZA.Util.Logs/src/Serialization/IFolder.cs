/*
 * A named folder listing its files; it exposes no subfolders.
 */
using System.Collections.Generic;

namespace RENLEZA.Util.Logs.Serialization
{
    public interface IFolder
    {
        IEnumerable<IFile> Files { get; }

        string Name { get; }
    }
}
