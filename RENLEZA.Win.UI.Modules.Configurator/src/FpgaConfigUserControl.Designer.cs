namespace RENLEZA.Win.UI.Modules.Configurator
{
    partial class FpgaConfigUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FpgaConfigUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBoxFpgaConfigItems = new System.Windows.Forms.GroupBox();
            this.configurationItems = new System.Windows.Forms.DataGridView();
            this.groupBoxRemoteFpga = new System.Windows.Forms.GroupBox();
            this.dataGridViewRemoteFpga = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonUpdateRemoteFpga = new System.Windows.Forms.Button();
            this.buttonDeleteRemoteFpgaFile = new System.Windows.Forms.Button();
            this.buttonAddRemoteFpgaFile = new System.Windows.Forms.Button();
            this.groupBoxPmFpga = new System.Windows.Forms.GroupBox();
            this.dataGridViewPmFpga = new System.Windows.Forms.DataGridView();
            this.buttonsPanelSplitContainerFPGA = new System.Windows.Forms.Panel();
            this.buttonUpdatePmFpga = new System.Windows.Forms.Button();
            this.buttonDeletePmFpgaFile = new System.Windows.Forms.Button();
            this.buttonAddPmFpgaFile = new System.Windows.Forms.Button();
            this.groupBoxIoFpga = new System.Windows.Forms.GroupBox();
            this.dataGridViewIoFpga = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonUpdateIoFpga = new System.Windows.Forms.Button();
            this.buttonDeleteIoFpgaFile = new System.Windows.Forms.Button();
            this.buttonAddIoFpgaFile = new System.Windows.Forms.Button();
            this.panHost = new System.Windows.Forms.Panel();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBoxFpgaConfigItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.configurationItems)).BeginInit();
            this.groupBoxRemoteFpga.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRemoteFpga)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBoxPmFpga.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPmFpga)).BeginInit();
            this.buttonsPanelSplitContainerFPGA.SuspendLayout();
            this.groupBoxIoFpga.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIoFpga)).BeginInit();
            this.panel1.SuspendLayout();
            this.panHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFpgaConfigItems
            // 
            this.groupBoxFpgaConfigItems.Controls.Add(this.configurationItems);
            resources.ApplyResources(this.groupBoxFpgaConfigItems, "groupBoxFpgaConfigItems");
            this.groupBoxFpgaConfigItems.Name = "groupBoxFpgaConfigItems";
            this.groupBoxFpgaConfigItems.TabStop = false;
            // 
            // configurationItems
            // 
            this.configurationItems.AllowUserToAddRows = false;
            this.configurationItems.AllowUserToDeleteRows = false;
            this.configurationItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.configurationItems, "configurationItems");
            this.configurationItems.Name = "configurationItems";
            // 
            // groupBoxRemoteFpga
            // 
            this.groupBoxRemoteFpga.Controls.Add(this.dataGridViewRemoteFpga);
            this.groupBoxRemoteFpga.Controls.Add(this.panel2);
            resources.ApplyResources(this.groupBoxRemoteFpga, "groupBoxRemoteFpga");
            this.groupBoxRemoteFpga.Name = "groupBoxRemoteFpga";
            this.groupBoxRemoteFpga.TabStop = false;
            // 
            // dataGridViewRemoteFpga
            // 
            this.dataGridViewRemoteFpga.AllowUserToAddRows = false;
            this.dataGridViewRemoteFpga.AllowUserToDeleteRows = false;
            this.dataGridViewRemoteFpga.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewRemoteFpga.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewRemoteFpga, "dataGridViewRemoteFpga");
            this.dataGridViewRemoteFpga.Name = "dataGridViewRemoteFpga";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonUpdateRemoteFpga);
            this.panel2.Controls.Add(this.buttonDeleteRemoteFpgaFile);
            this.panel2.Controls.Add(this.buttonAddRemoteFpgaFile);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // buttonUpdateRemoteFpga
            // 
            resources.ApplyResources(this.buttonUpdateRemoteFpga, "buttonUpdateRemoteFpga");
            this.buttonUpdateRemoteFpga.Name = "buttonUpdateRemoteFpga";
            this.buttonUpdateRemoteFpga.UseVisualStyleBackColor = true;
            this.buttonUpdateRemoteFpga.Click += new System.EventHandler(this.ButtonUpdateRemoteFpgaClick);
            // 
            // buttonDeleteRemoteFpgaFile
            // 
            resources.ApplyResources(this.buttonDeleteRemoteFpgaFile, "buttonDeleteRemoteFpgaFile");
            this.buttonDeleteRemoteFpgaFile.Name = "buttonDeleteRemoteFpgaFile";
            this.buttonDeleteRemoteFpgaFile.UseVisualStyleBackColor = true;
            this.buttonDeleteRemoteFpgaFile.Click += new System.EventHandler(this.ButtonDeleteRemoteFpgaClick);
            // 
            // buttonAddRemoteFpgaFile
            // 
            resources.ApplyResources(this.buttonAddRemoteFpgaFile, "buttonAddRemoteFpgaFile");
            this.buttonAddRemoteFpgaFile.Name = "buttonAddRemoteFpgaFile";
            this.buttonAddRemoteFpgaFile.UseVisualStyleBackColor = true;
            this.buttonAddRemoteFpgaFile.Click += new System.EventHandler(this.ButtonAddRemoteFpgaClick);
            // 
            // groupBoxPmFpga
            // 
            this.groupBoxPmFpga.Controls.Add(this.dataGridViewPmFpga);
            this.groupBoxPmFpga.Controls.Add(this.buttonsPanelSplitContainerFPGA);
            resources.ApplyResources(this.groupBoxPmFpga, "groupBoxPmFpga");
            this.groupBoxPmFpga.Name = "groupBoxPmFpga";
            this.groupBoxPmFpga.TabStop = false;
            // 
            // dataGridViewPmFpga
            // 
            this.dataGridViewPmFpga.AllowUserToAddRows = false;
            this.dataGridViewPmFpga.AllowUserToDeleteRows = false;
            this.dataGridViewPmFpga.AllowUserToResizeRows = false;
            this.dataGridViewPmFpga.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPmFpga.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPmFpga.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPmFpga.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPmFpga.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewPmFpga, "dataGridViewPmFpga");
            this.dataGridViewPmFpga.Name = "dataGridViewPmFpga";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPmFpga.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewPmFpga.RowHeadersVisible = false;
            // 
            // buttonsPanelSplitContainerFPGA
            // 
            this.buttonsPanelSplitContainerFPGA.Controls.Add(this.buttonUpdatePmFpga);
            this.buttonsPanelSplitContainerFPGA.Controls.Add(this.buttonDeletePmFpgaFile);
            this.buttonsPanelSplitContainerFPGA.Controls.Add(this.buttonAddPmFpgaFile);
            resources.ApplyResources(this.buttonsPanelSplitContainerFPGA, "buttonsPanelSplitContainerFPGA");
            this.buttonsPanelSplitContainerFPGA.Name = "buttonsPanelSplitContainerFPGA";
            // 
            // buttonUpdatePmFpga
            // 
            resources.ApplyResources(this.buttonUpdatePmFpga, "buttonUpdatePmFpga");
            this.buttonUpdatePmFpga.Name = "buttonUpdatePmFpga";
            this.buttonUpdatePmFpga.UseVisualStyleBackColor = true;
            this.buttonUpdatePmFpga.Click += new System.EventHandler(this.ButtonUpdatePmFpgaClick);
            // 
            // buttonDeletePmFpgaFile
            // 
            resources.ApplyResources(this.buttonDeletePmFpgaFile, "buttonDeletePmFpgaFile");
            this.buttonDeletePmFpgaFile.Name = "buttonDeletePmFpgaFile";
            this.buttonDeletePmFpgaFile.UseVisualStyleBackColor = true;
            this.buttonDeletePmFpgaFile.Click += new System.EventHandler(this.ButtonDeletePmFpgaClick);
            // 
            // buttonAddPmFpgaFile
            // 
            resources.ApplyResources(this.buttonAddPmFpgaFile, "buttonAddPmFpgaFile");
            this.buttonAddPmFpgaFile.Name = "buttonAddPmFpgaFile";
            this.buttonAddPmFpgaFile.UseVisualStyleBackColor = true;
            this.buttonAddPmFpgaFile.Click += new System.EventHandler(this.ButtonAddPmFpgaClick);
            // 
            // groupBoxIoFpga
            // 
            this.groupBoxIoFpga.Controls.Add(this.dataGridViewIoFpga);
            this.groupBoxIoFpga.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupBoxIoFpga, "groupBoxIoFpga");
            this.groupBoxIoFpga.Name = "groupBoxIoFpga";
            this.groupBoxIoFpga.TabStop = false;
            // 
            // dataGridViewIoFpga
            // 
            this.dataGridViewIoFpga.AllowUserToAddRows = false;
            this.dataGridViewIoFpga.AllowUserToDeleteRows = false;
            this.dataGridViewIoFpga.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewIoFpga.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewIoFpga, "dataGridViewIoFpga");
            this.dataGridViewIoFpga.Name = "dataGridViewIoFpga";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonUpdateIoFpga);
            this.panel1.Controls.Add(this.buttonDeleteIoFpgaFile);
            this.panel1.Controls.Add(this.buttonAddIoFpgaFile);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonUpdateIoFpga
            // 
            resources.ApplyResources(this.buttonUpdateIoFpga, "buttonUpdateIoFpga");
            this.buttonUpdateIoFpga.Name = "buttonUpdateIoFpga";
            this.buttonUpdateIoFpga.UseVisualStyleBackColor = true;
            this.buttonUpdateIoFpga.Click += new System.EventHandler(this.ButtonUpdateIoFpgaClick);
            // 
            // buttonDeleteIoFpgaFile
            // 
            resources.ApplyResources(this.buttonDeleteIoFpgaFile, "buttonDeleteIoFpgaFile");
            this.buttonDeleteIoFpgaFile.Name = "buttonDeleteIoFpgaFile";
            this.buttonDeleteIoFpgaFile.UseVisualStyleBackColor = true;
            this.buttonDeleteIoFpgaFile.Click += new System.EventHandler(this.ButtonDeleteIoFpgaFileClick);
            // 
            // buttonAddIoFpgaFile
            // 
            resources.ApplyResources(this.buttonAddIoFpgaFile, "buttonAddIoFpgaFile");
            this.buttonAddIoFpgaFile.Name = "buttonAddIoFpgaFile";
            this.buttonAddIoFpgaFile.UseVisualStyleBackColor = true;
            this.buttonAddIoFpgaFile.Click += new System.EventHandler(this.ButtonAddIoFpgaFileClick);
            // 
            // panHost
            // 
            this.panHost.Controls.Add(this.groupBoxFpgaConfigItems);
            this.panHost.Controls.Add(this.splitter3);
            this.panHost.Controls.Add(this.groupBoxRemoteFpga);
            this.panHost.Controls.Add(this.splitter2);
            this.panHost.Controls.Add(this.groupBoxIoFpga);
            this.panHost.Controls.Add(this.splitter1);
            this.panHost.Controls.Add(this.groupBoxPmFpga);
            resources.ApplyResources(this.panHost, "panHost");
            this.panHost.Name = "panHost";
            // 
            // splitter3
            // 
            resources.ApplyResources(this.splitter3, "splitter3");
            this.splitter3.Name = "splitter3";
            this.splitter3.TabStop = false;
            // 
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // FpgaConfigUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panHost);
            this.Name = "FpgaConfigUserControl";
            this.Load += new System.EventHandler(this.FpgaConfigUserControl_Load);
            this.SizeChanged += new System.EventHandler(this.FpgaConfigUserControl_SizeChanged);
            this.groupBoxFpgaConfigItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.configurationItems)).EndInit();
            this.groupBoxRemoteFpga.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRemoteFpga)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBoxPmFpga.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPmFpga)).EndInit();
            this.buttonsPanelSplitContainerFPGA.ResumeLayout(false);
            this.groupBoxIoFpga.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIoFpga)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panHost.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxPmFpga;
        private System.Windows.Forms.DataGridView dataGridViewPmFpga;
        private System.Windows.Forms.Button buttonUpdatePmFpga;
        private System.Windows.Forms.Button buttonAddPmFpgaFile;
        private System.Windows.Forms.Button buttonDeletePmFpgaFile;
        private System.Windows.Forms.GroupBox groupBoxRemoteFpga;
        private System.Windows.Forms.DataGridView dataGridViewRemoteFpga;
        private System.Windows.Forms.Button buttonUpdateRemoteFpga;
        private System.Windows.Forms.Button buttonDeleteRemoteFpgaFile;
        private System.Windows.Forms.Button buttonAddRemoteFpgaFile;
        private System.Windows.Forms.GroupBox groupBoxFpgaConfigItems;
        private System.Windows.Forms.GroupBox groupBoxIoFpga;
        private System.Windows.Forms.DataGridView dataGridViewIoFpga;
        private System.Windows.Forms.Button buttonUpdateIoFpga;
        private System.Windows.Forms.Button buttonDeleteIoFpgaFile;
        private System.Windows.Forms.Button buttonAddIoFpgaFile;
        private System.Windows.Forms.DataGridView configurationItems;
        private System.Windows.Forms.Panel buttonsPanelSplitContainerFPGA;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panHost;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter3;
    }
}
