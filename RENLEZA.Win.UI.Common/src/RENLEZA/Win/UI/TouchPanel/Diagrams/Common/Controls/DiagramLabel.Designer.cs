namespace RENLEZA.Win.UI.TouchPanel.Diagrams.Common.Controls
{
    partial class DiagramLabel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.Misc.UltraLabel lblName;
        private Infragistics.Win.Misc.UltraLabel lblUnit;
        private Infragistics.Win.Misc.UltraLabel lblValue;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagramLabel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.lblName = new Infragistics.Win.Misc.UltraLabel();
            this.lblUnit = new Infragistics.Win.Misc.UltraLabel();
            this.lblValue = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // lblName
            // 
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "FontData|";
            this.lblName.Appearance = appearance3;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(245, 249, 218);
            this.lblName.Name = "lblName";
            // 
            // lblUnit
            // 
            appearance1.BorderColor = System.Drawing.Color.FromArgb(245, 249, 218);
            appearance1.ForeColor = System.Drawing.Color.FromArgb(245, 249, 218);
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.lblUnit.Appearance = appearance1;
            this.lblUnit.BackColorInternal = System.Drawing.Color.FromArgb(82, 82, 75);
            this.lblUnit.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Padding = new System.Drawing.Size(1, 0);
            this.lblUnit.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // lblValue
            // 
            appearance2.BackColor = System.Drawing.Color.Black;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(245, 249, 218);
            appearance2.ForeColor = System.Drawing.Color.FromArgb(245, 249, 218);
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.lblValue.Appearance = appearance2;
            this.lblValue.BackColorInternal = System.Drawing.Color.FromArgb(82, 82, 75);
            this.lblValue.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.Name = "lblValue";
            this.lblValue.Padding = new System.Drawing.Size(2, 0);
            this.lblValue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // DiagramLabel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.lblName);
            this.Name = "DiagramLabel";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
