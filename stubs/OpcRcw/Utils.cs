// Stand-in for the OPC Foundation COM interop (OpcRcw): helpers the OPC client calls. OPC servers are Windows COM
// host programs; none is registered on this machine, so the server enumerator finds none.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OpcRcw
{
    public static class Utils
    {
        /// <summary>Component category of OPC Data Access 2.0 servers (a stand-in value: no category registry here).</summary>
        public static readonly Guid CATID_OPCDAServer20 = new Guid("{0b3c4d84-6f1e-4c2a-9a51-0d2a7c6b3e20}");

        /// <summary>Component category of OPC Alarms and Events 1.0 servers (a stand-in value).</summary>
        public static readonly Guid CATID_OPCAEServer10 = new Guid("{0b3c4d84-6f1e-4c2a-9a51-0d2a7c6b3e10}");

        public static COMException CreateComException(Exception e)
        {
            var com = e as COMException;
            if (com != null) return com;
            return new COMException(e.Message, e);
        }

        public static COMException CreateComException(int error, string format, params object[] args)
        {
            return new COMException(string.Format(format, args), error);
        }
    }

    /// <summary>An OPC server found by the <see cref="ServerEnumerator"/>.</summary>
    public class ServerInfo
    {
        public string ProgId { get; set; }
    }

    /// <summary>Lists the OPC servers registered for component categories.</summary>
    public class ServerEnumerator : IDisposable
    {
        private bool _connected;

        public void Connect()
        {
            _connected = true;
        }

        public ServerInfo[] GetAvailableServers(params Guid[] catids)
        {
            if (!_connected) throw new InvalidOperationException("Not connected.");
            // No COM component categories here: no OPC server is registered.
            return new List<ServerInfo>().ToArray();
        }

        public void Dispose()
        {
            _connected = false;
        }
    }
}
