using System;
using System.ComponentModel;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.AC800PEC.SystemDownload
{
    partial class AvailableTargetsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label label1;
        private Label label2;
        private Button buttonOK;
        private Button buttonCancel;
        private IpComboBox comboBoxIPAddress;
        private CheckedListBox checkedListBoxAvailableControllers;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvailableTargetsForm));
            this.checkedListBoxAvailableControllers = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBoxIPAddress = new RENLEZA.Win.UI.Common.IpComboBox();
            this.SuspendLayout();
            // 
            // checkedListBoxAvailableControllers
            // 
            resources.ApplyResources(this.checkedListBoxAvailableControllers, "checkedListBoxAvailableControllers");
            this.checkedListBoxAvailableControllers.FormattingEnabled = true;
            this.checkedListBoxAvailableControllers.Name = "checkedListBoxAvailableControllers";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // comboBoxIPAddress
            // 
            resources.ApplyResources(this.comboBoxIPAddress, "comboBoxIPAddress");
            this.comboBoxIPAddress.FormattingEnabled = true;
            this.comboBoxIPAddress.HistoryFile = null;
            this.comboBoxIPAddress.Name = "comboBoxIPAddress";
            this.comboBoxIPAddress.NumberMaxHistoryItems = 10;
            // 
            // AvailableTargetsForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.comboBoxIPAddress);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkedListBoxAvailableControllers);
            this.Name = "AvailableTargetsForm";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
