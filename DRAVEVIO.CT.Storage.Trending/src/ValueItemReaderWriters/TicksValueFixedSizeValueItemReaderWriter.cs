/*
 * Stores each data point as a fixed-size record: the timestamp's ticks as an Int64 followed by the
 * value encoded by an IBinaryValueReaderWriter. One BinaryReader and BinaryWriter pair is built
 * over a private switchable stream, so pointing that stream at the Source or at a temporary
 * MemoryStream changes where they read and write without creating new ones. Source must be set
 * before any read or write. ReadMany uses the switch to decode a whole block read from the source
 * at once, then switches back.
 */
using System;
using System.Collections.Generic;
using System.IO;

using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Storage.Trending.ValueItemReaderWriters
{
    public class TicksValueFixedSizeValueItemReaderWriter : IFixedSizeValueItemReaderWriter
    {
        #region Utilities

        /// <summary>
        /// Forwards every Stream member to whichever stream is current; CanRead and CanWrite can be
        /// fixed at true because the setter accepts only streams that support both.
        /// </summary>
        private class SwitchableReadWriteStream : Stream
        {
            private Stream _currentStream;

            public Stream CurrentStream
            {
                private get
                {
                    return _currentStream;
                }
                set
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException("value");
                    }

                    if (!value.CanRead || !value.CanWrite)
                    {
                        throw new ArgumentException("Stream needs to support reading and writing");
                    }

                    _currentStream = value;
                }
            }

            public override bool CanRead
            {
                get { return true; }
            }

            public override bool CanSeek
            {
                // Seeking depends on the current stream, which may be the source or a
                // MemoryStream.
                get
                {
                    return CurrentStream.CanSeek;
                }
            }

            public override bool CanWrite
            {
                get { return true; }
            }

            public override long Length
            {
                get { return CurrentStream.Length; }
            }

            public override long Position
            {
                get
                {
                    return CurrentStream.Position;
                }
                set
                {
                    CurrentStream.Position = value;
                }
            }

            public override void Flush()
            {
                CurrentStream.Flush();
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                return CurrentStream.Seek(offset, origin);
            }

            public override void SetLength(long value)
            {
                CurrentStream.SetLength(value);
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return CurrentStream.Read(buffer, offset, count);
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                CurrentStream.Write(buffer, offset, count);
            }
        }

        #endregion

        private Stream _source;

        private readonly SwitchableReadWriteStream _currentStream = new SwitchableReadWriteStream();

        private readonly IBinaryValueReaderWriter _valueReaderWriter;
        private readonly BinaryReader _reader;
        private readonly BinaryWriter _writer;
        private readonly int _itemSizeInBytes;

        public int ItemSizeInBytes
        {
            get { return _itemSizeInBytes; }
        }

        public TicksValueFixedSizeValueItemReaderWriter(IBinaryValueReaderWriter valueReaderWriter)
        {
            if (valueReaderWriter == null)
            {
                throw new ArgumentNullException("valueReaderWriter");
            }

            _valueReaderWriter = valueReaderWriter;

            _reader = new BinaryReader(_currentStream);
            _writer = new BinaryWriter(_currentStream);

            // Record size is 8 bytes of ticks plus the value's length; a 4-byte value gives
            // 12-byte records.
            _itemSizeInBytes = sizeof(long) + _valueReaderWriter.ValueLengthInBytes;
        }

        public Stream Source
        {
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // Both fields take the new stream: _source is where ReadMany fetches raw bytes and
                // switches back to, while the switchable stream is what the reader and writer use
                // and rejects a stream that cannot both read and write with ArgumentException.
                _source = value;
                _currentStream.CurrentStream = value;
            }
        }


        public IDataPointValueItem Read()
        {
            // Ticks are read first, then the value, matching Write's order; only ticks are stored,
            // so the DateTime comes back with Kind Unspecified.
            var ticks = _reader.ReadInt64();
            var value = _valueReaderWriter.Read(_reader);

            return new DataPointValueItem(value, new DateTime(ticks));
        }

        public ICollection<IDataPointValueItem> ReadMany(int itemsCount)
        {
            try
            {
                // Reads itemsCount * ItemSizeInBytes bytes, looping because Stream.Read may return
                // fewer bytes than asked, and stopping early when it returns 0 at the end of the
                // stream.
                var bytes = new byte[itemsCount * ItemSizeInBytes];

                var bytesRead = 0;
                while (bytesRead < bytes.Length)
                {
                    var chunk = _source.Read(bytes, bytesRead, bytes.Length - bytesRead);
                    if (chunk == 0)
                    {
                        break;
                    }

                    bytesRead += chunk;
                }

                // Decoding runs on a MemoryStream over the bytes actually read; no item count is
                // derived from bytesRead, so all itemsCount records are decoded even when the
                // source ended early.
                _currentStream.CurrentStream = new MemoryStream(bytes, 0, bytesRead);

                var readItems = new List<IDataPointValueItem>();
                for (int itemNumber = 0; itemNumber < itemsCount; itemNumber++)
                {
                    readItems.Add(Read());
                }

                return readItems;
            }
            finally
            {
                // Switches back to the source in every case, including a failed decode, so later
                // Read and Write calls reach the source again.
                _currentStream.CurrentStream = _source;
            }
        }

        public void Write(IDataPointValueItem value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Ticks go first as an 8-byte Int64, then the value, matching the order Read expects.
            _writer.Write(value.Timestamp.Ticks);
            _valueReaderWriter.Write(_writer, value.Value);
        }

        public void WriteMany(ICollection<IDataPointValueItem> values)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            // Items are written back to back, with no count or separator between them.
            foreach (var nextValue in values)
            {
                Write(nextValue);
            }
        }
    }
}
