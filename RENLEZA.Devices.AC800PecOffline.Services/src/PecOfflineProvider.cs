using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics;
using RENLEZA.Devices.AC800PecOffline.Services.Events;
using RENLEZA.Devices.AC800PecOffline.Services.Infobuffer;
using RENLEZA.Devices.AC800PecOffline.Services.SlowTrending;
using RENLEZA.Devices.AC800PecOffline.Services.TransientRecorder;
using RENLEZA.Devices.AC800PecOffline.Services.Parameters;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Devices.AC800PecOffline.Services
{
    /// <summary>
    /// <see cref="IDeviceFactory"/> of the offline PEC ("AC800-PEC-OFFLINE"): a PEC configuration gives an offline
    /// manager with the offline services, which load the data of a saved runtime data folder.
    /// </summary>
    public class PecOfflineProvider : DisposableBase, IDeviceFactory
    {
        private readonly Func<PecOfflineEventService> _eventServiceFactory;

        public PecOfflineProvider()
        {
        }

        public PecOfflineProvider(Func<PecOfflineEventService> eventServiceFactory)
        {
            _eventServiceFactory = eventServiceFactory;
        }

        public bool SupportsDevice(string deviceManagerId)
        {
            return PecOfflineManager.ManagerId == deviceManagerId;
        }

        public IDeviceManager CreateManager(IDeviceConfiguration configuration)
        {
            var pecConfiguration = configuration as PecConfiguration;
            if (pecConfiguration == null)
            {
                throw new DeviceConfigurationException();
            }
            var services = CreateServices();
            if (_eventServiceFactory != null)
            {
                services = services.Concat(new IDeviceService[] { _eventServiceFactory() });
            }
            return new PecOfflineManager(pecConfiguration.DeviceId, pecConfiguration.DeviceName, services);
        }

        public IDeviceConfiguration GetDefaultConfiguration(ISupportedDeviceInfo targetDevice)
        {
            return GetDefaultConfiguration(targetDevice.DeviceManagerId);
        }

        public IDeviceConfiguration GetDefaultConfiguration(string deviceManagerId)
        {
            if (!SupportsDevice(deviceManagerId))
            {
                throw new DeviceConfigurationException();
            }
            string id = Guid.NewGuid().ToString();
            return new PecConfiguration(id, id) { DeviceManagerId = PecOfflineManager.ManagerId, OpcDAConnectionString = "" };
        }

        public IDeviceConfiguration GetDefaultConfigurationWithoutOPC(string deviceManagerId)
        {
            return GetDefaultConfiguration(deviceManagerId);
        }

        public IDeviceConfiguration DeserializeConfiguration(XmlReader reader)
        {
            return (IDeviceConfiguration)new XmlSerializer(typeof(PecConfiguration)).Deserialize(reader);
        }

        public IList<ISupportedDeviceInfo> GetSupportedDevices()
        {
            return new List<ISupportedDeviceInfo> { new SupportedDeviceInfo(PecOfflineManager.ManagerId, "AC800 PEC (offline)", "Runtime data of an AC800 PEC saved to a file") };
        }

        private static IEnumerable<IDeviceService> CreateServices()
        {
            return new IDeviceService[]
            {
                new PecOfflineComponentInformationService(),
                new PecOfflineCitLogService(),
                new PecOfflineDeviceLoadService(),
                new PecOfflineLogBufferService(),
                new PecOfflineResourceInfoService(),
                new PecOfflineTimeService(),
                new PecOfflineInfobufferService(),
                new PecOfflineSlowTrendingService(),
                new PecOfflineRecorderService(),
                new PecOfflineParametersService()
            };
        }
    }
}
