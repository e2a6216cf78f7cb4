namespace RENLEZA.Win.UI.Common.Controls
{
	partial class GroupTree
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupTree));
			this.treeControl = new RENLEZA.Win.UI.Common.Controls.MovingTreeView();
			this.SuspendLayout();
			// 
			// treeControl
			// 
			resources.ApplyResources(this.treeControl, "treeControl");
			this.treeControl.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.treeControl.FullRowSelect = true;
			this.treeControl.Name = "treeControl";
			this.treeControl.ShowLines = false;
			this.treeControl.ShowNodeToolTips = true;
			this.treeControl.ShowRootLines = false;
			this.treeControl.DragLeave += new System.EventHandler(this.TreeControlDragLeave);
			this.treeControl.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeControlDrawNode);
			this.treeControl.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeControlBeforeExpand);
			this.treeControl.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeControlBeforeCollpase);
			this.treeControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeControlDragDrop);
			this.treeControl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeControlAfterSelect);
			this.treeControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TreeControlMouseMove);
			this.treeControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeControlMouseDown);
			this.treeControl.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeControlDragOver);
			// 
			// GroupTree
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeControl);
			this.DoubleBuffered = true;
			this.Name = "GroupTree";
			this.ResumeLayout(false);
		}
		#endregion

		protected MovingTreeView treeControl;
	}
}
