using System;
using System.Collections.Generic;
using System.IO;

namespace LansaLin.DA.PeldaTra
{
    /// <summary>
    /// Reads the given bytes first and then the rest of the stream; closing it closes the stream.
    /// </summary>
    internal class MergedReadingStream : Stream
    {
        private readonly Queue<byte> _head;
        private readonly Stream _tail;

        public MergedReadingStream(IEnumerable<byte> head, Stream tail)
        {
            _head = new Queue<byte>(head);
            _tail = tail;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = 0;
            while (read < count && _head.Count > 0)
            {
                buffer[offset + read++] = _head.Dequeue();
            }
            return read > 0 ? read : _tail.Read(buffer, offset, count);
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
            _tail.Close();
            base.Close();
        }
    }
}
