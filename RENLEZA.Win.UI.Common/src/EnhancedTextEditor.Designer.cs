namespace RENLEZA.Win.UI.Common
{
    partial class EnhancedTextEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor1;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton("ShowEditor");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton("Reset");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.ultraComboEditor1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraComboEditor1
            // 
            appearance1.BackColor = System.Drawing.Color.Black;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(245, 249, 218);
            appearance1.ForeColor = System.Drawing.Color.FromArgb(245, 249, 218);
            appearance1.TextHAlignAsString = "Center";
            this.ultraComboEditor1.Appearance = appearance1;
            this.ultraComboEditor1.AutoSize = false;
            this.ultraComboEditor1.BackColor = System.Drawing.Color.Black;
            appearance2.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            appearance2.BackColor2 = System.Drawing.Color.Silver;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.ForeColor = System.Drawing.Color.Black;
            appearance2.TextHAlignAsString = "Center";
            editorButton1.Appearance = appearance2;
            editorButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            editorButton1.Key = "ShowEditor";
            editorButton1.Text = "...";
            editorButton1.Width = 24;
            appearance3.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            appearance3.BackColor2 = System.Drawing.Color.Silver;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.Image = global::RENLEZA.Win.UI.Common.Properties.Resources.Cancel16;
            editorButton2.Appearance = appearance3;
            editorButton2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            editorButton2.Key = "Reset";
            editorButton2.Visible = false;
            editorButton2.Width = 24;
            this.ultraComboEditor1.ButtonsRight.Add(editorButton1);
            this.ultraComboEditor1.ButtonsRight.Add(editorButton2);
            this.ultraComboEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraComboEditor1.Location = new System.Drawing.Point(0, 0);
            this.ultraComboEditor1.Name = "ultraComboEditor1";
            this.ultraComboEditor1.Size = new System.Drawing.Size(258, 28);
            this.ultraComboEditor1.TabIndex = 3;
            this.ultraComboEditor1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraComboEditor1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraComboEditor1.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.EditorButtonClick);
            // 
            // EnhancedTextEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.ultraComboEditor1);
            this.Name = "EnhancedTextEditor";
            this.Size = new System.Drawing.Size(258, 28);
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
