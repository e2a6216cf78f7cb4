// Stand-in for the OPC Foundation COM interop, OpcRcw.Comn: the common COM interfaces the OPC client calls
// (connection points for callbacks, string enumerator, client name). Implemented by an OPC server (a host program).
using System;

namespace OpcRcw.Comn
{
    public interface IConnectionPointContainer
    {
        void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP);
    }

    public interface IConnectionPoint
    {
        void Advise(object pUnkSink, out int pdwCookie);

        void Unadvise(int dwCookie);
    }

    public interface IEnumString
    {
        /// <summary>Writes up to <paramref name="celt"/> pointers to unicode strings into <paramref name="rgelt"/>.</summary>
        void RemoteNext(int celt, IntPtr rgelt, out int pceltFetched);
    }

    public interface IOPCCommon
    {
        void SetClientName(string szName);
    }
}
