using System;
using Autofac;
using Evolve.Security.Users;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Plugins.ColorSchemes;
using RENLEZA.Framework.Plugins.Devices;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// The application environment over the container; the one instance the container creates is also
    /// reachable as <see cref="Instance"/>.
    /// </summary>
    public class CTEnvironmentPlugin : ICTEnvironment
    {
        private readonly IComponentContext _context;

        public CTEnvironmentPlugin(IComponentContext context, IDeviceRegistry deviceRegistry)
        {
            _context = context.Resolve<IComponentContext>();
            DeviceRegistry = deviceRegistry;
            Instance = this;
        }

        public static ICTEnvironment Instance { get; private set; }

        public event EventHandler<DeviceChangeEventArgs> BeforeActiveDeviceChange;

        public event EventHandler<DeviceChangeEventArgs> AfterActiveDeviceChange;

        public IDeviceRegistry DeviceRegistry { get; private set; }

        public IDeviceManager ActiveDevice { get; private set; }

        public ITaldazaConfigurationManager Configuration
        {
            get { return Resolve<ITaldazaConfigurationManager>(); }
        }

        public IDeviceConfigurationProvider DeviceConfigurations
        {
            get { return Resolve<IDeviceConfigurationProvider>(); }
        }

        public IUserManager UserManager
        {
            get { return Resolve<IUserManager>(); }
        }

        public ColorSchemeCollection ColorSchemes { get; } = new ColorSchemeCollection();

        public void ChangeActiveDevice(string deviceId)
        {
            IDeviceManager newDevice = deviceId == null ? null : DeviceRegistry.GetDeviceManager(deviceId);
            var args = new DeviceChangeEventArgs(ActiveDevice, newDevice);
            EventHandler<DeviceChangeEventArgs> handler = BeforeActiveDeviceChange;
            if (handler != null)
            {
                handler(this, args);
            }
            ActiveDevice = newDevice;
            IDeviceConfigurationProvider configurations;
            if (_context.TryResolve(out configurations))
            {
                configurations.ActiveDeviceId = deviceId;
            }
            handler = AfterActiveDeviceChange;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        public T Resolve<T>()
        {
            return _context.Resolve<T>();
        }
    }
}
