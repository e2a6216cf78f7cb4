/*
 * Reads and writes data point value items on a stream set through the write-only Source property,
 * one at a time or in batches.
 */
using System.Collections.Generic;
using System.IO;

using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Storage.Trending.ValueItemReaderWriters
{
    public interface IValueItemReaderWriter
    {
        Stream Source { set; }

        IDataPointValueItem Read();

        ICollection<IDataPointValueItem> ReadMany(int itemsCount);

        void Write(IDataPointValueItem value);

        void WriteMany(ICollection<IDataPointValueItem> values);
    }
}
