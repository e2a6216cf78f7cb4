/*
 * Checks that two seekable streams have equal length, then rewinds both and compares them one byte
 * at a time. It throws TargetInternalException naming the first differing position and both byte
 * values.
 */
using System.IO;
using LansaLin.DA.TargetAccessException;

namespace LansaLin.DA.PeldaTra.StreamComparers
{
    internal class ByteByByteStreamComparer : IStreamComparer
    {
        public void Compare(Stream first, Stream second)
        {
            if (first.Length != second.Length)
            {
                throw new TargetInternalException(string.Format("Streams have different lengths. First: {0}, Second: {1}", first.Length, second.Length));
            }

            if (first.Length == 0)
            {
                return;
            }

            first.Position = 0;
            second.Position = 0;

            while (first.Position < first.Length)
            {
                int byte1 = first.ReadByte();
                int byte2 = second.ReadByte();

                if (byte1 != byte2)
                {
                    // Position has already moved past the compared byte, hence minus one; a
                    // mismatch in the very first byte reports position 0.
                    throw new TargetInternalException("Streams differ at position " + (first.Position - 1) + ": first: " + byte1 + ", second: " + byte2);
                }
            }
        }
    }
}
