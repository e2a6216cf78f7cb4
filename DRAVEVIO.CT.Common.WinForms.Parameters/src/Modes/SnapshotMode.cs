/*
 * Snapshot mode that starts on one snapshot reader and adds a switch-to-device button and a
 * compare-snapshots handler to the shared snapshot behaviour. The compare handler is bound and
 * unbound with the base handlers, and a confirmed compare dialog changes to the alternative mode.
 */
using System;
using System.Windows.Forms;

using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.Common.Interfaces;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Modes
{
  public class SnapshotMode : SnapshotModeBase
  {
    public SnapshotMode(IUserGroupHandler userGroups, ParametersCache parametersCache, XmlSnapshotReader reader, IDataPointFormatter dataPointFormatter)
      : base(userGroups, parametersCache, dataPointFormatter)
    {
      // The constructor's reader becomes the primary provider right away, so
      // PrimarySnapshotDataProvider is non-null from construction; ModeId is a new GUID for each
      // instance.
      ParametersService = new SnapshotParametersService(new SnapshotDataProvider(reader));
      ModeId = Guid.NewGuid().ToString();
    }

    #region Overriden methods

    protected override void AddModeSpecificVisibleButtons()
    {
      base.AddModeSpecificVisibleButtons();

      AddVisibleButtons(new IButton[] { ModuleUi.SwitchToDeviceModeButton });
    }

    private void ModuleCompareSnapshotsButtonClicked(object sender, EventArgs e)
    {
      IDeviceManager deviceManager = null;
      try
      {
        // An ArgumentException from the lookup is swallowed and deviceManager stays null, so the
        // compare dialog still opens with no device.
        deviceManager = ModuleUi.DeviceRegistry.GetDeviceManager(AlternativeMode.ModeId);
      }
      catch (ArgumentException) //NOSONAR
      {
      }

      if (ModuleUi.ShowCompareSnapshotsDialog(deviceManager, PrimarySnapshotDataProvider,
        SecondarySnapshotDataProvider) ==
        DialogResult.OK)
      {
        ChangeMode(AlternativeMode);
      }
    }
    #endregion Overriden methods

    #region Event binding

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

    #endregion
  }
}
