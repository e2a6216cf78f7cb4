/*
 * Shared behaviour for parameter tabs that show saved snapshots instead of a live device. It holds
 * up to two snapshot providers: a primary one shown in the tab and a secondary one kept for
 * switching back and for comparing. Loading a file and picking from the selector both end in
 * SwitchToSnapshot, which swaps the two providers and refreshes the UI. Handlers for the save,
 * info and selector events are attached and detached in matching pairs, and whether the compare
 * button is enabled depends on both providers being present. A nested service serves parameter
 * data from whichever provider is primary.
 */
using System;
using System.Collections.Generic;

using DRAVEVIO.CT.Common.WinForms.Parameters.Events;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails;
using RENLEZA.Core.Devices;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.Common.Interfaces;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Modes
{
  /// <summary>
  /// HINT: Keep public methods and event handlers consistent independent whether we are in device or snapshot mode. In
  ///       general override virtual methods to handle states depending on the combination of device and snapshot mode.
  /// </summary>
  public abstract class SnapshotModeBase : ActiveParametersTabMode
  {
    #region Fields

    /// <summary>
    /// Shortcut to snapshot data provider.
    /// </summary>
    protected SnapshotDataProvider PrimarySnapshotDataProvider
    {
      get
      {
        // The cast assumes the service only ever holds a SnapshotDataProvider.
        return ParametersService == null ? null : (SnapshotDataProvider)ParametersService.DataProvider; // none before a snapshot is loaded
      }
      // The setter casts ParametersService without a null check, so a service must already exist;
      // SwitchToSnapshot creates one first for that reason.
      set
      {
        ((SnapshotModeBase.SnapshotParametersService)ParametersService).DataProvider = value;
        // A null value only clears the provider and leaves the ParametersService property
        // unassigned.
        if (value != null)
        {
          ParametersService = ParametersService; // the value monitor and the list follow the snapshot
        }
      }
    }
    protected ISnapshotSelector SnapshotSelector;

    /// <summary>
    /// Shortcut to the secondary snapshot data provider.
    /// </summary>
    protected SnapshotDataProvider SecondarySnapshotDataProvider;

    #endregion Fields

    #region Public Properties

    /// <summary>
    /// Snapshot tabs always ask the base for the alternative display mode.
    /// </summary>
    protected override bool UseAlternativeDisplayMode
    {
      get { return true; }
    }

    #endregion Public Properties

    #region Construction and Initializing

    protected SnapshotModeBase(IUserGroupHandler userGroups, ParametersCache parametersCache,
      IDataPointFormatter dataPointFormatter)
      : base(userGroups, parametersCache, dataPointFormatter, true)
    {
    }

    /// <summary>
    /// SnapshotMode calls this first and then appends its own button, so these three come before
    /// it.
    /// </summary>
    protected override void AddModeSpecificVisibleButtons()
    {
      AddVisibleButtons(
        new IButton[] 
        { 
          ModuleUi.SaveSnapshotOnDiskButton, 
          ModuleUi.CompareSnapshotsButton, 
          ModuleUi.SnapshotInfoButton 
        });
    }

    protected override void BindEventHandlers()
    {
      base.BindEventHandlers();

      ModuleUi.SnapshotInfoButton.Click += ModuleSnapshotInfoButtonClicked;
      ModuleUi.SaveSnapshotOnDiskButton.Click += ModuleSaveSnapshotButtonClicked;
      ModuleUi.SnapshotSelector.SnapshotSelected += ModuleSnapshotSelected;
      ModuleUi.SnapshotSelector.BeforeSnapshotsListShown += ModuleBeforeSnapshotsListShown;
    }

    /// <summary>
    /// The name shown in the UI is refreshed from the reader after saving; if the dialog is
    /// cancelled, the unchanged name is set again.
    /// </summary>
    private void ModuleSaveSnapshotButtonClicked(object sender, EventArgs e)
    {
      var reader = ((SnapshotDataProvider)ParametersService.DataProvider).Reader;

      SaveCurrentSnapshot(reader);

      ModuleUi.SetSnapshotName(reader.FileName);
    }

    /// <summary>
    /// Information and file name come from the primary snapshot's reader only.
    /// </summary>
    private void ModuleSnapshotInfoButtonClicked(object sender, EventArgs e)
    {
      XmlSnapshotReader reader = ((SnapshotDataProvider)ParametersService.DataProvider).Reader;
      IDeviceInformation deviceInidepth = reader.GetDeviceInformation();

      ModuleUi.ShowSnapshotInfoDialog(deviceInidepth, reader.FileName);
    }

    #endregion Construction and Initializing

    #region Dispose pattern

    protected override void UnbindEventHandlers()
    {
      base.UnbindEventHandlers();

      ModuleUi.SnapshotInfoButton.Click -= ModuleSnapshotInfoButtonClicked;
      ModuleUi.SaveSnapshotOnDiskButton.Click -= ModuleSaveSnapshotButtonClicked;
      ModuleUi.SnapshotSelector.SnapshotSelected -= ModuleSnapshotSelected;
      ModuleUi.SnapshotSelector.BeforeSnapshotsListShown -= ModuleBeforeSnapshotsListShown;
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// A null result means the save dialog was cancelled, so nothing is written.
    /// </summary>
    private void SaveCurrentSnapshot(XmlSnapshotReader reader)
    {
      var filename = ModuleUi.ShowSaveSnapshotDialog(reader.FileName);
      if (filename == null)
      {
        return;
      }

      reader.Save(filename);
    }

    /// <summary>
    /// Fills the selector just before it opens, with the primary first and the secondary second,
    /// and marks the primary as the current entry.
    /// </summary>
    private void ModuleBeforeSnapshotsListShown(object sender, EventArgs e)
    {
      var snapshots = new List<SnapshotDataProvider>(2);

      if (PrimarySnapshotDataProvider != null)
      {
        snapshots.Add(PrimarySnapshotDataProvider);
      }
      if (SecondarySnapshotDataProvider != null)
      {
        snapshots.Add(SecondarySnapshotDataProvider);
      }

      // OK, we have only two snapshots max
      ((ISnapshotSelector)sender).UpdateList(snapshots, PrimarySnapshotDataProvider);
    }

    #endregion Event Handlers

    #region Overriden Methods

    /// <summary>
    /// Needs a primary provider, because its Reader is dereferenced without a check.
    /// </summary>
    protected override void UpdateModeInfo()
    {
      ModuleUi.SetSnapshotName(PrimarySnapshotDataProvider.Reader.FileName);
    }

    /// <summary>
    /// The new provider is stored in SecondarySnapshotDataProvider inside the progress callback and
    /// then read from that field to switch to it. Example: primary A, secondary B, load C, which
    /// gives primary C and secondary A, so B is dropped.
    /// </summary>
    protected override void LoadSnapshot(XmlSnapshotReader reader)
    {
      ModuleUi.ShowProgressDialog(() =>
        {
          SecondarySnapshotDataProvider = new SnapshotDataProvider(reader);
        });
      SwitchToSnapshot(SecondarySnapshotDataProvider);
    }

    /// <summary>
    /// The old primary is captured before it is replaced so it can become the secondary. Example:
    /// primary A, secondary B, select B, which gives primary B and secondary A. With no service
    /// yet, one is built around the provider and the secondary becomes null.
    /// </summary>
    private void SwitchToSnapshot(SnapshotDataProvider provider)
    {
      SnapshotDataProvider p = ParametersService != null ? PrimarySnapshotDataProvider : null;
      if (ParametersService == null)
      {
        ParametersService = new SnapshotParametersService(provider);
      }

      PrimarySnapshotDataProvider = provider;
      SecondarySnapshotDataProvider = p; //Keep the swtiched cached

      RefreshUi();
    }

    protected override void UpdateGeneralButtons()
    {
      base.UpdateGeneralButtons();

      // Compare needs two snapshots, so one alone leaves it disabled; save and info are always
      // enabled here before the role check.
      ModuleUi.CompareSnapshotsButton.Enabled = PrimarySnapshotDataProvider != null && SecondarySnapshotDataProvider != null; //You can't compare with nothing
      ModuleUi.SaveSnapshotOnDiskButton.Enabled = true;
      ModuleUi.SnapshotInfoButton.Enabled = true;

      ApplyRoleToButton(ModuleUi.SaveSnapshotOnDiskButton, new string[] { "Parameters: Save Snapshot" });
    }

    /// <summary>
    /// This calls the base ActiveParametersTabMode logic directly, skipping this class's override,
    /// and then turns all three snapshot buttons off.
    /// </summary>
    protected void DisableSnapshotGeneralButtons()
    {
      base.UpdateGeneralButtons();

      ModuleUi.CompareSnapshotsButton.Enabled = false;
      ModuleUi.SaveSnapshotOnDiskButton.Enabled = false;
      ModuleUi.SnapshotInfoButton.Enabled = false;
    }

    private void ModuleSnapshotSelected(object sender, SnapshotSelectedEventArgs e)
    {
      SwitchToSnapshot(e.SelectedSnapshot);
    }

    #endregion Overriden Methods

    #region Private Nested Types

    /// <summary>
    /// The service has an empty DeviceId, reports IsAutoRestarted as true and does nothing in
    /// InitService. Its details repository is built from the constructor's provider DataStore and
    /// stays bound to it when DataProvider is later replaced.
    /// </summary>
    protected class SnapshotParametersService : AlwaysAvailableService, IParametersService
    {
      private readonly IDataPointDetailsRepository _dataPointDetailsRepository;
      public string DeviceId => string.Empty;
      public bool IsAutoRestarted => true;

      /// <summary>
      /// A null provider is rejected, because its DataStore is needed right away for the details
      /// repository.
      /// </summary>
      public SnapshotParametersService(SnapshotDataProvider provider)
      {
        if (provider == null)
        {
          throw new ArgumentNullException("provider");
        }

        DataProvider = provider;
        _dataPointDetailsRepository = new DataPointsDetailsRepository(provider.DataStore);
      }

      public void InitService(IDeviceManager deviceManager) { }


      public IDeviceDataProvider DataProvider { get; set; }

      public IDataPointDetailsRepository DataPointDetailsRepository
      {
        get
        {
          return _dataPointDetailsRepository;
        }
      }
    }

    #endregion Private Nested Types




  }
}
