namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
    partial class DeviceConfigurationSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceConfigurationSettings));
            this.ultraFlowLayoutManager1 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deviceInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.connectDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.configureDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceList = new ConfiguredDeviceList();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceInformationToolStripMenuItem,
            this.setActiveToolStripMenuItem,
            this.toolStripSeparator3,
            this.connectDeviceToolStripMenuItem,
            this.disconnectDeviceToolStripMenuItem,
            this.toolStripSeparator4,
            this.configureDeviceToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // deviceInformationToolStripMenuItem
            // 
            this.deviceInformationToolStripMenuItem.Name = "deviceInformationToolStripMenuItem";
            resources.ApplyResources(this.deviceInformationToolStripMenuItem, "deviceInformationToolStripMenuItem");
            this.deviceInformationToolStripMenuItem.Click += new System.EventHandler(this.DeviceInformationToolStripMenuItemClick);
            // 
            // setActiveToolStripMenuItem
            // 
            this.setActiveToolStripMenuItem.Name = "setActiveToolStripMenuItem";
            resources.ApplyResources(this.setActiveToolStripMenuItem, "setActiveToolStripMenuItem");
            this.setActiveToolStripMenuItem.Click += new System.EventHandler(this.SetActiveToolStripMenuItemClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // connectDeviceToolStripMenuItem
            // 
            this.connectDeviceToolStripMenuItem.Name = "connectDeviceToolStripMenuItem";
            resources.ApplyResources(this.connectDeviceToolStripMenuItem, "connectDeviceToolStripMenuItem");
            this.connectDeviceToolStripMenuItem.Click += new System.EventHandler(this.ConnectDeviceToolStripMenuItemClick);
            // 
            // disconnectDeviceToolStripMenuItem
            // 
            this.disconnectDeviceToolStripMenuItem.Name = "disconnectDeviceToolStripMenuItem";
            resources.ApplyResources(this.disconnectDeviceToolStripMenuItem, "disconnectDeviceToolStripMenuItem");
            this.disconnectDeviceToolStripMenuItem.Click += new System.EventHandler(this.DisconnectDeviceToolStripMenuItemClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // configureDeviceToolStripMenuItem
            // 
            this.configureDeviceToolStripMenuItem.Name = "configureDeviceToolStripMenuItem";
            resources.ApplyResources(this.configureDeviceToolStripMenuItem, "configureDeviceToolStripMenuItem");
            this.configureDeviceToolStripMenuItem.Click += new System.EventHandler(this.ConfigureDeviceToolStripMenuItemClick);
            // 
            // deviceList
            // 
            resources.ApplyResources(this.deviceList, "deviceList");
            this.deviceList.ContextMenuStrip = this.contextMenuStrip1;
            this.deviceList.Name = "deviceList";
            // 
            // DeviceConfigurationSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deviceList);
            this.Name = "DeviceConfigurationSettings";
            this.Load += new System.EventHandler(this.SettingsLauncherLoad);
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager1;
        private ConfiguredDeviceList deviceList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deviceInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setActiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem connectDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem configureDeviceToolStripMenuItem;
    }
}
