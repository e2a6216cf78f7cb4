/*
 * Writable folder in a store that creates subfolders and new files, returning each file's stream.
 */
using System.IO;

namespace RENLEZA.Util.Logs.Serialization
{
    public interface IFolderInStore
    {
        IFolderInStore CreateSubfolder(string subfolderName);

        Stream CreateNewFile(string fileName);
    }
}
