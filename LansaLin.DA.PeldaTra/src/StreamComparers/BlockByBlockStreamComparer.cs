/*
 * Compares two streams by reading up to 4096 bytes from each in turn and comparing the chunks
 * eight bytes at a time as 64-bit integers. It throws TargetInternalException when a pair of reads
 * returns different counts or when any block differs.
 */
using System;
using System.IO;
using LansaLin.DA.TargetAccessException;

namespace LansaLin.DA.PeldaTra.StreamComparers
{
    internal class BlockByBlockStreamComparer: IStreamComparer
    {
        public void Compare(Stream first, Stream second)
        {
            const int bufferSize = 4096;
            const int blockSize = 8;

            var buffer1 = new byte[bufferSize];
            var buffer2 = new byte[bufferSize];

            while (true)
            {
                int size1 = first.Read(buffer1, 0, bufferSize);
                int size2 = second.Read(buffer2, 0, bufferSize);
                
                // Counts are compared per Read call, so both streams must deliver matching chunk
                // sizes, not just equal totals.
                if (size1 != size2)
                {
                    throw new TargetInternalException("Streams have different lengths");
                }
                if (size1 == 0)
                {
                    break;
                }

                // Example: a full 4096-byte read gives 512 blocks; a final 13-byte read gives 2
                // blocks, the second reading bytes 8 to 15 of each buffer.
                var blockCount = (int)Math.Ceiling(size1/(double)blockSize);

                for (int i = 0; i < blockCount; i ++)
                {
                    if (BitConverter.ToInt64(buffer1, i*blockSize) != BitConverter.ToInt64(buffer2, i*blockSize))
                    {
                        throw new TargetInternalException("Streams differ");
                    }
                }
            }
        }
    }
}
