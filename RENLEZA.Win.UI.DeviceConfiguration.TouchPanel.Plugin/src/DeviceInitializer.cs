/*
 * Creates a device manager for every stored device configuration, registers it in the
 * environment's device registry, connects the ones marked for startup behind a progress dialog,
 * and then settles which device is active. ReloadDevice runs ReloadDeviceInternal on a progress
 * dialog's worker thread, which disposes a manager and rebuilds it from its stored configuration.
 * A rebuilt manager regains active status only if it had it before and reports itself initialized.
 * ConnectDevice hands the manager to ConnectTarget, which overwrites the shared static
 * ApplicationName after each connection whose device information is read.
 */
using RENLEZA.Core.Environment;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Resx;
using CT.WinForms.DeviceConfiguration.Properties;
using System;
using System.Linq;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
    /// <summary>
    /// Configuration initializer class for device connection.
    /// </summary>
    public class DeviceInitializer
    {
        private static readonly CTLog Logger = CTLog.Instance;

        /// <summary>
        /// Initializes the device configurations.
        /// </summary>
        /// <param name="parent">The parent Form.</param>
        /// <param name="environment">The environment.</param>
        /// <returns>True if all devices could be initialized, otherwise false.</returns>
        public static bool InitDevices(Form parent, ICTEnvironment environment)
        {
            // Collects failures across the loop; once set it stays true, so one failed connection
            // makes the method return false.
            var hasError = false;
            var configProvider = environment.DeviceConfigurations;

            var initDeviceConfigs = configProvider.GetItems();

            // With no configurations the method returns success without touching the active
            // device.
            if (initDeviceConfigs.Count == 0)
            {
                return true;
            }

            var deviceRegistry = environment.DeviceRegistry;
            foreach (var initDeviceConfig in initDeviceConfigs)
            {
                // The manager is registered before any connection attempt, so devices that skip or
                // fail the startup connection still stay in the registry.
                var initFactory = deviceRegistry.GetDeviceFactory(initDeviceConfig.DeviceManagerId);
                var initManager = initFactory.CreateManager(initDeviceConfig);
                deviceRegistry.RegisterDevice(initManager);

                if (!initDeviceConfig.ConnectAtStartup)
                {
                    continue;
                }

                // ConnectDevice is evaluated before the `||`, so every startup device is tried
                // even after an earlier failure. For example, if device A fails and device B
                // succeeds, hasError goes from true to `false || true`, which stays true.
                hasError = !ConnectDevice(parent, initManager) || hasError;
            }

            // When no active device id is stored, the first configuration's device id is saved as
            // the active one.
            if (string.IsNullOrEmpty(configProvider.ActiveDeviceId) && initDeviceConfigs.Count > 0)
            {
                configProvider.ActiveDeviceId = initDeviceConfigs[0].DeviceId;
            }

            // If the active id matches no registered device, a warning naming that id is logged
            // and the environment's active device is left unchanged.
            if (deviceRegistry.ContainsDevice(configProvider.ActiveDeviceId))
            {
                environment.ChangeActiveDevice(configProvider.ActiveDeviceId);
            }
            else
            {
                var warn = Resources.Error_InvalidActiveDevice;
                warn = string.Format(warn, configProvider.ActiveDeviceId);
                Logger.Log(warn, System.Diagnostics.TraceEventType.Warning);
            }

            // This runs after the step above. If no active device exists or it is disconnected,
            // the first connected device in the registry takes over. If none is connected, nothing
            // changes.
            if (environment.ActiveDevice == null || !environment.ActiveDevice.IsConnected)
            {
                var firstConnectedDevice = deviceRegistry.GetRegisteredDevices().Where(device => device.IsConnected).FirstOrDefault();
                if (firstConnectedDevice != null)
                {
                    environment.ChangeActiveDevice(firstConnectedDevice.DeviceId);
                }
            }

            return !hasError;
        }

        /// <summary>
        /// Reloads the device.
        /// </summary>
        /// <param name="environment">The environment.</param>
        /// <param name="manager">The manager of the device to be reloaded.</param>
        /// <param name="connect">if set to <c>true</c> [connect].</param>
        /// <param name="finallyAction">The final action to execute.</param>
        /// <returns>The manager of the reloaded device.</returns>
        /// <exception cref="System.ArgumentNullException">environment
        /// or
        /// manager</exception>
        public static IDeviceManager ReloadDevice(ICTEnvironment environment, IDeviceManager manager, bool connect, Action finallyAction)
        {
            // Both arguments are checked up front so bad input fails before any dialog is shown.
            if (environment == null)
            {
                throw new ArgumentNullException("environment");
            }

            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }

            using (var progressDialog = new CTProgressDialog())
            {
                progressDialog.AutoIncrementInterval = 100;
                progressDialog.ProgressBarIncrement = 4;
                // The handler assigns the captured manager variable, so the return below yields
                // the rebuilt manager once the handler has run. finallyAction runs whether or not
                // the reload throws.
                progressDialog.WorkerThreadStarted += (e, f) =>
                {
                    try
                    {
                        manager = ReloadDeviceInternal(environment, manager, connect);
                    }
                    finally
                    {
                        finallyAction();
                    }
                };
                progressDialog.RunWorkerThread();

                return manager;
            }
        }

        /// <summary>
        /// Reloads the Device asynchronously
        /// </summary>
        /// <param name="environment">The environment.</param>
        /// <param name="manager">The manager of the device to be reloaded.</param>
        /// <param name="connect">if set to <c>true</c> [connect].</param>
        /// <returns>The manager of the reloaded device.</returns>
        public static IDeviceManager ReloadDeviceInternal(ICTEnvironment environment, IDeviceManager manager, bool connect)
        {
            // Active status is read before the manager is deregistered and disposed, because the
            // new manager has to inherit it.
            var activeDevice = environment.ActiveDevice;
            var isActiveDevice = activeDevice != null && manager.DeviceId == activeDevice.DeviceId;

            var deviceRegistry = environment.DeviceRegistry;
            // The old manager leaves the registry and is disposed before its replacement is
            // created from the same device id's configuration.
            deviceRegistry.DeregisterDevice(manager);

            manager.Dispose();

            var provider = environment.DeviceConfigurations;
            var config = provider.GetItems()[manager.DeviceId];
            var factory = deviceRegistry.GetDeviceFactory(config.DeviceManagerId);
            manager = factory.CreateManager(config);

            // The connection result is ignored here, and the dialog has no owner form.
            if (connect)
            {
                ConnectDevice(null, manager);
            }

            // The new manager is registered whether or not the connection succeeded.
            deviceRegistry.RegisterDevice(manager);

            // The device becomes active again only if it was active before and the new manager is
            // initialized.
            if (isActiveDevice && manager.IsInitialized)
            {
                environment.ChangeActiveDevice(manager.DeviceId);
            }

            return manager;
        }

        /// <summary>
        /// Connects the manager.
        /// </summary>
        /// <param name="parent">The parent Form.</param>
        /// <param name="manager">The manager to be connected.</param>
        /// <returns>True if the manager could be initialized, otherwise false.</returns>
        public static bool ConnectDevice(Form parent, IDeviceManager manager)
        {
            using (var connectDialog = new CTProgressDialog())
            {
                connectDialog.Owner = parent;
                connectDialog.AutoIncrementInterval = 100;
                connectDialog.ProgressBarIncrement = 4;
                connectDialog.DialogTitle = Resources.Status_ConnectingTitle;
                connectDialog.ProgressMessage = string.Format(Resources.Status_Connecting, manager.DeviceName);
                connectDialog.SetDialogImage(DialogImage.MsgCritical);
                // ConnectTarget receives the manager as the worker argument and reports failure
                // through e.Cancel.
                connectDialog.WorkerThreadStarted += ConnectTarget;

                // Only a DialogResult of OK counts as success.
                return connectDialog.RunWorkerThread(manager) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Gets the name of the connected application.
        /// </summary>
        public static string ApplicationName { get; set; }

        private static void ConnectTarget(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The argument is the manager passed to RunWorkerThread by ConnectDevice.
            var manager = (IDeviceManager)e.Argument;
            try
            {
                manager.Connect();
                var deviceInfo = manager.GetDeviceInformation();
                // ApplicationName changes only after both Connect and GetDeviceInformation
                // succeed.
                ApplicationName = deviceInfo.ApplicationName;
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown. They are logged with the device name, and the
                // worker is marked cancelled.
                var message = string.Format(Resources.Status_ConnectionError, manager.DeviceName);
                CTLog.Instance.Log(message, ex);
                e.Cancel = true;
            }
        }
    }
}
