/*
 * Detects whether a readable stream holds gzip data by decompressing a single byte up front. It
 * then exposes the raw bytes and, for gzip input, the decompressed bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace LansaLin.DA.PeldaTra
{
    class PotentiallyGzippedStreamSelector
    {
        private readonly Stream _rawStream;
        private readonly Stream _decompressedStream;
        private readonly bool _isRawStreamGzipped;

        public bool IsRawStreamGzipped
        {
            get { return this._isRawStreamGzipped; }
        }

        public Stream RawStream
        {
            get { return this._rawStream; }
        }

        public Stream DecompressedStream
        {
            get 
            { 
                // Without gzip, the raw stream also serves as the decompressed stream.
                return !this._isRawStreamGzipped
                           ? this._rawStream
                           : this._decompressedStream; 
            }
        }

        public PotentiallyGzippedStreamSelector(Stream baseStream)
        {
            if (baseStream == null) throw new ArgumentNullException("baseStream");
            if (!baseStream.CanRead) throw new ArgumentException("Stream must be readable", "baseStream");

            var bufferedBytes = new Queue<byte>();

            // The gzip reader reads the base stream through a ReadInterceptorStream that is given
            // the bufferedBytes queue; RawStream later places that queue in front of the remaining
            // base stream.
            var gzippedStream = new GZipStream(new ReadInterceptorStream(baseStream, bufferedBytes), CompressionMode.Decompress);

            try
            {
                var readBuffer = new byte[1];
                var bytesRead = gzippedStream.Read(readBuffer, 0, 1);
                // Gzip is assumed only when the probe read returns without error and the queue is
                // non-empty. A gzip format error throws into the catch, and the stream is treated
                // as raw.
                if (bufferedBytes.Count > 0)
                {
                    _isRawStreamGzipped = true;
                    // The decoded probe byte, or nothing when the read returned zero bytes, is
                    // placed ahead of the rest of the gzip stream.
                    _decompressedStream = new MergedReadingStream(bytesRead > 0 ? readBuffer : new byte[0], gzippedStream);
                }
            }
            catch
            {
                _isRawStreamGzipped = false;
            }

            _rawStream = new MergedReadingStream(bufferedBytes, baseStream);
        }
    }
}
