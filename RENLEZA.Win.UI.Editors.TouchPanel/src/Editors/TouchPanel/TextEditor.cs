/*
 * Wraps a PanelTextBox so a host can read and write its text, as EditedText or as an untyped
 * Value, and switch multi-line and password-style masking, which live on the box's inner
 * TextEditor. Each EditorTextChanged from the box scrolls the caret into view and is raised again
 * as TextChanged, with this control as sender and null event args. Turning masking on also forces
 * single-line mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Controls;

namespace RENLEZA.Win.UI.Editors.TouchPanel
{
	/// <summary>
	/// A <see cref="UserControl"/> used for editing a <see cref="string"/> value.
	/// </summary>
	public class TextEditor : UserControl, ITextEditor
	{
		/// <summary>
		/// Holds the TextChanged subscribers; only inputField_TextChanged invokes it.
		/// </summary>
		private EventHandler _editHandler;

		/// <summary>
		/// Gets the text edited by the user.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string EditedText
		{
			get { return inputField.EditorText; }
			set
			{
				// Null is rejected, so EditorText is never set to null through this control.
				if ( value == null )
					throw new ArgumentNullException();
				else
					inputField.EditorText = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the field can have multiple lines.
		/// </summary>
		public bool IsMultiLine
		{
			get { return inputField.TextEditor.Multiline; }
			set
			{
				// Returns early so Multiline and Scrollbars are not rewritten when nothing
				// changes.
				if ( value == IsMultiLine )
					return;

				inputField.TextEditor.Multiline = value;
				inputField.TextEditor.Scrollbars = value ? ScrollBars.Vertical : ScrollBars.None;
			}
		}

		/// <summary>
		/// Gets or sets whether the field should mask the text input.
		/// </summary>
		public bool IsMaskedInput
		{
			// Any PasswordChar other than '\0' counts as masked, not only '*'.
			get { return inputField.TextEditor.PasswordChar != '\0'; }
			set
			{
				if ( value == IsMaskedInput )
					return;

				inputField.TextEditor.PasswordChar = value ? '*' : '\0';
				// Turning masking off does not restore multi-line, and setting IsMultiLine later
				// can re-enable it while masked.
				if ( value )
					// Does not make sense to mask a multi line field
					IsMultiLine = false;
			}
		}

		/// <remarks/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object Value
		{
			get { return EditedText; }
			set
			{
				// Any non-null object is stored as its ToString, so 42 becomes "42", and the
				// getter returns that string.
				if ( value == null )
					throw new ArgumentNullException();
				else
					EditedText = value.ToString();
			}
		}

		/// <remarks/>
		public event EventHandler TextChanged
		{
			add { _editHandler += value; }
			remove { _editHandler -= value; }
		}

		/// <summary>
		/// Initializes a new instance of <see cref="TextEditor"/>.
		/// </summary>
		public TextEditor()
		{
			InitializeComponent();
			inputField.TextEditor.AcceptsReturn = true;  // We don't want that ENTER key press to press the OK button
			// Tab is typed into the text instead of moving focus.
			inputField.TextEditor.AcceptsTab = true;
		}

		private void inputField_TextChanged( object sender, EventArgs e )
		{
			// Keeps the caret visible after each edit, for example when typing past the bottom of
			// a multi-line field.
			inputField.TextEditor.ScrollToCaret();
			if ( _editHandler != null )
				_editHandler( this, null );
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="TextEditor"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true: Managed and unmanaged resources are being released.
		/// false: Only unmanaged resources are being released.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}


#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox inputField;
		private Infragistics.Win.Misc.UltraButton btnOK;
		private Infragistics.Win.Misc.UltraButton btnCancel;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TextEditor ) );
			this.inputField = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
			this.btnOK = new Infragistics.Win.Misc.UltraButton();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// inputField
			// 
			resources.ApplyResources( this.inputField, "inputField" );
			this.inputField.Name = "inputField";
			this.inputField.EditorTextChanged += new System.EventHandler( this.inputField_TextChanged );
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources( this.btnOK, "btnOK" );
			this.btnOK.Name = "btnOK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources( this.btnCancel, "btnCancel" );
			this.btnCancel.Name = "btnCancel";
			// 
			// TextEditor
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnOK );
			this.Controls.Add( this.inputField );
			this.Name = "TextEditor";
			this.ResumeLayout( false );

		}

#endregion

	}
}
