/*
 * Shows a snapshot that the offline device's parameters service loads from disk. That snapshot
 * becomes the primary, and any earlier primary moves to the secondary slot so the two can be
 * compared. InitInternal subscribes to the service's snapshot-loaded event and CleanUp
 * unsubscribes. Init replays the event for a snapshot the service already holds, so a load that
 * happened while the mode was not listening is still picked up. While the offline snapshot is
 * primary, the tree and item buttons stay disabled, and with no parameters service every button
 * group is disabled.
 */
using System;
using DRAVEVIO.CT.Common.WinForms.Parameters.Modes;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Core.Util.Snapshots;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Modes
{
    /// <summary>
    /// A parameters view mode that allows the user to open and interact with an existing snapshot on the disk.
    /// </summary>
    internal sealed class OfflineMode : SnapshotModeBase
    {
        /// <summary>
        /// Snapshot last received from the offline service; null until the first load, and compared
        /// by reference with the primary and secondary providers.
        /// </summary>
        private SnapshotDataProvider _offlineSnapshot;
        private readonly IDeviceManager _offlineManager;

        /// <summary>
        /// True once ParametersService has been set; this mode sets it itself from the first
        /// snapshot it sees when none exists.
        /// </summary>
        private bool IsAnySnapshotLoaded { get { return ParametersService != null; } }

        private bool IsOfflineSnapshotLoaded { get { return _offlineSnapshot != null; } }

        /// <summary>
        /// Reference comparison, so it is also true while both the primary provider and the offline
        /// snapshot are still null.
        /// </summary>
        private bool IsOfflineSnapshotCurrent { get { return PrimarySnapshotDataProvider == _offlineSnapshot; } }

        public OfflineMode(IUserGroupHandler userGroups, ParametersCache parametersCache, IDeviceManager offlineManager, IDataPointFormatter dataPointFormatter)
            : base(userGroups, parametersCache, dataPointFormatter)
        {
            if (offlineManager == null)
                throw new ArgumentNullException("offlineManager");

            _offlineManager = offlineManager;
            // The mode takes the offline device's id as its own identity.
            ModeId = offlineManager.DeviceId;
        }

        #region Custom Init, Event Binding, UI

        protected override void InitInternal()
        {
            // We don't want drops from offline mode to device mode
            TreeController.Tree.AllowDrop = false;

            IOfflineParametersService offlineParameterService = _offlineManager.ServiceProvider.GetDeviceService<IOfflineParametersService>();
            offlineParameterService.ParametersSnapshotLoadedEvent += ServiceParametersSnapshotLoadedEvent;
        }

        public override void Init(IParametersTab module)
        {
            base.Init(module);

            // The runtime data may have been loaded while this mode did not follow the service
            IOfflineParametersService offlineParameterService = _offlineManager.ServiceProvider.GetDeviceService<IOfflineParametersService>();
            SnapshotDataProvider loaded = offlineParameterService.ParametersSnapshot;
            // The reference check skips a snapshot this mode has already handled, so the handler
            // does not run twice for the same provider.
            if (loaded != null && loaded != _offlineSnapshot)
                ServiceParametersSnapshotLoadedEvent(offlineParameterService, loaded);
        }

        protected override void BindEventHandlers()
        {
            base.BindEventHandlers();
            ModuleUi.CompareSnapshotsButton.Click += ModuleCompareSnapshotsButtonClicked;
        }

        protected override void UnbindEventHandlers()
        {
            base.UnbindEventHandlers();
            ModuleUi.CompareSnapshotsButton.Click -= ModuleCompareSnapshotsButtonClicked;
        }

        protected override void UpdateTreeCommandButtons()
        {
            // Only tree navigation allowed on current snapshot
            if (IsOfflineSnapshotCurrent)
                DisableTreeCommandButtons();
            else
                base.UpdateTreeCommandButtons();
        }

        protected override void UpdateItemButtons()
        {
            // No item manipulation on offline snapshot
            if (IsOfflineSnapshotCurrent)
                DisableItemButtons();
            else
                base.UpdateItemButtons();
        }

        public override void RefreshUi()
        {
            if (!IsAnySnapshotLoaded)
            {
                DisableItemButtons();
                DisableSnapshotGeneralButtons();
                DisableTreeCommandButtons();
                return;
            }
            base.RefreshUi();
        }

        #endregion

        #region Loading and Swapping Snapshots

        protected override void LoadSnapshot(XmlSnapshotReader reader)
        {
            // If the offline snapshot had been moved to the secondary slot, it is put back as
            // primary before the base class handles the reader.
            if (IsOfflineSnapshotLoaded && SecondarySnapshotDataProvider == _offlineSnapshot)
            {
                // Without a service RefreshUi disables every button, so a service is built around
                // a fresh provider read from the same reader.
                if (ParametersService == null)
                {
                    // Set the service, as mode only follows event from one service
                    ParametersService = new SnapshotParametersService(new SnapshotDataProvider(reader));
                }

                PrimarySnapshotDataProvider = _offlineSnapshot;
            }

            base.LoadSnapshot(reader);
        }

        private void SwapSnapshots()
        {
            // Exchanges the two slots so neither provider is lost, keeping an existing primary as
            // the comparison partner.
            SnapshotDataProvider tmpSnapshot = PrimarySnapshotDataProvider;
            PrimarySnapshotDataProvider = SecondarySnapshotDataProvider;
            SecondarySnapshotDataProvider = tmpSnapshot;
        }

        #endregion

        #region Event Handlers

        private void ServiceParametersSnapshotLoadedEvent(object sender, SnapshotDataProvider snapshotProvider)
        {
            // On the first event with no service, the snapshot gets its own service. If a service
            // exists, no offline snapshot has arrived yet and some snapshot A is primary, a swap
            // moves A to secondary before the new snapshot B becomes primary, so A and B can be
            // compared. Later events only replace the primary.
            if (ParametersService == null)
            {
                // Follow events from the snapshot if no device plugin is loaded
                ParametersService = new SnapshotParametersService(snapshotProvider);
            }
            else if (!IsOfflineSnapshotLoaded && PrimarySnapshotDataProvider != null)
            {
                SwapSnapshots();
            }

            // Set the offline snapshot and current-snapshot
            _offlineSnapshot = snapshotProvider;
            PrimarySnapshotDataProvider = snapshotProvider;

            // Re-evaluates the button rules for the new primary.
            RefreshUi();
        }

        private void ModuleCompareSnapshotsButtonClicked(object sender, EventArgs e)
        {
            // Passes the two snapshot slots as they stand, primary first.
            ModuleUi.ShowCompareSnapshotsDialog(null, PrimarySnapshotDataProvider, SecondarySnapshotDataProvider);
        }

        #endregion

        public override void CleanUp()
        {
            base.CleanUp();

            // remove event handler
            IOfflineParametersService offlineParameterService = _offlineManager.ServiceProvider.GetDeviceService<IOfflineParametersService>();
            // Removes the same handler that InitInternal added, looking the service up again
            // through the device's service provider.
            offlineParameterService.ParametersSnapshotLoadedEvent -= ServiceParametersSnapshotLoadedEvent;
        }
    }
}
