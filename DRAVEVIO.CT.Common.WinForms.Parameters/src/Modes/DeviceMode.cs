/*
 * Provides the base for parameter tab modes bound to one live device, whose DeviceId becomes the
 * ModeId. Initialization subscribes to the device's connection events and CleanUp unsubscribes. On
 * each event, a disconnected device only updates the device name and disables buttons, while a
 * connected one fetches the parameters service afresh and refreshes the view. Button states make
 * snapshot creation, CSV export and saving to flash depend on the connection. Loading a snapshot
 * builds a LiveDeviceSnapshotMode linked back to this mode and switches to it, and subclasses
 * supply the flash save itself.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using RENLEZA.Win.UI.Common.Interfaces;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Modes
{
    public abstract class DeviceMode : ActiveParametersTabMode
    {
        private readonly IDeviceManager _device;
        protected readonly IParametersAvailabilityProvider AvailabilityProvider;
        /// <summary>
        /// Kept so LoadSnapshot can hand the same formatter to the snapshot mode it builds.
        /// </summary>
        private readonly IDataPointFormatter _dataPointFormatter;

        protected DeviceMode(IUserGroupHandler userGroups,
                             ParametersCache parametersCache,
                             IDeviceManager device,
                             IParametersAvailabilityProvider availabilityProvider,
                             IDataPointFormatter dataPointFormatter)
            : base(userGroups, parametersCache, dataPointFormatter, isSnapshotMode: false)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (availabilityProvider == null)
            {
                throw new ArgumentNullException("availabilityProvider");
            }

            if (dataPointFormatter == null)
            {
                throw new ArgumentNullException("dataPointFormatter");
            }

            // A null DeviceId is refused because it becomes ModeId, which LiveDeviceSnapshotMode
            // later uses as the name to find this device in the registry.
            if (device.DeviceId == null)
            {
                throw new ArgumentException("device has null DeviceId");
            }

            _device = device;
            _dataPointFormatter = dataPointFormatter;
            AvailabilityProvider = availabilityProvider;
            ModeId = _device.DeviceId;
        }

        protected override bool UseAlternativeDisplayMode
        {
            get
            {
                return false;
            }
        }

        protected IDeviceManager Device
        {
            get
            {
                return _device;
            }
        }

        protected override void AddModeSpecificVisibleButtons()
        {
            base.AddModeSpecificVisibleButtons();

            AddVisibleButtons(new IButton[] { ModuleUi.CreateSnapshotButton,
                              ModuleUi.SwitchToSnapshotModeButton,
                              ModuleUi.ExportToCsvButton,
                              ModuleUi.SaveParametersToFlashButton });
        }

        protected override void BindEventHandlers()
        {
            base.BindEventHandlers();
            ModuleUi.CreateSnapshotButton.Click += ModuleCreateSnapshotButtonClicked;
            ModuleUi.SaveParametersToFlashButton.Click += SaveParametersToFlashButtonClick;
        }

        protected override void UnbindEventHandlers()
        {
            base.UnbindEventHandlers();
            ModuleUi.CreateSnapshotButton.Click -= ModuleCreateSnapshotButtonClicked;
            ModuleUi.SaveParametersToFlashButton.Click -= SaveParametersToFlashButtonClick;
        }

        protected override void InitInternal()
        {
            base.InitInternal();

            Device.ConnectionStatusChange += DeviceConnectionStatusChange;
        }

        /// <summary>
        /// Runs for every connection status change; a disconnect takes the short path and leaves
        /// ParametersService as it was.
        /// </summary>
        protected void DeviceConnectionStatusChange(object sender, DeviceEventArgs e)
        {
            if (!Device.IsConnected)
            {
                ReflectDisconnectedStateInUi();

                return;
            }
            
            IDeviceServiceProvider deviceServiceProvider = Device.ServiceProvider;
            // Fetched anew on each connect so the RefreshUi that follows reads through the service
            // from the device's current service provider.
            ParametersService = deviceServiceProvider.GetDeviceService<IParametersService>();

            RefreshUi();
        }

        protected abstract void SaveParametersToFlash();

        protected virtual void ReflectDisconnectedStateInUi()
        {
            UpdateModeInfo();
            DisableItemButtons();
            UpdateGeneralButtons();
        }

        public override void RefreshUi()
        {
            // A disconnected device skips the base refresh entirely and only gets the reduced
            // disconnected UI.
            if (!Device.IsConnected)
            {
                ReflectDisconnectedStateInUi();

                return;
            }

            base.RefreshUi();
        }

        private void ModuleCreateSnapshotButtonClicked(object sender, EventArgs e)
        {
            ModuleUi.ShowCreateSnapshotDialog(ParametersViewController.TagFilter);
        }

        protected override void UpdateGeneralButtons()
        {
            base.UpdateGeneralButtons();
            UpdateSwitchToSnapshotModeButtonAvailability();

            bool isConnected = Device.IsConnected;

            // Snapshot creation needs a connection plus admin rights or the named role, export
            // needs only the connection, and saving to flash also needs the availability provider
            // to report cold retain storage as possible.
            ModuleUi.CreateSnapshotButton.Enabled = isConnected && UserManager.IsAdminOrInRole("Parameters: Create Snapshot");
            ModuleUi.ExportToCsvButton.Enabled = isConnected;
            ModuleUi.SaveParametersToFlashButton.Enabled = isConnected && AvailabilityProvider.CanStoreColdRetain();
        }

        protected override void UpdateModeInfo()
        {
            ModuleUi.SetDeviceName(Device.DeviceName);
        }

        protected override void LoadSnapshot(global::RENLEZA.Core.Util.Snapshots.XmlSnapshotReader reader)
        {
            // The snapshot mode is built inside the progress dialog, and its AlternativeMode is
            // set to this mode at once, because its GetLiveDevice reads AlternativeMode.ModeId to
            // find the live device and its write button later switches back to this mode.
            ModuleUi.ShowProgressDialog(() => AlternativeMode = new LiveDeviceSnapshotMode(UserGroups, ParametersCache, reader, _dataPointFormatter, AvailabilityProvider) { AlternativeMode = this });
            ChangeMode(AlternativeMode);
        }

        public override void CleanUp()
        {
            // Unsubscribes before base cleanup so a status change arriving afterwards no longer
            // reaches this mode.
            Device.ConnectionStatusChange -= DeviceConnectionStatusChange;

            base.CleanUp();
        }

        private void SaveParametersToFlashButtonClick(object sender, EventArgs e)
        {
            SaveParametersToFlash();
        }
    }
}
