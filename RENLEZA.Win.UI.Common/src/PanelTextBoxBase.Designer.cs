#pragma warning disable 1591
namespace RENLEZA.Win.UI.Common
{
    partial class PanelTextBoxBase
    {
        /// <summary>
        /// Label text.
        /// </summary>
        protected Infragistics.Win.Misc.UltraLabel lblLabelText;
        private System.Windows.Forms.Panel panel1;

        #region Component Designer generated code

        protected void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.lblLabelText = new Infragistics.Win.Misc.UltraLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lblLabelText
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(138)))), ((int)(((byte)(127)))));
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(218)))));
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(218)))));
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.lblLabelText.Appearance = appearance1;
            this.lblLabelText.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblLabelText.Location = new System.Drawing.Point(0, 0);
            this.lblLabelText.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.lblLabelText.Name = "lblLabelText";
            this.lblLabelText.Padding = new System.Drawing.Size(2, 0);
            this.lblLabelText.Size = new System.Drawing.Size(100, 23);
            this.lblLabelText.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.panel1.AutoSize = true;
            this.panel1.Location = new System.Drawing.Point(100, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(249, 23);
            this.panel1.TabIndex = 1;
            // 
            // PanelTextBoxBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblLabelText);
            this.Name = "PanelTextBoxBase";
            this.Size = new System.Drawing.Size(349, 50);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
#pragma warning restore 1591
