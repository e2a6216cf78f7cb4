using System;
using System.Collections.Generic;
using System.IO;

namespace LansaLin.DA.PeldaTra
{
    /// <summary>
    /// Reads from the base stream and keeps a copy of every byte read in the given queue, so the
    /// bytes can be replayed (MergedReadingStream) if the reader turns out to be the wrong one.
    /// </summary>
    internal class ReadInterceptorStream : Stream
    {
        private readonly Stream _baseStream;
        private readonly Queue<byte> _readBytes;

        public ReadInterceptorStream(Stream baseStream, Queue<byte> readBytes)
        {
            _baseStream = baseStream;
            _readBytes = readBytes;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = _baseStream.Read(buffer, offset, count);
            for (int i = offset; i < offset + read; i++)
            {
                _readBytes.Enqueue(buffer[i]);
            }
            return read;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
        public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }

        public override void Close()
        {
            _baseStream.Close();
            base.Close();
        }
    }
}
