/*
 * A named file whose contents are obtained through GetStream.
 */
using System.IO;

namespace RENLEZA.Util.Logs.Serialization
{
    public interface IFile
    {
        string Name { get; }

        Stream GetStream();
    }
}
