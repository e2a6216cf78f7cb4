using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins.Devices;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel
{
    /// <summary>
    /// Represents a device node.
    /// </summary>
    internal class DeviceNode
    {
        #region Fields

        /// <summary>
        /// The device
        /// </summary>
        private readonly IDeviceManager _device;

        /// <summary>
        /// The transient recorder list
        /// </summary>
        private readonly IList<TransientRecorderNode> _transientRecorderList = new List<TransientRecorderNode>();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceNode" /> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <exception cref="System.ArgumentNullException">device is null</exception>
        public DeviceNode(IDeviceManager device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            _device = device;

            ServiceProviderToTransientRecorderList(device.ServiceProvider);
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the device id.
        /// </summary>
        /// <value>The device id.</value>
        public string DeviceId
        {
            get { return _device.DeviceManagerId; }
        }

        /// <summary>
        /// Gets the name of the device.
        /// </summary>
        /// <value>The name of the device.</value>
        public string Name
        {
            get { return _device.Name; }
        }

        /// <summary>
        /// Gets the transient recorder nodes.
        /// </summary>
        /// <value>The transient recorder nodes.</value>
        public IEnumerable<TransientRecorderNode> TransientRecorderNodes
        {
            get { return _transientRecorderList; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            _transientRecorderList.Clear();
        }

        /// <summary>
        /// Services the provider to transient recorder list.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        private void ServiceProviderToTransientRecorderList(IDeviceServiceProvider serviceProvider)
        {
            if (!serviceProvider.ProvidesService<ITrecManager>())
            {
                return;
            }

            var manager = serviceProvider.GetDeviceService<ITrecManager>();
            try
            {
                TransientRecorderCollection collection = manager.GetRecorders();
                foreach (ITransientRecorder recorder in collection)
                {
                    _transientRecorderList.Add(new TransientRecorderNode(recorder));
                }
            }
            finally
            {
                manager.Dispose();
            }
        }

        #endregion Methods
    }
}
