namespace RENLEZA.Win.PlugIns.SystemMemory.Settings
{
    partial class SystemMemorySettingsEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Component Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinEditors.EditorButton button1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.txtDataPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblTitle = new Infragistics.Win.Misc.UltraLabel();
            this.cbSystemMemoryEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.uTESystemMemoryCycleTime = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.uTETrendingCycleTime = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uTESystemMemoryCycleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uTETrendingCycleTime)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDataPath
            // 
            button1.Text = "...";
            this.txtDataPath.ButtonsRight.Add(button1);
            this.txtDataPath.Location = new System.Drawing.Point(43, 222);
            this.txtDataPath.Name = "txtDataPath";
            this.txtDataPath.Size = new System.Drawing.Size(435, 21);
            this.txtDataPath.TabIndex = 0;
            this.txtDataPath.ValueChanged += new System.EventHandler(this.TxtDataPathValueChanged);
            this.txtDataPath.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.TxtDataPathEditorButtonClick);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(43, 201);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(148, 15);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "System Memory data path:";
            // 
            // cbSystemMemoryEnabled
            // 
            this.cbSystemMemoryEnabled.Location = new System.Drawing.Point(43, 50);
            this.cbSystemMemoryEnabled.Name = "cbSystemMemoryEnabled";
            this.cbSystemMemoryEnabled.Size = new System.Drawing.Size(162, 20);
            this.cbSystemMemoryEnabled.TabIndex = 8;
            this.cbSystemMemoryEnabled.Text = "Enable System Memory";
            this.cbSystemMemoryEnabled.CheckedChanged += new System.EventHandler(this.CbSystemMemoryEnabledCheckedChanged1);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(43, 102);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(315, 20);
            this.ultraLabel1.TabIndex = 9;
            this.ultraLabel1.Text = "System Memory cycle time (in minutes, min: 1, max: 1440):";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(43, 144);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(301, 20);
            this.ultraLabel2.TabIndex = 10;
            this.ultraLabel2.Text = "Trending cycle time (in minutes, min: 1, max: 1440):";
            // 
            // uTESystemMemoryCycleTime
            // 
            this.uTESystemMemoryCycleTime.Location = new System.Drawing.Point(394, 98);
            this.uTESystemMemoryCycleTime.Name = "uTESystemMemoryCycleTime";
            this.uTESystemMemoryCycleTime.Size = new System.Drawing.Size(85, 21);
            this.uTESystemMemoryCycleTime.TabIndex = 11;
            this.uTESystemMemoryCycleTime.ValueChanged += new System.EventHandler(this.UTeSystemMemoryCycleTimeValueChanged);
            // 
            // uTETrendingCycleTime
            // 
            this.uTETrendingCycleTime.Location = new System.Drawing.Point(394, 140);
            this.uTETrendingCycleTime.Name = "uTETrendingCycleTime";
            this.uTETrendingCycleTime.Size = new System.Drawing.Size(84, 21);
            this.uTETrendingCycleTime.TabIndex = 12;
            this.uTETrendingCycleTime.ValueChanged += new System.EventHandler(this.UTeTrendingCycleTimeValueChanged);
            // 
            // SystemMemorySettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uTETrendingCycleTime);
            this.Controls.Add(this.uTESystemMemoryCycleTime);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.cbSystemMemoryEnabled);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtDataPath);
            this.Name = "SystemMemorySettingsEditor";
            this.Size = new System.Drawing.Size(531, 313);
            ((System.ComponentModel.ISupportInitialize)(this.txtDataPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uTESystemMemoryCycleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uTETrendingCycleTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDataPath;
        private Infragistics.Win.Misc.UltraLabel lblTitle;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbSystemMemoryEnabled;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uTESystemMemoryCycleTime;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uTETrendingCycleTime;

    }
}
