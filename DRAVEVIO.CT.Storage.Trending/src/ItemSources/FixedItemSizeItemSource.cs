/*
 * Presents a seekable stream as an indexed list of equal-size records, where item i starts at byte
 * i times the record size. Every access first seeks the shared stream. The fixed-size
 * reader-writer, bound to the same stream in the constructor, then reads or writes from that
 * position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform;
using DRAVEVIO.CT.Storage.Trending.ValueItemReaderWriters;

namespace DRAVEVIO.CT.Storage.Trending.ItemSources
{
    public class FixedItemSizeItemSource : StreamItemSource
    {
        private readonly int _itemSizeInBytes;
        private readonly IFixedSizeValueItemReaderWriter _readerWriter;

        public override int Count
        {
            // Integer division drops a trailing partial record, so 1000 bytes of 12-byte items
            // gives 83. A non-seekable stream reports 0.
            get { return Source.CanSeek ? (int)(Source.Length / _itemSizeInBytes) : 0; }
        }

        public override IDataPointValueItem this[int atIndex]
        {
            get
            {
                Seek(atIndex);
                return _readerWriter.Read();
            }
            set
            {
                Seek(atIndex);
                _readerWriter.Write(value);
            }
        }

        public FixedItemSizeItemSource(Stream source, IFixedSizeValueItemReaderWriter readerWriter)
            : base(source)
        {
            if (readerWriter == null){
                throw new ArgumentNullException("readerWriter");}
            _readerWriter = readerWriter;
            _itemSizeInBytes = _readerWriter.ItemSizeInBytes;
            // Binds the reader-writer to this stream, so the positions set by Seek are the ones it
            // reads and writes from.
            _readerWriter.Source = source;
        }

        public override void AppendItems(ICollection<IDataPointValueItem> items)
        {
            // Starts writing just past the last whole record, which extends the stream.
            Write(Count, items);
        }

        public override void OverwriteItems(int atIndex, ICollection<IDataPointValueItem> items)
        {
            Write(atIndex, items);
        }

        public override ICollection<IDataPointValueItem> GetItems(int atIndex, int count)
        {
            Seek(atIndex);
            return _readerWriter.ReadMany(count);
        }

        private long GetPosition(int index)
        {
            // Byte offset of a record: index 3 with 12-byte items is offset 36.
            return index * _itemSizeInBytes;
        }

        private void Seek(int index)
        {
            Source.Seek(GetPosition(index), SeekOrigin.Begin);
        }

        private void Write(int atIndex, ICollection<IDataPointValueItem> items)
        {
            Seek(atIndex);
            _readerWriter.WriteMany(items);
        }
    }
}
