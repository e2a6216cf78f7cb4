/*
 * Shows the given supported device types in a list, with the first one preselected and OK enabled
 * only when the list is not empty. The caller reads the choice through SelectedItem, which returns
 * the list's active item. Double-clicking an item closes the dialog with an OK result.
 */
namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
  using System;
  using System.Collections.Generic;

  using RENLEZA.Core.Platform.Devices;

  public partial class SupportedDeviceSelectionDialog : RENLEZA.Win.UI.CTDialog
  {
    private readonly IList<ISupportedDeviceInfo> deviceInfos;

    public ISupportedDeviceInfo SelectedItem
    {
      get
      {
        return deviceList.ItemHandler.ActiveItem;
      }
      set
      {
        // Setting the property selects the given item in the list, which then becomes what the
        // getter returns.
        deviceList.ItemHandler.Select(value);
      }
    }

    public IList<ISupportedDeviceInfo> DeviceInfos
    {
      get { return deviceInfos; }
    }

    public SupportedDeviceSelectionDialog(IList<ISupportedDeviceInfo> deviceInfos)
    {
      InitializeComponent();
      this.deviceInfos = deviceInfos;
      deviceList.Items = deviceInfos;
      // An empty list leaves OK disabled and skips the initial selection, since index 0 does not
      // exist.
      btnOk.Enabled = deviceInfos.Count > 0;
      if (deviceInfos.Count > 0)
      {
        deviceList.ItemHandler.SelectIndex(0);
      }
    }

    private void btnMoveUp_Click(object sender, EventArgs e)
    {
      deviceList.ItemHandler.MoveSelectionUp();
    }

    private void btnMoveDown_Click(object sender, EventArgs e)
    {
      deviceList.ItemHandler.MoveSelectionDown();
    }

    private void deviceList_ItemDoubleClicked(object sender, EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }
  }
}
