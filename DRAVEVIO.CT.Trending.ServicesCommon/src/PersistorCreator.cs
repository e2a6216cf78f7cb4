/*
 * Builds a single-file persistor by stacking layers. It picks a binary value reader/writer from
 * the descriptor's data type and wraps it in a ticks-based fixed-size item reader/writer. Over a
 * new file stream it adds a strict item source, then a rolling strategy capped at maxFileEntries,
 * then a strict time-order strategy.
 */
using System.IO;
using DRAVEVIO.CT.Storage.Trending;
using DRAVEVIO.CT.Storage.Trending.ItemSources;
using DRAVEVIO.CT.Storage.Trending.PersistanceStrategies;
using DRAVEVIO.CT.Storage.Trending.PersistanceStrategies.ItemsSourceStrategies;
using DRAVEVIO.CT.Storage.Trending.Persistors;
using DRAVEVIO.CT.Storage.Trending.ValueItemReaderWriters;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Trending.ServicesCommon
{
    public static class PersistorCreator
    {
        public static ILogPersistor CreateSingleFilePersistor(IDataPointDescriptor descriptor, string filePath, int maxFileEntries)
        {
            IBinaryValueReaderWriter bwriter = BinaryValueReadersWriters.GetValueReaderWriter(descriptor.DataType);
            var treaderWriter = new TicksValueFixedSizeValueItemReaderWriter(bwriter);
            // FileMode.Create truncates any existing file. FileShare.Read lets other readers open
            // it while it is being written. The item source and the persistor both use this same
            // stream.
            var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            var itemsource = new StrictItemsSource(new FixedItemSizeItemSource(fileStream, treaderWriter));

            var strategy = new StrictOrderByTimePersistanceStrategy(new RollingItemSourceStrategy(itemsource, maxFileEntries));
            return new SingleFilePersistor(fileStream, strategy);
        }
    }
}
