using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Framework.Plugins.Devices
{
    /// <summary>
    /// Creates the manager of a PEC controller known only by its address (the identification), through the device
    /// factory the registry has for PECs; the manager does not connect at startup.
    /// </summary>
    public class BasicDeviceManagerCreator
    {
        private const string PecManagerId = "AC800-PEC";

        public IDeviceManager CreateManager(string identification, IDeviceRegistry registry)
        {
            IDeviceFactory factory = registry.GetDeviceFactory(PecManagerId);
            IDeviceConfiguration configuration = factory.GetDefaultConfiguration(PecManagerId);
            configuration.DeviceId = identification;
            configuration.DeviceName = identification;
            configuration.ConnectAtStartup = false;
            configuration.DeviceSettings.UpdateOrCreate("DeviceAddress", identification);
            return factory.CreateManager(configuration);
        }
    }
}
