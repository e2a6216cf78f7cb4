using DRAVEVIO.CT.Common.WinForms.Parameters.Events;
using DRAVEVIO.CT.Common.WinForms.Parameters.Filter;
using DRAVEVIO.CT.Common.WinForms.Parameters.Modes;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.Common.Interfaces;
using Evolve.Security.Users;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    public interface IParametersTab : ICtView
    {
        IParametersView ParametersView { get; }
        IGroupTree Tree { get; }
        global::RENLEZA.Framework.Plugins.Devices.IDeviceRegistry DeviceRegistry { get; }
        IUserManager UserManager { get; }
        ISnapshotSelector SnapshotSelector { get; }
        void UpdateUserGroup(IDataPointGroup rootUserGroup);
        void SetMode(IParametersTabMode mode);
        event EventHandler ModeSwitchRequested;
        void ShowSnapshotInfoDialog(IDeviceInformation info, string fileName);

        /// <summary>
        /// Shows a dialog containing a progress bar directly related to the provided action.
        /// </summary>
        /// <param name="timeConsumingAction"></param>
        void ShowProgressDialog(Action timeConsumingAction);

        /// <summary>
        /// Gets the read snapshot button.
        /// </summary>
        /// <value>
        /// The read snapshot button.
        /// </value>
        IButton ReadSnapshotButton { get; }

        IUserGroupsEditor GetUserGroupsEditor();

        DialogResult ShowGroupsEditor(IDataPointGroup parentGroup);

        void ShowPopup(string key);

        /// <summary>
        /// Gets the manage groups button.
        /// </summary>
        /// <value>
        /// The manage groups button.
        /// </value>
        IButton ManageGroupsButton { get; }

        /// <summary>
        /// Gets the remove data point from user group button.
        /// </summary>
        /// <value>
        /// The remove data point from user group button.
        /// </value>
        IButton RemoveDataPointFromUserGroupButton { get; }
        IButton AddToGroupMenuItem { get; }
        IButton CreateNewUserGroupButton { get; }
        IButton CreateNewSeparatorButton { get; }
        IButton DeleteUserGroupButton { get; }
        IButton EditUserGroupButton { get; }

        /// <summary>
        /// Gets the my group menu button.
        /// </summary>
        /// <value>
        /// The my group button.
        /// </value>
        IButton MyGroupsMenu { get; }

        void ShowMyGroupsMenu();

        /// <summary>
        /// Gets the switch to snapshot mode button.
        /// </summary>
        /// <value>
        /// The switch to snapshot mode button.
        /// </value>
        IButton SwitchToSnapshotModeButton { get; }

        /// <summary>
        /// Gets the create snapshot button.
        /// </summary>
        /// <value>
        /// The create snapshot button.
        /// </value>
        IButton CreateSnapshotButton { get; }

        /// <summary>
        /// Gets the save parameters to flash button.
        /// </summary>
        /// <value>
        /// The save parameters to flash button.
        /// </value>
        IButton SaveParametersToFlashButton { get; }

        /// <summary>
        /// Gets the export to CSV button.
        /// </summary>
        /// <value>
        /// The export to CSV button.
        /// </value>
        IButton ExportToCsvButton { get; }
        event EventHandler<DeviceManagerEventArgs> DeviceChanged;

        /// <summary>
        /// Shows the create snapshot dialog.
        /// </summary>
        void ShowCreateSnapshotDialog(TagFilter<IDataPointItem> filter);

        /// <summary>
        /// Sets the name of the device.
        /// </summary>
        /// <param name="name">The name.</param>
        void SetDeviceName(string name);

        IDeviceManager CurrentDevice { get; }

        /// <summary>
        /// Gets the switch to device mode button.
        /// </summary>
        /// <value>
        /// The switch to device mode button.
        /// </value>
        IButton SwitchToDeviceModeButton { get; }

        /// <summary>
        /// Gets the snapshot information button.
        /// </summary>
        /// <value>
        /// The snapshot information button.
        /// </value>
        IButton SnapshotInfoButton { get; }

        /// <summary>
        /// Gets the save snapshot on disk button.
        /// </summary>
        /// <value>
        /// The save snapshot on disk button.
        /// </value>
        IButton SaveSnapshotOnDiskButton { get; }

        /// <summary>
        /// Gets the compare snapshots button.
        /// </summary>
        /// <value>
        /// The compare snapshots button.
        /// </value>
        IButton CompareSnapshotsButton { get; }

        /// <summary>
        /// Gets the write snapshot to device button.
        /// </summary>
        /// <value>
        /// The write snapshot to device button.
        /// </value>
        IButton WriteSnapshotToDeviceButton { get; }

        /// <summary>
        /// Sets the name of the snapshot.
        /// </summary>
        /// <param name="name">The name.</param>
        void SetSnapshotName(string name);

        /// <summary>
        /// Shows the compare devices snapshots dialog.
        /// </summary>
        /// <param name="targetDevice">The target device.</param>
        /// <param name="primary">The primary snapshot.</param>
        /// <param name="secondary">The secondary snapshot.</param>
        DialogResult ShowCompareSnapshotsDialog(IDeviceManager targetDevice, SnapshotDataProvider primary, SnapshotDataProvider secondary);

        DialogResult ShowSnapshotImportDialog(SnapshotDataProvider snapshotProvider, IDeviceManager target);
        DialogResult ShowSnapshotImportDialog(SnapshotDataProvider snapshotProvider, IDeviceManager target, IParametersAvailabilityProvider AvailabilityProvider);

        /// <summary>
        /// Shows the save snapshot dialog.
        /// </summary>
        /// <param name="fullPath">Name by default.</param>
        string ShowSaveSnapshotDialog(string fullPath);

        /// <summary>
        /// Loads the snapshot from file.
        /// </summary>
        /// <returns>Full Path to snapshot.</returns>
        string LoadSnapshotFromFile();

        /// <summary>
        /// Shows the information.
        /// </summary>
        /// <param name="message">The message.</param>
        void ShowInformation(string message);


        /// <summary>
        /// Shows the warning.
        /// </summary>
        /// <param name="message">The message.</param>
        void ShowWarning(string message);
    }
}
