/*
 * Shows the registered devices in a grid and runs the device actions offered in the context menu.
 * On load, the control subscribes to row initialization and item selection, fills the grid and
 * selects the first row. OnInitializeRow fills the Model, AutoConnect and IsActive cells from the
 * device information, its configuration and the application's active device. Each selection calls
 * UpdateUi, which enables only the menu actions that fit the selected device. After an action,
 * RefreshData reloads the list and restores the selection; the disconnect path does this from a
 * completion callback, routed through InvokeIfRequired.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DRAVEVIO.CT.WinForms.DeviceConfiguration;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Win.UI.Common;
using Infragistics.Win.UltraWinGrid;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
    /// <summary>
    /// Settings control listing the registered devices and offering device actions.
    /// </summary>
    public partial class DeviceConfigurationSettings : CTUserControl, IDeviceConfigurationControl
    {
        /// <summary>
        /// Gets the item handler with current integrated devices.
        /// </summary>
        public BoundGridHandler<IDeviceManager> ItemHandler
        {
            get
            {
                return this.deviceList.ItemHandler;
            }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConfigurationSettings" /> class.
        /// </summary>
        public DeviceConfigurationSettings()
        {
            InitializeComponent();
        }

        #endregion

        private void OnInitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Each row's ListObject is the device manager, and these three cells are computed here
            // rather than bound, so they go stale unless this handler runs again.
            IDeviceManager device = (IDeviceManager)e.Row.ListObject;
            IDeviceConfiguration deviceConfiguration = this.AppEnvironment.DeviceConfigurations.GetConfiguration(device.DeviceId);
            IDeviceInformation deviceInformation = device.GetDeviceInformation();
            e.Row.Cells["Model"].Value = deviceInformation.ModelName;

            e.Row.Cells["AutoConnect"].Value = deviceConfiguration.ConnectAtStartup;
            // With no active device every row shows false; otherwise only the row with the
            // matching DeviceId shows true.
            e.Row.Cells["IsActive"].Value = (this.AppEnvironment.ActiveDevice != null) && (device.DeviceId == this.AppEnvironment.ActiveDevice.DeviceId);
        }

        /// <summary>
        /// Refreshes the data.
        /// </summary>
        private void RefreshData()
        {
            // The selected position is taken before Items is replaced, so the same position can be
            // selected again after the reload.
            int currentIndex = this.deviceList.ItemHandler.ActiveItemIndex;

            // Update the grid
            IList<IDeviceManager> devices = this.AppEnvironment.DeviceRegistry.GetRegisteredDevices();
            this.deviceList.Items = devices;
            
            // FireInitializeRow makes OnInitializeRow recompute the computed cells of every row,
            // and the next line reapplies the sort to the new data.
            this.deviceList.DeviceGrid.Rows.Refresh(RefreshRow.FireInitializeRow);
            this.deviceList.DeviceGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
            
            // For example, a saved index of 3 with only 3 devices is out of range, so the first
            // row is selected instead.
            if (currentIndex != -1 && currentIndex < this.deviceList.Items.Count)
            {
                deviceList.ItemHandler.SelectIndex(currentIndex);
            }
            else if (this.deviceList.Items.Count > 0)
            {
                deviceList.ItemHandler.SelectIndex(0);
            }
            else
            {
                // With no rows nothing can be selected, so UpdateUi runs here directly and
                // disables every item action.
                this.UpdateUi();
            }
        }

        private void UpdateUi()
        {
            IDeviceManager item = this.ItemHandler.ActiveItem;
            // Connect and configure are offered only for disconnected devices, and disconnect only
            // for connected ones.
            this.connectDeviceToolStripMenuItem.Enabled = (item != null) && !item.IsConnected;
            this.disconnectDeviceToolStripMenuItem.Enabled = (item != null) && item.IsConnected;
            this.configureDeviceToolStripMenuItem.Enabled = (item != null) && !item.IsConnected;

            IDeviceManager activeDevice = this.AppEnvironment.ActiveDevice;
            // Set active needs a connected device that is not already active; if device A is
            // active, selecting a connected A leaves this disabled.
            this.setActiveToolStripMenuItem.Enabled = item != null && item.IsConnected && (activeDevice == null || !activeDevice.DeviceId.Equals(item.DeviceId));
        }

        private void SetActiveToolStripMenuItemClick(object sender, EventArgs e)
        {
            IDeviceManager item = this.ItemHandler.ActiveItem;
            if (item == null)
            {
                return;
            }

            this.AppEnvironment.ChangeActiveDevice(item.DeviceId);

            // The refresh redraws the IsActive column so the new active device is marked.
            this.RefreshData();
        }

        private void ConnectDeviceToolStripMenuItemClick(object sender, EventArgs e)
        {
            IDeviceManager item = this.ItemHandler.ActiveItem;
            if (item == null)
            {
                return;
            }

            bool connected = DeviceInitializer.ConnectDevice(null, item);
            if (connected)
            {
                // Only selected active device when necessary
                string activeDeviceId = this.AppEnvironment.DeviceConfigurations.ActiveDeviceId;
                // A newly connected device becomes active only when no active id is configured or
                // it is the configured one. For example, if X is configured and Y connects, X
                // stays active.
                if (string.IsNullOrEmpty(activeDeviceId) || item.DeviceId == activeDeviceId)
                {
                    this.AppEnvironment.ChangeActiveDevice(item.DeviceId);
                }
            }
            else
            {
                string message = string.Format(Properties.Resources.Status_ConnectionError, item.DeviceName);
                Dialogs.ShowError(message);
            }

            // The refresh runs after both a successful and a failed connection.
            this.RefreshData();
        }

        private void DisconnectDeviceToolStripMenuItemClick(object sender, EventArgs e)
        {
            IDeviceManager item = this.ItemHandler.ActiveItem;
            if (item == null)
            {
                return;
            }

            // The reload reports completion through the delegate, which may be called from another
            // thread, so the grid work is marshaled to the UI thread.
            DeviceInitializer.ReloadDevice(this.AppEnvironment, item, false, delegate
                {
                    this.InvokeIfRequired(delegate
                    {
                        this.RefreshData();
                        this.UpdateUi();
                    });
                });
        }

        private void InvokeIfRequired(Action specificAction)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the action and returns at once, so the action runs later on
                // the UI thread.
                this.BeginInvoke(specificAction);
            }
            else
            {
                specificAction.Invoke();
            }
        }

        private void DeviceInformationToolStripMenuItemClick(object sender, EventArgs e)
        {
            IDeviceManager item = this.ItemHandler.ActiveItem;
            if (item == null)
            {
                return;
            }

            // The dialog is disposed as soon as the modal window closes.
            using (DeviceInformationDialog dialog = new DeviceInformationDialog(item.GetDeviceInformation()))
            {
                dialog.ShowDialog(this);
            }
        }

        private void ConfigureDeviceToolStripMenuItemClick(object sender, EventArgs e)
        {
            IDeviceManager item = this.ItemHandler.ActiveItem;
            if (item == null)
            {
                return;
            }

            IDeviceConfiguration configuration = this.AppEnvironment.DeviceConfigurations.GetConfiguration(item.DeviceId);

            using (DeviceSettingsDialog dialog = new DeviceSettingsDialog(configuration, this.AppEnvironment.DeviceRegistry, false))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The whole device configuration set is saved, and only when the dialog
                    // returns OK.
                    this.AppEnvironment.Configuration.Save((ITaldazaConfiguration)this.AppEnvironment.DeviceConfigurations);
                    this.RefreshData();
                }
            }
        }

        private void OnDeviceSelected(IDeviceManager item, int listIndex)
        {
            this.UpdateUi();
        }

        private void SettingsLauncherLoad(object sender, EventArgs e)
        {
            // Both handlers are attached before Items is assigned, so the first rows already get
            // their computed cells.
            this.ItemHandler.ItemSelected += this.OnDeviceSelected;
            this.deviceList.DeviceGrid.InitializeRow += this.OnInitializeRow;

            // Update the info grid
            IList<IDeviceManager> devices = this.AppEnvironment.DeviceRegistry.GetRegisteredDevices();
            this.deviceList.Items = devices;

            // An empty registry leaves no row selected.
            if (devices.Count > 0)
            {
                this.ItemHandler.SelectIndex(0);
            }
        }

        public void SaveConfiguration() { }
    }
}
