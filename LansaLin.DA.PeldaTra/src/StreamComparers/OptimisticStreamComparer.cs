/*
 * Tries the faster block comparison first. Only if that throws TargetInternalException does it
 * rewind both streams and recheck byte by byte, so only the byte-wise result reaches the caller.
 */
using System.IO;
using LansaLin.DA.TargetAccessException;

namespace LansaLin.DA.PeldaTra.StreamComparers
{
    internal class OptimisticStreamComparer: IStreamComparer
    {
        public void Compare(Stream first, Stream second)
        {
            try
            {
                var blockByBlock = new BlockByBlockStreamComparer();
                blockByBlock.Compare(first, second);
            }
            catch (TargetInternalException)
            {
                // The block pass may have read either stream partway, so the fallback needs
                // seekable streams to rewind.
                first.Position = 0;
                second.Position = 0;
                var byteByByte = new ByteByByteStreamComparer();
                byteByByte.Compare(first, second);            
            }
        }
    }
}
