using System.Windows.Forms;

namespace RENLEZA.Win.UI.Modules.Configurator
    {

    partial class ControllerInfoUserControl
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerInfoUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ControllerInfo = new System.Windows.Forms.GroupBox();
            this.dataGridViewControllerInfo = new System.Windows.Forms.DataGridView();
            this.ControllerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewControllerInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // ControllerInfo
            // 
            this.ControllerInfo.BackColor = System.Drawing.Color.Transparent;
            this.ControllerInfo.Controls.Add(this.dataGridViewControllerInfo);
            resources.ApplyResources(this.ControllerInfo, "ControllerInfo");
            this.ControllerInfo.Name = "ControllerInfo";
            this.ControllerInfo.TabStop = false;
            // 
            // dataGridViewControllerInfo
            // 
            this.dataGridViewControllerInfo.AllowUserToAddRows = false;
            this.dataGridViewControllerInfo.AllowUserToDeleteRows = false;
            this.dataGridViewControllerInfo.AllowUserToResizeRows = false;
            this.dataGridViewControllerInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewControllerInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewControllerInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewControllerInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewControllerInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewControllerInfo.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewControllerInfo, "dataGridViewControllerInfo");
            this.dataGridViewControllerInfo.Name = "dataGridViewControllerInfo";
            this.dataGridViewControllerInfo.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewControllerInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewControllerInfo.RowHeadersVisible = false;
            // 
            // ControllerInfoUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ControllerInfo);
            this.Name = "ControllerInfoUserControl";
            resources.ApplyResources(this, "$this");
            this.ControllerInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewControllerInfo)).EndInit();
            this.ResumeLayout(false);

            }

        #endregion
        private GroupBox ControllerInfo;
        private DataGridView dataGridViewControllerInfo;
        }
    }
