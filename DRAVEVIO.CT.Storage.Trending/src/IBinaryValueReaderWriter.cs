/*
 * Reads and writes one value as binary and reports its length in bytes.
 */
using System.IO;

namespace DRAVEVIO.CT.Storage.Trending
{
    public interface IBinaryValueReaderWriter
    {
        int ValueLengthInBytes { get; }

        object Read(BinaryReader reader);

        void Write(BinaryWriter writer, object value);
    }
}
