/*
 * Puts a FileStream-backed SingleStreamPersistor behind the ILogPersistor interface and forwards
 * every call to it. Its one addition is in Dispose, which closes the stream through the inner
 * persistor and then deletes the file, so the file lasts only as long as this object.
 */
using System;
using System.Collections.Generic;
using System.IO;

using DRAVEVIO.CT.Storage.Trending.PersistanceStrategies;
using DRAVEVIO.CT.Storage.Trending.ValueItemReaderWriters;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

using Evolve.Util.IO.LogRecorder;

namespace DRAVEVIO.CT.Storage.Trending.Persistors
{
    public class SingleFilePersistor : ILogPersistor
    {
        private readonly string _filepath;
        private readonly ILogPersistor _persistor;

        public int ValuesCount
        {
            get { return _persistor.ValuesCount; }
        }

        public IDataPointValueItem EarliestValue
        {
            get { return _persistor.EarliestValue; }
        }

        public IDataPointValueItem LatestValue
        {
            get { return _persistor.LatestValue; }
        }

        public SingleFilePersistor(FileStream file, IPersistanceStrategy persistanceStrategy)
        {
            // The path is kept at construction so Dispose can delete the file once the stream is
            // closed; the read, write and seek requirements are checked by the
            // SingleStreamPersistor constructor.
            _filepath = file.Name;
            _persistor = new SingleStreamPersistor(file, persistanceStrategy);

        }
        public void SaveValue(IDataPointValueItem value)
        {
            _persistor.SaveValue(value);
        }

        public void SaveValues(ICollection<IDataPointValueItem> values)
        {
            _persistor.SaveValues(values);
        }

        public LogBuffer<IDataPointValueItem> GetValues(DateTime timestamp, int maxBufferSize)
        {
            return _persistor.GetValues(timestamp, maxBufferSize);
        }

        public LogBuffer<IDataPointValueItem> GetValues(IRange<DateTime> range)
        {
            return _persistor.GetValues(range);
        }

        public IDataPointValueItem GetClosestMatch(DateTime timestamp)
        {
            return _persistor.GetClosestMatch(timestamp);
        }

        public void Flush()
        {
            _persistor.Flush();
        }

        public void Clear()
        {
            _persistor.Clear();
        }

        public IEnumerable<ICollection<IDataPointValueItem>> GetAllItems(int chunkSize)
        {
            return _persistor.GetAllItems(chunkSize);
        }

        public void Dispose()
        {
            // Closing comes first, so this stream no longer holds the file open when it is
            // deleted; any exception from File.Delete surfaces from Dispose.
            _persistor.Dispose();

            File.Delete(_filepath);
        }
    }
}
