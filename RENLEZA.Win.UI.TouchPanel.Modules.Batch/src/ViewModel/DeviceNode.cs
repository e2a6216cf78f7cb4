/*
 * Tree node for one device in the batch UI, showing its DeviceId and one TransientRecorderNode per
 * recorder. The recorder nodes are built once in the constructor from the device's ITrecManager. A
 * device without that service gets an empty list, and later changes to its recorders are not
 * reflected. IsSelected is plain state with no change notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel
{
    internal class DeviceNode
    {
        private readonly IDeviceManager _deviceManager;
        public bool IsSelected { get; set; }

        public string DisplayName
        {
            get { return _deviceManager.DeviceId; }
        }

        public IEnumerable<TransientRecorderNode> TransientRecorderNodes
        {
            get
            {
                return _transientRecorderNodes;
            }
        }

        public string DeviceId { get { return _deviceManager.DeviceId; } }

        private readonly ObservableCollection<TransientRecorderNode> _transientRecorderNodes = new ObservableCollection<TransientRecorderNode>();

        public DeviceNode(IDeviceManager deviceManager)
        {
            if (deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }

            _deviceManager = deviceManager;

            // The null check lets devices without transient recorders still get a node rather than
            // fail during construction.
            ITrecManager trecManager = _deviceManager.ServiceProvider.TryGetDeviceService<ITrecManager>();
            if (trecManager == null)
            {
                return;
            }
            foreach (ITransientRecorder recorder in trecManager.GetRecorders())
            {
                _transientRecorderNodes.Add(new TransientRecorderNode(recorder));
            }
        }
    }
}
