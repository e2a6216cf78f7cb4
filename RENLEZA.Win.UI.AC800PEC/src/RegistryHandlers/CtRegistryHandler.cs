/*
 * Ties PEC targets to the environment's device registry: each target is backed by a device
 * manager, and its device configuration is saved with the environment configuration. Init wraps
 * each registered device that the concrete handler supports. Add goes through Create(string),
 * which registers a new device from the handler's factory and then wraps its manager. Remove
 * undoes the registration, list membership, manager and saved configuration. The nested combined
 * targets make their device the active one on selection and, on each update, connect or disconnect
 * the device manager to follow the target's status.
 */
using Taldaza.Plugins.Common.Settings.Xml;
using System;
using System.Linq;
using System.Threading;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.VirtualRegistryHandlers;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.RegistryHandlers
{
    internal abstract class CtRegistryHandler<T> : RegistryHandler<T> where T : class, ICtCombinedPecTarget
    {
        /// <summary>
        /// Id of the device factory used for new targets; Create(string) passes it to
        /// AddTargetToRegistry.
        /// </summary>
        protected abstract string FactoryName { get; }

        /// <summary>
        /// Filters registered devices at Init; only devices that pass are wrapped and added to the
        /// target list.
        /// </summary>
        protected abstract bool IsDeviceSupported(IDeviceManager deviceManager);
        protected abstract T Create(IDeviceManager deviceManager);

        protected CtRegistryHandler(ICTEnvironment environment, IPecTargetList pecTargetList)
            : base(environment, pecTargetList)
        { }

        /// <summary>
        /// Only devices already in the registry are wrapped; nothing is registered or saved here.
        /// </summary>
        public override void Init()
        {
            var deviceRegistry = Environment.DeviceRegistry;
            foreach (var device in deviceRegistry.GetRegisteredDevices())
            {
                if (!IsDeviceSupported(device))
                    continue;

                var pecTarget = Create(device);
                PecTargetList.Add(pecTarget);
            }
        }

        /// <summary>
        /// Steps run in this order. The active device is cleared first if it is this one, so the
        /// environment does not hold a device that is about to be deregistered and disposed. The
        /// manager is then deregistered, the target leaves the list and the manager is disposed.
        /// Finally its configuration is removed and the configurations are saved.
        /// </summary>
        public override void Remove(T device)
        {
            if (device == null)
                throw new ArgumentNullException("device");

            var deviceManager = device.DeviceManager;
            if (Environment.ActiveDevice != null && Environment.ActiveDevice.DeviceId == deviceManager.DeviceId)
                Environment.ChangeActiveDevice(null);

            Environment.DeviceRegistry.DeregisterDevice(deviceManager);
            base.Remove(device);
            deviceManager.Dispose();

            Environment.DeviceConfigurations.RemoveConfiguration(deviceManager.DeviceId);
            Environment.Configuration.Save((ITaldazaConfiguration)Environment.DeviceConfigurations);
        }

        /// <summary>
        /// Registers a new device under identification, which becomes its id, its display name and
        /// its DeviceAddress setting, with connect-at-startup turned off. The configuration is
        /// added and saved before the manager is returned, so the device is persisted without any
        /// connection being attempted.
        /// </summary>
        protected IDeviceManager AddTargetToRegistry(string deviceManagerId, string identification)
        {
            var registry = Environment.DeviceRegistry;
            var deviceFactory = registry.GetDeviceFactory(deviceManagerId);
            var configuration = deviceFactory.GetDefaultConfigurationWithoutOPC(deviceManagerId);
            configuration.DeviceId = identification;
            configuration.DeviceName = identification;
            configuration.ConnectAtStartup = false;
            configuration.DeviceSettings.UpdateOrCreate("DeviceAddress", identification);
            var managedDevice = deviceFactory.CreateManager(configuration);
            registry.RegisterDevice(managedDevice);
            Environment.DeviceConfigurations.AddConfiguration(configuration, false);
            Environment.Configuration.Save((ITaldazaConfiguration)Environment.DeviceConfigurations);

            return managedDevice;
        }

        /// <summary>
        /// Registration happens first, so the manager is already in the registry and the saved
        /// configuration when the concrete Create wraps it.
        /// </summary>
        protected override T Create(string identification)
        {
            var deviceManager = AddTargetToRegistry(FactoryName, identification);
            return Create(deviceManager);
        }

        /// <summary>
        /// Combined target backed by a device manager. The lock keeps connect and disconnect from
        /// overlapping across update calls.
        /// </summary>
        protected abstract class CtCombinedPecTarget : CombinedPecTarget, ICtCombinedPecTarget
        {
            private readonly ICTEnvironment _environment;
            private IDeviceManager _deviceManager;
            private readonly object _connectionLocker = new object();

            /// <summary>
            /// The setter rejects null, and the constructor goes through it, so a null device
            /// manager throws ArgumentNullException.
            /// </summary>
            public IDeviceManager DeviceManager
            {
                get { return _deviceManager; }
                protected set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");

                    _deviceManager = value;
                }
            }

            protected ICTEnvironment Environment
            {
                get { return _environment; }
            }

            protected CtCombinedPecTarget(IPecTarget pecTarget, IDeviceManager deviceManager, ICTEnvironment environment) : base(pecTarget)
            {
                if (environment == null)
                    throw new ArgumentNullException("environment");

                _environment = environment;
                DeviceManager = deviceManager;
            }

            /// <summary>
            /// Selecting the target makes its device the environment's active device, looked up by
            /// identification.
            /// </summary>
            public override void Select()
            {
                Environment.ChangeActiveDevice(Identification);
            }

            /// <summary>
            /// After the base update refreshes the target status, brings the device manager's
            /// connection in line with it. A connection is attempted only when the manager is not
            /// connected, its status is Undefined or Disconnected, and the target is virtual or is
            /// online with major release 5 or higher. For example, an online target that reports
            /// release 4 is never connected here.
            /// </summary>
            protected override void UpdateUnlocked(bool forced)
            {
                base.UpdateUnlocked(forced);
                // A virtual target is online once its device manager answers, so it is connected whatever it reports.
                if (!DeviceManager.IsConnected
                    && (PecTarget.Type == TargetType.VirtualTarget
                        || PecTarget.OnlineStatus == OnlineStatus.Online && PecTarget.TargetAccess.MajorRelease >= 5))
                {
                    if (DeviceManager.GetConnectionStatus() == ConnectionStatus.Undefined
                        || DeviceManager.GetConnectionStatus() == ConnectionStatus.Disconnected)
                    {
                        // If another call already holds the lock, this update returns at once
                        // instead of waiting, which also skips the disconnect check below.
                        if (!Monitor.TryEnter(_connectionLocker))
                            return;
                        try
                        {
                            DeviceManager.Connect();
                        }
                        finally
                        {
                            Monitor.Exit(_connectionLocker);
                        }
                    }
                }
                // An offline target whose manager still reports Connected is disconnected. Here
                // the lock is waited for, so a disconnect cannot overlap a connect that is in
                // progress.
                if (DeviceManager.IsConnected
                    && PecTarget.OnlineStatus == OnlineStatus.Offline
                    && DeviceManager.GetConnectionStatus() == ConnectionStatus.Connected)
                {
                    // lockTaken records whether Enter succeeded, so Exit in finally runs only for
                    // a lock that is actually held.
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(_connectionLocker, ref lockTaken);
                        DeviceManager.Disconnect();
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(_connectionLocker);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Virtual target whose data-model and transient-recorder file paths are stored as
        /// properties of its device configuration.
        /// </summary>
        protected class VirtualCombinedPecTarget : CtCombinedPecTarget, IVirtualCombinedPecTarget
        {
            private const string TransientRecordersModelFileString = "TransientRecordersModelFile";
            private const string DataModelFileString = "DataModelFile";

            private readonly VirtualPecTarget _pecTarget;

            public VirtualCombinedPecTarget(VirtualPecTarget pecTarget, IDeviceManager deviceManager, ICTEnvironment environment)
                : base(pecTarget, deviceManager, environment)
            {
                _pecTarget = pecTarget;
                environment.DeviceRegistry.DeviceRegistered += DeviceRegistryDeviceRegistered;
            }

            /// <summary>
            /// Matches by device id only, so a newly registered manager with the same id replaces
            /// the one this target holds.
            /// </summary>
            private void DeviceRegistryDeviceRegistered(object sender, DeviceManagerEventArgs e)
            {
                if (DeviceManager.DeviceId == e.Manager.DeviceId)
                {
                    DeviceManager = e.Manager;
                }
            }

            /// <summary>
            /// Any failure of the base update marks the virtual target Offline before rethrowing,
            /// so its status does not keep its old value.
            /// </summary>
            protected override void UpdateUnlocked(bool forced)
            {
                try
                {
                    base.UpdateUnlocked(forced);
                }
                catch (Exception)
                {
                    _pecTarget.OnlineStatus = OnlineStatus.Offline;
                    throw;
                }
            }

            /// <summary>
            /// Writes both paths into this device's configuration and saves all device
            /// configurations immediately.
            /// </summary>
            public void Configure(string dataModelFile, string transientRecorderModelFile)
            {
                var deviceConfiguration = GetDeviceConfiguration();

                deviceConfiguration.SetPropertyValue(DataModelFileString, dataModelFile);
                deviceConfiguration.SetPropertyValue(TransientRecordersModelFileString, transientRecorderModelFile);
                Environment.Configuration.Save((ITaldazaConfiguration)Environment.DeviceConfigurations);
            }

            /// <summary>
            /// Single throws when no configuration, or more than one, has this device id, so every
            /// caller needs exactly one match.
            /// </summary>
            private IDeviceConfiguration GetDeviceConfiguration()
            {
                return Environment.DeviceConfigurations.GetItems().Single(cfg => cfg.DeviceId == DeviceManager.DeviceId);
            }

            private string GetTransientRecorderFileName()
            {
                return GetDeviceConfiguration().GetPropertyValue(TransientRecordersModelFileString).ToString();
            }

            private string GetDataModelFileName()
            {
                return GetDeviceConfiguration().GetPropertyValue(DataModelFileString).ToString();
            }

            /// <summary>
            /// Deletes the transient recorder file first, then the data model file. A failure at
            /// any step, including a failed configuration lookup, stops the remaining steps and is
            /// logged as an InvalidOperationException instead of propagating. File.Delete does not
            /// throw for a file that does not exist.
            /// </summary>
            public void RemoveConfigurationFiles()
            {
                try
                {
                    var transientRecorderFile = GetTransientRecorderFileName();
                    System.IO.File.Delete(transientRecorderFile);

                    var dataModelFile = GetDataModelFileName();
                    System.IO.File.Delete(dataModelFile);
                }
                catch (Exception ex)
                {
                    CTLog.Instance.Log(new InvalidOperationException("Unable to remove device files.", ex));
                }
            }
        }
    }
}
