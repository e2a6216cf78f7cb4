using System.Windows.Forms;
namespace RENLEZA.Win.UI.Modules.Configurator.TabPageUserControl {
    partial class ControllerConfigUserControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerConfigUserControl));
            this.splitContainerControllerConfig = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ipConfiguration = new System.Windows.Forms.GroupBox();
            this.ipGrid = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.generalGrid = new System.Windows.Forms.DataGridView();
            this.ComponentConfig = new System.Windows.Forms.GroupBox();
            this._componentsGrid = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControllerConfig)).BeginInit();
            this.splitContainerControllerConfig.Panel1.SuspendLayout();
            this.splitContainerControllerConfig.Panel2.SuspendLayout();
            this.splitContainerControllerConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ipConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipGrid)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.generalGrid)).BeginInit();
            this.ComponentConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._componentsGrid)).BeginInit();
            this.SuspendLayout();
            //
            // splitContainerControllerConfig
            //
            resources.ApplyResources(this.splitContainerControllerConfig, "splitContainerControllerConfig");
            this.splitContainerControllerConfig.Name = "splitContainerControllerConfig";
            //
            // splitContainerControllerConfig.Panel1
            //
            this.splitContainerControllerConfig.Panel1.Controls.Add(this.splitContainer1);
            //
            // splitContainerControllerConfig.Panel2
            //
            this.splitContainerControllerConfig.Panel2.Controls.Add(this.ComponentConfig);
            //
            // splitContainer1
            //
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.ipConfiguration);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            //
            // ipConfiguration
            //
            this.ipConfiguration.Controls.Add(this.ipGrid);
            resources.ApplyResources(this.ipConfiguration, "ipConfiguration");
            this.ipConfiguration.Name = "ipConfiguration";
            this.ipConfiguration.TabStop = false;
            //
            // ipGrid
            //
            this.ipGrid.AllowUserToAddRows = false;
            this.ipGrid.AllowUserToDeleteRows = false;
            this.ipGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.ipGrid, "ipGrid");
            this.ipGrid.Name = "ipGrid";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.generalGrid);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            //
            // generalGrid
            //
            this.generalGrid.AllowUserToAddRows = false;
            this.generalGrid.AllowUserToDeleteRows = false;
            this.generalGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.generalGrid, "generalGrid");
            this.generalGrid.Name = "generalGrid";
            //
            // ComponentConfig
            //
            this.ComponentConfig.Controls.Add(this._componentsGrid);
            resources.ApplyResources(this.ComponentConfig, "ComponentConfig");
            this.ComponentConfig.Name = "ComponentConfig";
            this.ComponentConfig.TabStop = false;
            //
            // _componentsGrid
            //
            this._componentsGrid.AllowUserToAddRows = false;
            this._componentsGrid.AllowUserToDeleteRows = false;
            this._componentsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this._componentsGrid, "_componentsGrid");
            this._componentsGrid.Name = "_componentsGrid";
            //
            // ControllerConfigUserControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainerControllerConfig);
            this.Name = "ControllerConfigUserControl";
            this.splitContainerControllerConfig.Panel1.ResumeLayout(false);
            this.splitContainerControllerConfig.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControllerConfig)).EndInit();
            this.splitContainerControllerConfig.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ipConfiguration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ipGrid)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.generalGrid)).EndInit();
            this.ComponentConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._componentsGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SplitContainer splitContainerControllerConfig;
        private GroupBox ComponentConfig;
        private SplitContainer splitContainer1;
        private GroupBox ipConfiguration;
        private DataGridView _componentsGrid;
        private DataGridView ipGrid;
        private GroupBox groupBox1;
        private DataGridView generalGrid;

        }
}
