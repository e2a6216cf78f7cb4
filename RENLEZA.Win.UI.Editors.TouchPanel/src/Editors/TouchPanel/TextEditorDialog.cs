/*
 * Dialog around a multi-line TextEditor whose EditedText property passes straight through to the
 * inner editor; the static EditControl helper uses it to edit any control's Text in a modal round
 * trip.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Editors.TouchPanel
{
	public class TextEditorDialog : EditorDialogBase, RENLEZA.Win.UI.Plugins.Editors.ITextEditorDialog
    {
		private IContainer components = null;
		private RENLEZA.Win.UI.Editors.TouchPanel.TextEditor textEditor1;

	    /// <summary>
	    /// Exposes the hosted editor for callers that need more than the text.
	    /// </summary>
	    public ITextEditor Editor
	    {
	        get
	        {
	            return this.textEditor1;
	        }
	    }

	    public string EditedText
	    {
	        get { return this.textEditor1.EditedText; }
	        set
	        {
                this.textEditor1.EditedText = value;
	        }
	    }

	    public TextEditorDialog()
		{
			InitializeComponent();
		}


        public static void EditControl( Control editedControl )
        {
            // Checked before the dialog is created, so a null control never opens a window.
            if (editedControl == null)
            {
                throw new System.ArgumentNullException("editedControl");
            }
            using (var textEditorForm = new TextEditorDialog())
            {
                textEditorForm.EditedText = editedControl.Text;
                // The control's text is written back only on OK; Cancel or closing the window
                // leaves it unchanged, e.g. "abc" edited to "abcd" and then cancelled stays "abc".
                if (textEditorForm.ShowDialog() == DialogResult.OK)
                {
                    editedControl.Text = textEditorForm.EditedText;
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( null != this.components ) )
			{
				this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextEditorDialog));
            this.textEditor1 = new RENLEZA.Win.UI.Editors.TouchPanel.TextEditor();
            this.SuspendLayout();
            // 
            // textEditor1
            // 
            this.textEditor1.IsMaskedInput = false;
            this.textEditor1.IsMultiLine = true;
            resources.ApplyResources(this.textEditor1, "textEditor1");
            this.textEditor1.Name = "textEditor1";
            // 
            // TextEditorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textEditor1);
            this.Name = "TextEditorDialog";
            this.ResumeLayout(false);

		}
		#endregion
    }
}
