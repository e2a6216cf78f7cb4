namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;

    partial class DpMismatchDialogBase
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DpMismatchDialogBase));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbShowWritable = new System.Windows.Forms.RadioButton();
            this.rbShowReadOnly = new System.Windows.Forms.RadioButton();
            this.rbShowAll = new System.Windows.Forms.RadioButton();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // itemListControl
            // 
            resources.ApplyResources(this.itemListControl, "itemListControl");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rbShowWritable);
            this.groupBox1.Controls.Add(this.rbShowReadOnly);
            this.groupBox1.Controls.Add(this.rbShowAll);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbShowWritable
            // 
            resources.ApplyResources(this.rbShowWritable, "rbShowWritable");
            this.rbShowWritable.Name = "rbShowWritable";
            this.rbShowWritable.TabStop = true;
            this.rbShowWritable.UseVisualStyleBackColor = true;
            this.rbShowWritable.CheckedChanged += new System.EventHandler(this.RbShowWritableCheckedChanged);
            // 
            // rbShowReadOnly
            // 
            resources.ApplyResources(this.rbShowReadOnly, "rbShowReadOnly");
            this.rbShowReadOnly.Name = "rbShowReadOnly";
            this.rbShowReadOnly.TabStop = true;
            this.rbShowReadOnly.UseVisualStyleBackColor = true;
            this.rbShowReadOnly.CheckedChanged += new System.EventHandler(this.RbShowReadOnlyCheckedChanged);
            // 
            // rbShowAll
            // 
            resources.ApplyResources(this.rbShowAll, "rbShowAll");
            this.rbShowAll.Name = "rbShowAll";
            this.rbShowAll.TabStop = true;
            this.rbShowAll.UseVisualStyleBackColor = true;
            this.rbShowAll.CheckedChanged += new System.EventHandler(this.RbShowAllCheckedChanged);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // DpMismatchDialogBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.groupBox1);
            this.Name = "DpMismatchDialogBase";
            this.ShowCancelButton = true;
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.itemListControl, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbShowWritable;
        private System.Windows.Forms.RadioButton rbShowReadOnly;
        private System.Windows.Forms.RadioButton rbShowAll;
        protected System.Windows.Forms.ProgressBar progressBar;
    }
}
