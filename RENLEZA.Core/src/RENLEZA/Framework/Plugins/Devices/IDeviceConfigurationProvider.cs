using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Framework.Plugins.Devices
{
    /// <summary>
    /// The stored configurations of the application's devices and the id of the active device.
    /// </summary>
    public interface IDeviceConfigurationProvider
    {
        string ActiveDeviceId { get; set; }

        DeviceConfigurationCollection GetItems();

        /// <returns>null when no configuration has this device id</returns>
        IDeviceConfiguration GetConfiguration(string deviceId);

        void AddConfiguration(IDeviceConfiguration configuration, bool makeActive);

        void RemoveConfiguration(string deviceId);
    }
}
