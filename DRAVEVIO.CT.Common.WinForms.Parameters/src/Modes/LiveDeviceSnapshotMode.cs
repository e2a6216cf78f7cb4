/*
 * Shows a loaded snapshot while staying tied to the live device of the DeviceMode that created it,
 * reached through AlternativeMode. Initialization looks that device up in the registry by the live
 * mode's ModeId and listens to its connection changes. Those changes, like general button updates,
 * recompute whether the snapshot can be written. Writing is offered only when the connected device
 * has the same device manager id and application name as the snapshot's data provider. A confirmed
 * import dialog returns to the live mode, and CleanUp detaches from the device.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common.Interfaces;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Modes
{
    public sealed class LiveDeviceSnapshotMode : SnapshotMode
    {
        /// <summary>
        /// Null until InitInternal runs, and set back to null by CleanUp.
        /// </summary>
        private IDeviceManager _liveDevice;
        protected readonly IParametersAvailabilityProvider AvailabilityProvider;

        public LiveDeviceSnapshotMode(IUserGroupHandler userGroups,
                        ParametersCache parametersCache,
                        XmlSnapshotReader reader,
                        IDataPointFormatter dataPointFormatter,
                        IParametersAvailabilityProvider availabilityProvider)
            : base(userGroups, parametersCache, reader, dataPointFormatter)
        {
            AvailabilityProvider = availabilityProvider;
        }

        protected override void AddModeSpecificVisibleButtons()
        {
            base.AddModeSpecificVisibleButtons();
            AddVisibleButtons(new IButton[] { ModuleUi.WriteSnapshotToDeviceButton });
        }

        protected override void InitInternal()
        {
            base.InitInternal();

            _liveDevice = GetLiveDevice();
            _liveDevice.ConnectionStatusChange += LiveDeviceConnectionStatusChange;
        }

        private void LiveDeviceConnectionStatusChange(object sender, DeviceEventArgs e)
        {
            UpdateWriteSnapshotToDeviceButton();
        }

        private IDeviceManager GetLiveDevice()
        {
            string deviceName = AlternativeMode.ModeId;

            // Throws rather than continue without a device, since the connection subscription and
            // every later compatibility check depend on it.
            if (!ModuleUi.DeviceRegistry.ContainsDevice(deviceName))
            {
                throw new InvalidOperationException("Cannot find live device for snapshot mode");
            }

            IDeviceManager device = ModuleUi.DeviceRegistry.GetDeviceManager(deviceName);

            return device;
        }

        private bool IsDeviceCompatibleWithSnapshot()
        {
            bool isCompatible = false;

            // Connection is tested first, so a disconnected device never has its information
            // queried; a connected device with a matching manager id but a different application
            // name still yields false.
            if (_liveDevice.IsConnected && _liveDevice.DeviceManagerId.Equals(ParametersService.DataProvider.DeviceInformation.DeviceManagerId))
            {
                IDeviceInformation deviceInformation = _liveDevice.GetDeviceInformation();
                // string.Equals compares ordinally, and two null application names count as equal.
                isCompatible = string.Equals(deviceInformation.ApplicationName, ParametersService.DataProvider.DeviceInformation.ApplicationName);
            }

            return isCompatible;
        }

        private void ModuleWriteSnapshotButtonClicked(object sender, EventArgs e)
        {
            string deviceName = AlternativeMode.ModeId;
            // Looks the device up fresh by the live mode's ModeId rather than reusing _liveDevice.
            IDeviceManager device = ModuleUi.DeviceRegistry.GetDeviceManager(deviceName);

            var userAction = ModuleUi.ShowSnapshotImportDialog(PrimarySnapshotDataProvider, device, AvailabilityProvider);
            // Any result other than OK, such as a cancelled dialog, leaves the user in snapshot
            // mode.
            if (userAction != DialogResult.OK)
            {
                return;
            }

            // After a confirmed import, control returns to the live device mode that created this
            // snapshot mode.
            ChangeMode(AlternativeMode);
        }

        protected override void UpdateGeneralButtons()
        {
            base.UpdateGeneralButtons();

            UpdateWriteSnapshotToDeviceButton();
        }

        private void UpdateWriteSnapshotToDeviceButton()
        {
            // Runs on every connection change as well as on general button updates, so the button
            // follows the device's connection and compatibility, and the two write roles are
            // applied after that.
            ModuleUi.WriteSnapshotToDeviceButton.Enabled = IsDeviceCompatibleWithSnapshot();
            ApplyRoleToButton(ModuleUi.WriteSnapshotToDeviceButton, new string[] { "Parameters: Write Snapshot",
                                                           "Parameters: Write Snapshot Without Editing" });
        }

        protected override void BindEventHandlers()
        {
            base.BindEventHandlers();

            ModuleUi.WriteSnapshotToDeviceButton.Click += ModuleWriteSnapshotButtonClicked;
        }

        protected override void UnbindEventHandlers()
        {
            base.UnbindEventHandlers();

            ModuleUi.WriteSnapshotToDeviceButton.Click -= ModuleWriteSnapshotButtonClicked;
        }

        public override void CleanUp()
        {
            base.CleanUp();
            // Detaching here stops connection events from reaching this mode after it is cleaned
            // up.
            _liveDevice.ConnectionStatusChange -= LiveDeviceConnectionStatusChange;
            _liveDevice = null;
        }


    }
}
