/*
 * Edits one device configuration in a two-tab dialog: the first tab holds the identifier, display
 * name and connect-at-startup flag, and the second binds the configuration's settings to a
 * property editor. Both text fields re-run validation on every change. Validation checks the
 * values against the device registry and enables OK only for non-empty values that no other device
 * uses. Nothing is written back until OK is clicked, when the fields and the property editor's
 * edits are committed together.
 */
namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
  using System;
  using System.Collections.Generic;

  using RENLEZA.Core.Platform.Devices;
  using RENLEZA.Core.Util.Properties;
  using RENLEZA.Framework.Plugins.Devices;
  using RENLEZA.Win.UI.Common.Controls;
  using RENLEZA.Win.UI.Editors.TouchPanel;

  using Infragistics.Win;
  using Infragistics.Win.Misc;
  using Infragistics.Win.UltraWinEditors;
  using Infragistics.Win.UltraWinTabControl;

  /// <summary>
  /// The class copies one configuration into its controls when it is constructed and hands the
  /// settings object to the property editor. It then reacts to events: text edits run
  /// ValidateInput, which switches OK on or off, and selecting a property in the editor sets its
  /// read-only state. The configuration changes only in BtnOkClick, so ValidateInput always
  /// compares against the DeviceId the dialog started with.
  /// </summary>
  public class DeviceSettingsDialog : RENLEZA.Win.UI.CTDialog
  {
    /// <summary>
    /// The configuration is read by the constructor and by ValidateInput, and written only by
    /// BtnOkClick.
    /// </summary>
    private readonly IDeviceConfiguration _configuration;
    /// <summary>
    /// The registry is only queried here, once per validation pass.
    /// </summary>
    private readonly IDeviceRegistry _registry;
    /// <summary>
    /// Decides whether the device being edited may match its own registry entry during validation.
    /// </summary>
    private readonly bool _isInitialConfiguration;

    private System.ComponentModel.IContainer components;
    private UltraTabControl ultraTabControl1;
    private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private UltraTabPageControl ultraTabPageControl1;
    private UltraTabPageControl ultraTabPageControl2;
    private UltraCheckEditor chkAutoConnect;
    private UltraLabel ultraLabel3;
    private UltraLabel ultraLabel2;
    private UltraLabel ultraLabel1;
    private PropertyEditor propertyList;
    private UltraButton btnOk;
    private UltraButton btnCancel;
    private UltraTextEditor txtDeviceName;
    private UltraLabel lblDeviceName;
    private UltraLabel lblDeviceID;
    private UltraTextEditor txtDeviceId;

    public DeviceSettingsDialog(IDeviceConfiguration configuration, IDeviceRegistry registry, 
                                bool initialConfiguration)
    {
      _configuration = configuration;
      _registry = registry;
      _isInitialConfiguration = initialConfiguration;

      // This call must come first, because it creates the controls that the next lines write to
      // and hooks their TextChanged events.
      InitializeComponent();

      txtDeviceId.Text = configuration.DeviceId;
      txtDeviceName.Text = configuration.DeviceName;
      chkAutoConnect.Checked = configuration.ConnectAtStartup;

      // The handler is attached after binding, so it sees only selections made once the settings
      // are loaded.
      propertyList.BindProperties(configuration.DeviceSettings);
      propertyList.ItemHandler.ItemSelected += this.OnItemSelected;
    }

    /// <summary>
    /// Makes the whole property list read-only while an enum-typed property is selected, and
    /// editable again when any other type is selected.
    /// </summary>
    private void OnItemSelected(CTProperty item, int listIndex)
    {
      // IsAssignableFrom is true for any enum type, such as a mode property, and false for int or
      // string, which leave the list editable.
      propertyList.ReadOnly = typeof(Enum).IsAssignableFrom(item.PropertyType);
    }

    private void OnTextChanged(object sender, EventArgs e)
    {
      ValidateInput();
    }

    private void ValidateInput()
    {
      // An empty identifier or name fails validation straight away, but the loop still runs and
      // can only keep the result false.
      bool validData = !string.IsNullOrEmpty(txtDeviceId.Text) && !string.IsNullOrEmpty(txtDeviceName.Text);

      // The list is fetched again on every call, so each keystroke is checked against the current
      // registrations.
      IList<IDeviceManager> managers = _registry.GetRegisteredDevices();
      foreach (IDeviceManager mgr in managers)
      {
        // Outside initial configuration, the entry whose identifier equals the stored one is
        // skipped, so the device may keep its own values. For example, when editing A named Panel
        // with B named Lobby registered, keeping A and Panel passes, but typing Lobby as the name
        // disables OK. In initial configuration no entry is skipped.
        if (_isInitialConfiguration || mgr.DeviceId != _configuration.DeviceId)
        {
          if (mgr.DeviceId == txtDeviceId.Text)
          {
            validData = false;
          }

          if (mgr.DeviceName == txtDeviceName.Text)
          {
            validData = false;
          }
        }
      }

      // The Enabled state of OK is the only result of validation; nothing else is changed.
      btnOk.Enabled = validData;
    }

    private void BtnOkClick(object sender, EventArgs e)
    {
      _configuration.DeviceId = txtDeviceId.Text;
      _configuration.DeviceName = txtDeviceName.Text;
      _configuration.ConnectAtStartup = chkAutoConnect.Checked;
      // The property editor's edits are committed after the three field values are copied back
      // into the configuration.
      propertyList.CommitChanges();
      // Setting DialogResult on a modal form closes it and returns OK to the caller that opened
      // it.
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The identifier box is made read-only here, so normally only the name box changes through
    /// typing. Both text boxes send TextChanged to OnTextChanged, and OK's Click goes to
    /// BtnOkClick; most layout and text comes from the form's resources.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSettingsDialog));
      Appearance appearance5 = new Appearance();
      Appearance appearance4 = new Appearance();
      Appearance appearance1 = new Appearance();
      Appearance appearance2 = new Appearance();
      Appearance appearance3 = new Appearance();
      UltraTab ultraTab1 = new UltraTab();
      UltraTab ultraTab2 = new UltraTab();
      this.ultraTabPageControl1 = new UltraTabPageControl();
      this.txtDeviceId = new UltraTextEditor();
      this.lblDeviceID = new UltraLabel();
      this.txtDeviceName = new UltraTextEditor();
      this.lblDeviceName = new UltraLabel();
      this.chkAutoConnect = new UltraCheckEditor();
      this.ultraLabel3 = new UltraLabel();
      this.ultraLabel2 = new UltraLabel();
      this.ultraLabel1 = new UltraLabel();
      this.ultraTabPageControl2 = new UltraTabPageControl();
      this.propertyList = new PropertyEditor();
      this.ultraTabControl1 = new UltraTabControl();
      this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
      this.btnCancel = new UltraButton();
      this.btnOk = new UltraButton();
      this.ultraTabPageControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDeviceId)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtDeviceName)).BeginInit();
      this.ultraTabPageControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
      this.ultraTabControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // ultraTabPageControl1
      // 
      this.ultraTabPageControl1.Controls.Add(this.txtDeviceId);
      this.ultraTabPageControl1.Controls.Add(this.lblDeviceID);
      this.ultraTabPageControl1.Controls.Add(this.txtDeviceName);
      this.ultraTabPageControl1.Controls.Add(this.lblDeviceName);
      this.ultraTabPageControl1.Controls.Add(this.chkAutoConnect);
      this.ultraTabPageControl1.Controls.Add(this.ultraLabel3);
      this.ultraTabPageControl1.Controls.Add(this.ultraLabel2);
      this.ultraTabPageControl1.Controls.Add(this.ultraLabel1);
      resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
      this.ultraTabPageControl1.Name = "ultraTabPageControl1";
      // 
      // txtDeviceId
      // 
      resources.ApplyResources(this.txtDeviceId, "txtDeviceId");
      this.txtDeviceId.Name = "txtDeviceId";
      this.txtDeviceId.ReadOnly = true;
      this.txtDeviceId.TextChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // lblDeviceID
      // 
      appearance5.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance5, "appearance5");
      resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
      appearance5.ForceApplyResources = "FontData|";
      this.lblDeviceID.Appearance = appearance5;
      resources.ApplyResources(this.lblDeviceID, "lblDeviceID");
      this.lblDeviceID.Name = "lblDeviceID";
      // 
      // txtDeviceName
      // 
      resources.ApplyResources(this.txtDeviceName, "txtDeviceName");
      this.txtDeviceName.Name = "txtDeviceName";
      this.txtDeviceName.TextChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // lblDeviceName
      // 
      appearance4.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance4, "appearance4");
      resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
      appearance4.ForceApplyResources = "FontData|";
      this.lblDeviceName.Appearance = appearance4;
      resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
      this.lblDeviceName.Name = "lblDeviceName";
      // 
      // chkAutoConnect
      // 
      this.chkAutoConnect.BackColor = System.Drawing.Color.Transparent;
      this.chkAutoConnect.BackColorInternal = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.chkAutoConnect, "chkAutoConnect");
      this.chkAutoConnect.Name = "chkAutoConnect";
      // 
      // ultraLabel3
      // 
      resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
      appearance1.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance1, "appearance1");
      resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
      appearance1.ForceApplyResources = "|FontData";
      this.ultraLabel3.Appearance = appearance1;
      this.ultraLabel3.Name = "ultraLabel3";
      // 
      // ultraLabel2
      // 
      resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
      appearance2.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance2, "appearance2");
      resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
      appearance2.ForceApplyResources = "|FontData";
      this.ultraLabel2.Appearance = appearance2;
      this.ultraLabel2.Name = "ultraLabel2";
      // 
      // ultraLabel1
      // 
      resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
      appearance3.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance3, "appearance3");
      resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
      appearance3.ForceApplyResources = "|FontData";
      this.ultraLabel1.Appearance = appearance3;
      this.ultraLabel1.Name = "ultraLabel1";
      // 
      // ultraTabPageControl2
      // 
      this.ultraTabPageControl2.Controls.Add(this.propertyList);
      resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
      this.ultraTabPageControl2.Name = "ultraTabPageControl2";
      // 
      // propertyList
      // 
      resources.ApplyResources(this.propertyList, "propertyList");
      this.propertyList.Name = "propertyList";
      // 
      // ultraTabControl1
      // 
      this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
      this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
      this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
      resources.ApplyResources(this.ultraTabControl1, "ultraTabControl1");
      this.ultraTabControl1.Name = "ultraTabControl1";
      this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowFixed;
      ultraTab1.TabPage = this.ultraTabPageControl1;
      resources.ApplyResources(ultraTab1, "ultraTab1");
      ultraTab1.ForceApplyResources = "";
      ultraTab2.TabPage = this.ultraTabPageControl2;
      resources.ApplyResources(ultraTab2, "ultraTab2");
      ultraTab2.ForceApplyResources = "";
      this.ultraTabControl1.Tabs.AddRange(new UltraTab[] {
            ultraTab1,
            ultraTab2});
      // 
      // ultraTabSharedControlsPage1
      // 
      resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
      this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      // 
      // btnOk
      // 
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Name = "btnOk";
      this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
      // 
      // DeviceSettingsDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.ultraTabControl1);
      this.Name = "DeviceSettingsDialog";
      this.ultraTabPageControl1.ResumeLayout(false);
      this.ultraTabPageControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDeviceId)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtDeviceName)).EndInit();
      this.ultraTabPageControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
      this.ultraTabControl1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
