using System;
using Evolve.Security.Users;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Plugins.ColorSchemes;
using RENLEZA.Framework.Plugins.Devices;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Core.Environment
{
    /// <summary>
    /// The application environment: registered devices, the active device, settings, user and services.
    /// </summary>
    public interface ICTEnvironment
    {
        IDeviceRegistry DeviceRegistry { get; }

        IDeviceManager ActiveDevice { get; }

        ITaldazaConfigurationManager Configuration { get; }

        IDeviceConfigurationProvider DeviceConfigurations { get; }

        IUserManager UserManager { get; }

        /// <summary>
        /// The colours the application gives each kind of item (e.g. event types).
        /// </summary>
        ColorSchemeCollection ColorSchemes { get; }

        event EventHandler<DeviceChangeEventArgs> BeforeActiveDeviceChange;

        event EventHandler<DeviceChangeEventArgs> AfterActiveDeviceChange;

        /// <summary>
        /// Makes the registered device with this id the active device (null: no active device).
        /// </summary>
        void ChangeActiveDevice(string deviceId);

        T Resolve<T>();
    }
}
