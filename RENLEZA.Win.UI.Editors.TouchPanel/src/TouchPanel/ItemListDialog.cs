/*
 * Modal picker that shows an ItemList control with OK and Cancel buttons. The buttons close the
 * form through their DialogResult values and are also the form's Accept and Cancel buttons, so
 * Enter and Escape act the same way. Callers fill Items before showing the dialog and read the
 * selection from Items or ItemList afterwards. Right-clicking the list opens a context menu whose
 * single Info entry shows the details of the selected data point in a nested modal dialog.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common.Controls;
using SystemEvent = System.EventArgs;
#pragma warning disable 612; //Obsolescence warnings
namespace RENLEZA.Win.UI.TouchPanel
{

    /// <summary>
    /// Represents the dialog box that presents the item list to the user, who chooses the item,
    /// </summary>
    public class ItemListDialog : CTDialog
	{
        
		private System.ComponentModel.IContainer components = null;
        protected RENLEZA.Win.UI.Common.Controls.ItemList itemListControl;
        protected Infragistics.Win.Misc.UltraButton btnOk;
        protected Infragistics.Win.Misc.UltraButton btnCancel;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem infoToolStripMenuItem;
        protected FlowLayoutPanel flowLayoutPanel1;

        #region Public methods

        /// <summary>
        /// Gets the <see cref="ItemListStore"/> containing the items of the item list.
        /// </summary>
        public ItemListStore Items
	    {
	        // Returns the control's own store, so items added here appear in the list directly.
	        get { return itemListControl.Items; }
	    }

        /// <summary>
        /// Gets the <see cref="ItemList"/> control on the dialog box used to 
        /// present the items. 
        /// </summary>
        /// <remarks>Can be used to fine tune the appearance of the list.</remarks>
	    public ItemList ItemList
	    {
	        get { return itemListControl; }
	    }

        /// <summary>
        /// Gets or sets a value indicating whether the cancel button of the dialog is visible.
        /// </summary>
        /// <value><c>true</c> if the cancel button is visible; otherwise, false.</value>
        public bool ShowCancelButton
        {
            // Only toggles visibility; the button remains the form's CancelButton.
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        /// <summary>
        /// Captions of the "all", "read-only" and "writable" item filters of derived dialogs.
        /// </summary>
        protected virtual string ShowAllText { get; set; }

        protected virtual string ShowReadOnlyText { get; set; }

        protected virtual string ShowWritableText { get; set; }

        /// <summary>
        /// Refills the list with the items the current filter shows; the plain dialog shows <see cref="Items"/> as filled.
        /// </summary>
        protected virtual void ShowItemValues()
        {
        }
        #endregion

        public ItemListDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler fired when the info button is clicked. Displays the info for the selected 
        /// data point.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnInfo_Click( object sender, SystemEvent e )
        {
            // Info is only available for data-point rows; for any other selected item type the
            // click does nothing.
            if ( this.itemListControl.SelectedItemType == ListItemType.DataPoint )
            {
                RENLEZA.Core.Platform.IDataPointDescriptor dp = this.Items.SelectedDataPoint;
                // Shown modally over this dialog and disposed by the using block once it closes.
                using ( var form = new DataPointInformationDialog( dp ) )
                {
                    form.ShowDialog( this );
                }
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"/> and optionally 
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to 
        /// release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// All text, sizes and positions come from the resource file; the code here only attaches
		/// the context menu to the list and wires its Info entry to btnInfo_Click.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemListDialog));
            this.itemListControl = new RENLEZA.Win.UI.Common.Controls.ItemList();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // itemListControl
            // 
            resources.ApplyResources(this.itemListControl, "itemListControl");
            this.itemListControl.ContextMenuStrip = this.contextMenuStrip1;
            this.itemListControl.FixedRowsLimit = 0;
            this.itemListControl.IsCheckable = false;
            this.itemListControl.Name = "itemListControl";
            this.itemListControl.ShowDataPointDetails = false;
            this.itemListControl.ShowIdColumn = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnOk);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ItemListDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.itemListControl);
            this.Name = "ItemListDialog";
            this.contextMenuStrip1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
