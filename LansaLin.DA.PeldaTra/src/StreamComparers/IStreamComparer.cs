/*
 * Declares comparison of two streams; the shown implementations throw TargetInternalException when
 * contents differ.
 */
using System.IO;

namespace LansaLin.DA.PeldaTra.StreamComparers
{
    internal interface IStreamComparer
    {
        void Compare(Stream first, Stream second);
    }
}
