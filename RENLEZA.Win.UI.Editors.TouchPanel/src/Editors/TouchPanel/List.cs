/*
 * Wraps the inherited list editor so it can be used through IListEditor. Each interface member is
 * implemented explicitly and forwards straight to the base member of the same name, so the
 * interface adds no state or behaviour of its own.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RENLEZA.Win.UI.Plugins.Editors;

// ReSharper disable once CheckNamespace
namespace RENLEZA.Win.UI.Editors.TouchPanel
{
	public class List : RENLEZA.Win.UI.Common.ListEditor, RENLEZA.Win.UI.Plugins.Editors.IListEditor
	{
		private System.ComponentModel.IContainer components = null;

		public List()
		{
			this.InitializeComponent();

            // Font-based scaling is set here because InitializeComponent only creates the
            // component container.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion


	    /// <summary>
	    /// Explicit implementations are reached only through an IListEditor reference; inside them,
	    /// this.SelectItem and the like resolve to the inherited members, not back to the
	    /// interface.
	    /// </summary>
	    void IListEditor.SelectItem( object item )
	    {
	        this.SelectItem( item );
	    }

	    void IListEditor.SelectIndex( int index )
	    {
	        this.SelectIndex( index );
	    }

	    IList IListEditor.Items
	    {
            get { return this.Items; }
            set { this.Items = value; }
	    }

	    object IListEditor.ActiveItem
	    {
	        get { return this.ActiveItem; }
	    }

	    int IListEditor.ActiveItemIndex
	    {
	        get { return this.ActiveItemIndex; }
	    }

	    IList<int> IListEditor.SelectedIndices
	    {
	        get { return this.SelectedIndices; }
	    }

	    object IEditor.Value
	    {
	        get { return this.Value; }
	        set { this.Value = value; }
	    }
	}
}
