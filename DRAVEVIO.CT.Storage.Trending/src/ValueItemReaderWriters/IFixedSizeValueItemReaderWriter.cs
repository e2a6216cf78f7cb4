/*
 * Adds the fixed byte size of one stored item to a value item reader-writer.
 */
namespace DRAVEVIO.CT.Storage.Trending.ValueItemReaderWriters
{
    public interface IFixedSizeValueItemReaderWriter : IValueItemReaderWriter
    {
        int ItemSizeInBytes { get; }
    }
}
