using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Opc.OpcClient.Opc.Da;

namespace RENLEZA.Devices.Opc.OpcClient
{
    /// <summary>
    /// Serves queued single reads and writes of one device on its OPC server, a batch every interval: the items go
    /// into a passive group, are read from the device or written, and every request is answered through the
    /// build handlers. A failing server call fails the batch and raises ReconnectNeeded.
    /// </summary>
    public class OpcRequestWorker : IDisposable
    {
        private readonly OpcManager _manager;
        private readonly RetrievedItemBuildHandler _readHandler;
        private readonly WrittenItemBuildHandler _writeHandler;
        private readonly string _name;
        private readonly Queue<DPRequest> _requests = new Queue<DPRequest>();
        private readonly Timer _timer;
        private bool _disposed;

        public OpcRequestWorker(OpcManager manager, RetrievedItemBuildHandler readHandler, WrittenItemBuildHandler writeHandler, int interval, string name)
        {
            _manager = manager;
            _readHandler = readHandler;
            _writeHandler = writeHandler;
            _name = name;
            _timer = new Timer(state => Work(), null, interval, interval);
        }

        public event EventHandler<ExceptionEventArgs> ReconnectNeeded;

        public void EnqueueReadRequests(IEnumerable<DPReadRequest> requests)
        {
            Enqueue(requests.Cast<DPRequest>());
        }

        public void EnqueueWriteRequests(IEnumerable<DPWriteRequest> requests)
        {
            Enqueue(requests.Cast<DPRequest>());
        }

        private void Enqueue(IEnumerable<DPRequest> requests)
        {
            lock (_requests)
            {
                foreach (DPRequest request in requests)
                {
                    _requests.Enqueue(request);
                }
            }
        }

        private void Work()
        {
            List<DPRequest> batch;
            lock (_requests)
            {
                if (_disposed || _requests.Count == 0)
                {
                    return;
                }
                batch = _requests.ToList();
                _requests.Clear();
            }
            try
            {
                ManagedOpcGroup group = _manager.OpcClient.AddGroup(_name + ":ReadWrite", false, 1000, 0);
                try
                {
                    Serve(group, batch.OfType<DPReadRequest>().ToList(), batch.OfType<DPWriteRequest>().ToList());
                }
                finally
                {
                    _manager.OpcClient.RemoveGroup(group);
                }
            }
            catch (Exception e)
            {
                foreach (DPRequest request in batch)
                {
                    request.SubmitValue(null, new DataRequestInfo(request, DataRequestStatus.InternalException, e.Message));
                }
                EventHandler<ExceptionEventArgs> handler = ReconnectNeeded;
                if (handler != null)
                {
                    handler(this, new ExceptionEventArgs(e));
                }
                else
                {
                    CTLog.Instance.Log(e);
                }
            }
        }

        private void Serve(ManagedOpcGroup group, List<DPReadRequest> reads, List<DPWriteRequest> writes)
        {
            if (reads.Count > 0)
            {
                OpcItemCollection items = group.AddItems(reads.Select(r => new ItemDef(r.Descriptor.QualifiedName, false, r.RequestId)).ToArray());
                IList<ManagedItemState> states = group.ReadItems(items.ToList(), true);
                // Only the items with a server handle are read; their states come in their order.
                int read = 0;
                for (int i = 0; i < reads.Count; i++)
                {
                    _readHandler(reads[i], items[i], items[i].ServerHandle != null ? states[read++] : null);
                }
                group.ClearGroup();
            }
            if (writes.Count > 0)
            {
                OpcItemCollection items = group.AddItems(writes.Select(w => new ItemDef(w.Descriptor.QualifiedName, false, w.RequestId)).ToArray());
                int[] results = group.WriteItems(items.ToList(), writes.Select(w => w.DataPointValue).ToList());
                int written = 0;
                for (int i = 0; i < writes.Count; i++)
                {
                    _writeHandler(writes[i], items[i], items[i].ServerHandle != null ? results[written++] : items[i].Error);
                }
                group.ClearGroup();
            }
        }

        public void Dispose()
        {
            lock (_requests)
            {
                _disposed = true;
                _requests.Clear();
            }
            _timer.Dispose();
        }
    }
}
