using System;

namespace RENLEZA.Devices.Opc.OpcClient
{
    /// <summary>
    /// Holds the OPC client of one device and its reference item: the first item read with good quality, which
    /// stands for a working connection until that item turns bad again.
    /// </summary>
    public class OpcManager : IDisposable
    {
        private readonly object _lock = new object();

        public OpcManager()
        {
            OpcClient = new OpcClient();
        }

        public OpcClient OpcClient { get; private set; }

        public string ReferenceItemOK { get; set; }

        public void Connect(string hostAddress, string connectionString)
        {
            lock (_lock)
            {
                OpcClient.Connect(hostAddress, connectionString);
            }
        }

        public void Disconnect()
        {
            lock (_lock)
            {
                OpcClient.Disconnect();
            }
        }

        /// <summary>
        /// Disconnects for good (no connection string any more): the reference item is dropped too.
        /// </summary>
        public void ReleaseConnection()
        {
            Disconnect();
            ReferenceItemOK = null;
        }

        /// <summary>
        /// Clears the reference item when it is the given item (read bad or without value).
        /// </summary>
        public void ResetErrorReferenceItem(string qualifiedName)
        {
            if (ReferenceItemOK == qualifiedName)
            {
                ReferenceItemOK = null;
            }
        }

        public void Dispose()
        {
            OpcClient.Dispose();
        }
    }
}
