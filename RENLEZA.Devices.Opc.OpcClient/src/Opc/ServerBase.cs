/*
 * Holds one COM server object of type T for its subclasses. Connect resolves a type for the server
 * address on a host, creates an instance and keeps it until Disconnect releases it and clears the
 * reference. Both steps are logged and guarded by a connected flag, so repeated calls do nothing.
 * Dispose disconnects and logs once; any further disposal only logs a warning.
 */
namespace RENLEZA.Devices.Opc.OpcClient.Opc {
    using System;
    using System.Diagnostics;

    using RENLEZA.Core.Log;

    internal class ServerBase<T> : IDisposable where T : class {
        protected string _hostAddress;

        protected string _opcServerAddress;

        protected T _rawOpcServer;

        private bool _connected;

        private bool _disposed;

        #region IDisposable Members

        public void Dispose() {
            Dispose(true);

            // Keeps the finalizer from running Dispose(false) later, which would only log a warning
            // because _disposed is already true.
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// While connected, a new host or address is ignored until Disconnect runs; if type lookup
        /// or creation fails, the address fields stay updated but the flag stays false.
        /// </summary>
        internal void Connect(string hostAddress, string opcServerAddress) {
            if (_connected)
                return;

            var message = string.Format("Connect {3} object '{0}' to OPC Server '{1}' @ '{2}'",
                GetHashCode(), opcServerAddress, hostAddress, GetType().FullName);
            CTLog.Instance.Log(message, TraceEventType.Information);

            _hostAddress = hostAddress;
            _opcServerAddress = opcServerAddress;

            var type = Interop.GetTypeFromProgId(opcServerAddress, hostAddress);

            _rawOpcServer = (T)Activator.CreateInstance(type);
            _connected = true;
        }

        internal void Connect(string opcServerAddress) {
            // The log message then shows an empty host.
            Connect(string.Empty, opcServerAddress);
        }

        internal virtual void Disconnect() {
            if (!_connected)
                return;

            Interop.ReleaseServer(_rawOpcServer);

            // Clearing the reference and flag makes later Disconnect calls return early instead of
            // releasing twice.
            _rawOpcServer = default(T);
            _connected = false;

            var message = string.Format("Disconnect {3} object '{0}' from OPC Server '{1}' @ '{2}'",
                GetHashCode(), _opcServerAddress, _hostAddress, GetType().FullName);
            CTLog.Instance.Log(message, TraceEventType.Information);
        }

        ~ServerBase() {
            Dispose(false);
        }

        /// <summary>
        /// The finalizer passes false, so it never disconnects or logs; _disposed is set on both
        /// paths.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (_disposed) {
                var message = string.Format("OPC Server '{0}' is alredy dispossed", GetHashCode());
                CTLog.Instance.Log(message, TraceEventType.Warning);
                return;
            }

            if (disposing) {
                Disconnect();
                var message = string.Format("OPC Server {0} disposed", GetHashCode());
                CTLog.Instance.Log(message, TraceEventType.Information);
            }

            _disposed = true;
        }
    }
}
