namespace RENLEZA.Win.UI.TouchPanel.Controls {
    partial class PanelTextBox {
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelTextBox));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton("ShowEditor");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton("Reset");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.lblLabelText = new Infragistics.Win.Misc.UltraLabel();
            this.txtEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLabelText
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(75)))));
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(218)))));
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(218)))));
            resources.ApplyResources(appearance1, "appearance1");
            this.lblLabelText.Appearance = appearance1;
            this.lblLabelText.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblLabelText, "lblLabelText");
            this.lblLabelText.Name = "lblLabelText";
            this.lblLabelText.Padding = new System.Drawing.Size(2, 0);
            // 
            // txtEditor
            // 
            this.txtEditor.AlwaysInEditMode = true;
            appearance2.BackColor = System.Drawing.Color.Black;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(218)))));
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(218)))));
            resources.ApplyResources(appearance2, "appearance2");
            this.txtEditor.Appearance = appearance2;
            resources.ApplyResources(this.txtEditor, "txtEditor");
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            appearance3.BackColor2 = System.Drawing.Color.Silver;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(appearance3, "appearance3");
            editorButton1.Appearance = appearance3;
            editorButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            editorButton1.Key = "ShowEditor";
            resources.ApplyResources(editorButton1, "editorButton1");
            editorButton1.Width = 24;
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            appearance4.BackColor2 = System.Drawing.Color.Silver;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.Image = global::RENLEZA.Win.UI.Common.Properties.Resources.Cancel16;
            editorButton2.Appearance = appearance4;
            editorButton2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            editorButton2.Key = "Reset";
            editorButton2.Visible = false;
            editorButton2.Width = 24;
            this.txtEditor.ButtonsRight.Add(editorButton1);
            this.txtEditor.ButtonsRight.Add(editorButton2);
            this.txtEditor.Name = "txtEditor";
            this.txtEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.txtEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.txtEditor.ValueChanged += new System.EventHandler(this.txtEditor_ValueChanged);
            this.txtEditor.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtEditor_EditorButtonClick);
            // 
            // PanelTextBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtEditor);
            this.Controls.Add(this.lblLabelText);
            this.Name = "PanelTextBox";
            ((System.ComponentModel.ISupportInitialize)(this.txtEditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel lblLabelText;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEditor;
    }
}
