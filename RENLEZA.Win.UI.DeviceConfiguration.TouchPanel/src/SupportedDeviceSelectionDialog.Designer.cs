namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
  public partial class SupportedDeviceSelectionDialog
  {
    private System.ComponentModel.IContainer components;
    private RENLEZA.Win.UI.Common.Controls.DeviceInfoList deviceList;
    private Infragistics.Win.Misc.UltraLabel ultraLabel1;
    private Infragistics.Win.Misc.UltraButton btnCancel;
    private Infragistics.Win.Misc.UltraButton btnOk;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportedDeviceSelectionDialog));
      this.deviceList = new RENLEZA.Win.UI.Common.Controls.DeviceInfoList();
      this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
      this.btnCancel = new Infragistics.Win.Misc.UltraButton();
      this.btnOk = new Infragistics.Win.Misc.UltraButton();
      this.SuspendLayout();
      // 
      // deviceList
      // 
      resources.ApplyResources(this.deviceList, "deviceList");
      this.deviceList.Name = "deviceList";
      this.deviceList.ItemDoubleClicked += new System.EventHandler(this.deviceList_ItemDoubleClicked);
      // 
      // ultraLabel1
      // 
      resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
      this.ultraLabel1.Name = "ultraLabel1";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.Name = "btnOk";
      // 
      // SupportedDeviceSelectionDialog
      // 
      this.AcceptButton = this.btnOk;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.ultraLabel1);
      this.Controls.Add(this.deviceList);
      this.Name = "SupportedDeviceSelectionDialog";
      this.ResumeLayout(false);
    }
  }
}
