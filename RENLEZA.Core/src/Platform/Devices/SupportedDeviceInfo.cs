namespace RENLEZA.Core.Platform.Devices
{
    /// <summary>
    /// Describes a device type that is supported by a device manager.
    /// </summary>
    public class SupportedDeviceInfo : ISupportedDeviceInfo
    {
        private string deviceManagerId;
        private string modelName;
        private string deviceDescription;

        /// <summary>
        /// Gets the id of the device manager that supports the device.
        /// </summary>
        public string DeviceManagerId
        {
            get { return deviceManagerId; }
            protected set { deviceManagerId = value; }
        }

        /// <summary>
        /// Gets the model name of the device.
        /// </summary>
        public virtual string ModelName
        {
            get { return modelName; }
            protected set { modelName = value; }
        }

        /// <summary>
        /// Gets the description of the device.
        /// </summary>
        public virtual string DeviceDescription
        {
            get { return deviceDescription; }
            protected set { deviceDescription = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportedDeviceInfo"/> class.
        /// </summary>
        public SupportedDeviceInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportedDeviceInfo"/> class.
        /// </summary>
        /// <param name="deviceManagerId">The device manager id.</param>
        /// <param name="deviceName">The model name of the device.</param>
        /// <param name="deviceDescription">The device description.</param>
        public SupportedDeviceInfo(string deviceManagerId, string deviceName, string deviceDescription)
        {
            this.deviceManagerId = deviceManagerId;
            modelName = deviceName;
            this.deviceDescription = deviceDescription;
        }
    }
}
