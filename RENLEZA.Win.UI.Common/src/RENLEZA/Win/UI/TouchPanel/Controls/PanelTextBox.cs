/*
 * Combines an Infragistics label and text editor into one touch-panel field whose properties
 * mostly forward straight to those two child controls, which InitializeComponent creates and the
 * constructor then recolours from application settings. Clicks on the editor's two right-hand
 * buttons are routed to EditorButtonClicked or ResetButtonClicked, and editor value changes are
 * raised again as EditorTextChanged with this control as sender. IsValid and InvalidContentColor
 * both drive the editor's fore colour, and a return to valid copies the label's fore colour back.
 * InsertText and Backspace let an on-screen keyboard edit at the caret by working on the editor's
 * selection and calling Cut.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace RENLEZA.Win.UI.TouchPanel.Controls
{
    public partial class PanelTextBox : UserControl, Common.Controls.IDataPointControl, Common.Controls.IKeyedDataPointControl, IPanelTextBox
    {
        #region member variables
        //used for IDataPointControl
        private int? dataPointId = null;
        /// <summary>
        /// Starts true so that the first IsValid = false is seen as a change and recolours the
        /// editor; setting true first does nothing.
        /// </summary>
        private bool isValid = true;
        /// <summary>
        /// Applied to the editor text only while isValid is false, both when IsValid turns false
        /// and when this colour changes during an invalid state.
        /// </summary>
        private Color invalidContentColor = Color.Red;
        /// <summary>
        /// Both setters reject null, so this and formatString are never null; an empty string is
        /// the "not set" value.
        /// </summary>
        private string controlKey = string.Empty;
        private string formatString = string.Empty;
        #endregion

        #region events
        // Editor Button clicked
        public event EventHandler<EditorButtonEventArgs> EditorButtonClicked;
        // Reset Button clicked
        public event EventHandler<EditorButtonEventArgs> ResetButtonClicked;
        // Editor Text Changed
        public event EventHandler EditorTextChanged;
        #endregion

        #region Constructors
        /// <summary>
        /// The child controls do not exist until InitializeComponent has run, so the colour
        /// assignments must come after it; they replace the fixed colours set in
        /// InitializeComponent.
        /// </summary>
        public PanelTextBox()
        {
            InitializeComponent();
            //Set the colors up
            this.lblLabelText.Appearance.BackColor = Common.Properties.Settings.Default.BackgroundColor;
            // This label fore colour is also the colour IsValid copies onto the editor text when
            // content becomes valid again.
            this.lblLabelText.Appearance.ForeColor = Common.Properties.Settings.Default.TextColor;
            this.lblLabelText.Appearance.BorderColor = Common.Properties.Settings.Default.BorderColor;
            this.txtEditor.Appearance.BackColor = Common.Properties.Settings.Default.TextBoxBackground;
            this.txtEditor.Appearance.ForeColor = Common.Properties.Settings.Default.TextColor;
            this.txtEditor.Appearance.BorderColor = Common.Properties.Settings.Default.BorderColor;
        } 
        #endregion

        #region Control properties

        #region Public Properties
        #region IDataPointControl Properties
        /// <summary>
        /// Stored only; null means no data point is tied to the control, and nothing in this class
        /// reads the value apart from the getter.
        /// </summary>
        [Browsable(true)]
        [Description("The numeric ID of the data point to be monitored.")]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public int? DataPointId
        {
            get
            {
                return dataPointId;
            }
            set
            {
                dataPointId = value;
            }
        }
        /// <summary>
        /// The setter throws on null so the field keeps its non-null rule; an empty key is
        /// accepted.
        /// </summary>
        [Browsable(true)]
        [Description("An non-localizable, alphanumeric key that identifies the label.")]
        [Localizable(false)]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ControlKey
        {
            get
            {
                return controlKey;
            }
            set
            {
                if (value == null) {
                    throw new ArgumentNullException("value");
                }
                controlKey = value;
            }
        }
        /// <summary>
        /// Stored as given and not applied to the editor text anywhere in this class; null is
        /// rejected in the same way as for ControlKey.
        /// </summary>
        [Browsable(true)]
        [Description("The format to be applied to the label value.")]
        [Localizable(true)]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string FormatString
        {
            get
            {
                return formatString;
            }
            set
            {
                if (value == null) {
                    throw new ArgumentNullException("value");
                }
                formatString = value;
            }
        }
        /// <summary>
        /// There is no backing field, so the value lives on the editor and reading it always
        /// reflects the editor's current state.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(false)]
        [Description("Controls write access for the editor.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadOnly
        {
            get
            {
                return txtEditor.ReadOnly;
            }
            set
            {
                txtEditor.ReadOnly = value;
            }
        }
        /// <summary>
        /// Recolours only on an actual change. For example, with the label fore colour from
        /// settings and InvalidContentColor Red, setting false paints the editor text red and
        /// setting true paints it in the label's fore colour, whatever the editor's colour was
        /// before.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [Description("Whether content is valid or not.")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                if ( isValid != value ) {
                    isValid = value;
                    Color c = value ? lblLabelText.Appearance.ForeColor : InvalidContentColor;
                    txtEditor.Appearance.ForeColor = c;
                }
            }
        }

        /// <summary>
        /// Changing the colour repaints the editor at once only while the content is invalid; while
        /// valid the new colour is kept and first used on the next switch to invalid.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [Description("The color to be used for invalid content.")]
        [DefaultValue(typeof(Color), "Red")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color InvalidContentColor
        {
            get
            {
                return invalidContentColor;
            }
            set
            {
                if (invalidContentColor != value)
                {
                    invalidContentColor = value;
                    if (!isValid)
                    {
                        txtEditor.Appearance.ForeColor = value;
                    }
                }
            }
        }
        #endregion

        // Access to the ultra text editor
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraTextEditor TextEditor
        {
            get
            {
                return txtEditor;
            }
        }

        // Access to the ultra label
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraLabel Label
        {
            get
            {
                return lblLabelText;
            }
        }

        // Access to the value of the text editor
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Localizable(true)]
        [Description("Sets the text of the text box control.")]
        public string EditorText
        {
            // Reads the editor's Text directly, so the value typed by the user is returned with no
            // formatting applied.
            get
            {
                return txtEditor.Text;
            }

            set
            {
                // After the text is replaced the caret is moved to its end, so a value of "12.5"
                // leaves SelectionStart at 4 and a null value leaves it at 0.
                txtEditor.Text = value;
                //move the cursor to the end
                txtEditor.SelectionStart = (value == null) ? 0 : value.Length;
            }
        }

        // Access to the value of the text editor (text property of the control just thunks to it)
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            // Forwards to EditorText, so setting Text on the UserControl also moves the caret to
            // the end of the editor text.
            get
            {
                return EditorText;
            }
            set
            {
                EditorText = value;
            }
        }

        // Access to the text displayed on the label
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Localizable(true)]
        [Description("Sets the text of the control's label.")]
        public string LabelText
        {
            get
            {
                return lblLabelText.Text;
            }
            set
            {
                lblLabelText.Text = value;
            }
        }

        // Access to the text alignment of the text box
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Horizontal alignment of the editor control.")]
        [DefaultValue(HAlign.Right)]
        [Localizable(true)]
        public HAlign EditorTextAlignment
        {
            get
            {
                return txtEditor.Appearance.TextHAlign;
            }
            set
            {
                txtEditor.Appearance.TextHAlign = value;
            }
        }

        // Access to the width of the label
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Sets the width of the control's label.")]
        [Localizable(true)]
        public int LabelWidth
        {
            get
            {
                return lblLabelText.Width;
            }
            set
            {
                lblLabelText.Width = value;
            }
        }

        // Access to the visible property of the label
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Whether to display the label.")]
        [DefaultValue(true)]
        [Localizable(true)]
        public bool LabelVisible
        {
            get
            {
                return lblLabelText.Visible;
            }
            set
            {
                lblLabelText.Visible = value;
            }
        }

        // Access to the visible property of the editor button
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Whether to show the editor button.")]
        [DefaultValue(true)]
        [Localizable(true)]
        public bool EditorButtonVisible
        {
            get
            {
                // The "ShowEditor" and "Reset" keys must match the keys given to the editor
                // buttons in InitializeComponent, where ShowEditor is added first and Reset
                // second.
                return txtEditor.ButtonsRight["ShowEditor"].Visible;
            }
            set
            {
                txtEditor.ButtonsRight["ShowEditor"].Visible = value;
            }
        }

        // Access to the visible property of the reset button
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Displays a reset button.")]
        [DefaultValue(false)]
        [Localizable(true)]
        public bool ResetButtonVisible
        {
            get
            {
                // The Reset button is created hidden in InitializeComponent, which is why this
                // property defaults to false.
                return txtEditor.ButtonsRight["Reset"].Visible;
            }
            set
            {
                txtEditor.ButtonsRight["Reset"].Visible = value;
            }
        }

        // Access to the text of the editor button
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Text on the editor button.")]
        [DefaultValue("...")]
        [Localizable(true)]
        public string EditorButtonText
        {
            get
            {
                return txtEditor.ButtonsRight["ShowEditor"].Text;
            }
            set
            {
                txtEditor.ButtonsRight["ShowEditor"].Text = value;
            }
        }

        // Access to the image on the editor button
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Image on the editor button.")]
        [DefaultValue(null)]
        [Localizable(true)]
        public System.Drawing.Image EditorButtonImage
        {
            get
            {
                // The button appearance holds the image as an object, so it is cast back to Image;
                // the setter below only ever stores an Image or null.
                return (System.Drawing.Image)txtEditor.ButtonsRight["ShowEditor"].Appearance.Image;
            }
            set
            {
                txtEditor.ButtonsRight["ShowEditor"].Appearance.Image = value;
            }
        }

        // Access to image horizontal alignment on the label
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Horizontal alignment of the label image.")]
        [DefaultValue(Infragistics.Win.HAlign.Default)]
        [Localizable(true)]
        public Infragistics.Win.HAlign LabelImageHAlign
        {
            get
            {
                return lblLabelText.Appearance.ImageHAlign;
            }

            set
            {
                lblLabelText.Appearance.ImageHAlign = value;
            }
        }

        // Access to image Vertical alignment on the label
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Vertical alignment of the label image.")]
        [DefaultValue(Infragistics.Win.VAlign.Default)]
        [Localizable(true)]
        public Infragistics.Win.VAlign LabelImageVAlign
        {
            get
            {
                return lblLabelText.Appearance.ImageVAlign;
            }

            set
            {
                lblLabelText.Appearance.ImageVAlign = value;
            }
        }

        // Access to image 
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Image for the label part of the control.")]
        [DefaultValue(null)]
        [Localizable(true)]
        public System.Drawing.Image LabelImage
        {
            get
            {
                return (System.Drawing.Image)lblLabelText.Appearance.Image;
            }

            set
            {
                lblLabelText.Appearance.Image = value;

            }
        }

        // Access to the width of the editor button
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Width of the editor button (def. 24).")]
        [DefaultValue(24)]
        [Localizable(true)]
        public int EditorButtonWidth
        {
            get
            {
                return txtEditor.ButtonsRight["ShowEditor"].Width;
            }
            set
            {
                txtEditor.ButtonsRight["ShowEditor"].Width = value;
            }
        }

        // Access to the AlwaysInEditMode property of the text editor
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Whether control stays in edit mode when is loses focus.")]
        [DefaultValue(true)]
        public bool AlwaysInEditMode
        {
            // The designer sets the editor to true; Backspace switches this on for its own
            // duration and puts the caller's value back on every exit path.
            get
            {
                return txtEditor.AlwaysInEditMode;
            }
            set
            {
                txtEditor.AlwaysInEditMode = value;
            }
        }

        // Access to the text editor's SelectionStart
        public int SelectionStart
        {
            get
            {
                return txtEditor.SelectionStart;
            }
            set
            {
                // Values outside the range from 0 to the text length are ignored and leave the
                // caret where it was; for text "abc", 3 is applied and 4 or -1 are not.
                if (value >= 0 && value <= txtEditor.Text.Length)
                {
                    txtEditor.SelectionStart = value;
                }
            }
        }

        // Access to the text editor's SelectionLength
        public int SelectionLength
        {
            get
            {
                return txtEditor.SelectionLength;
            }
            set
            {
                // The new length is applied only when the selection would end no later than the
                // end of the text; for text "abcde" with SelectionStart 2, a length of 3 is applied
                // and a length of 4 is ignored.
                if (value + txtEditor.SelectionStart <= txtEditor.Text.Length)
                {
                    txtEditor.SelectionLength = value;
                }
            }
        }
        #endregion

        #endregion

        #region Event Thunks

        // event handler for click of editor button
        private void txtEditor_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            // Buttons are told apart by comparing keys with positions 0 and 1 of ButtonsRight, so
            // this relies on ShowEditor being added before Reset in InitializeComponent.
            if (e.Button.Key == txtEditor.ButtonsRight[0].Key)
            {
                // The event is raised only when there are subscribers, and they receive this
                // control as sender, not the inner editor.
                if (EditorButtonClicked != null)
                {
                    EditorButtonClicked(this, e);
                }
            }
            else if (e.Button.Key == txtEditor.ButtonsRight[1].Key)
            {
                if (ResetButtonClicked != null)
                {
                    ResetButtonClicked(this, e);
                }
                else
                {
                    // With no ResetButtonClicked subscriber the reset button falls back to
                    // clearing the editor text itself.
                    txtEditor.Text = string.Empty;
                }
            }
        }

        // event handler for when editor value is changed
        private void txtEditor_ValueChanged(object sender, EventArgs e)
        {
            // Raised for every editor value change, including changes made through EditorText,
            // InsertText, Backspace and the reset fallback.
            if (EditorTextChanged != null)
            {
                EditorTextChanged(this, e);
            }
        } 

        #endregion

        #region Public Helper Methods
        // Insert text in the text editor at the current cursor position
        public void InsertText(string text)
        {
            // save the selection start
            int selectionStart = txtEditor.SelectionStart;

            // Cut the selection, if any
            this.txtEditor.Cut();

            // get the control's text
            string str = this.txtEditor.Text;

            // insert the chars
            txtEditor.Text = str.Insert(txtEditor.SelectionStart, text);

            // Move the cursor past the inserted text.
            txtEditor.SelectionStart = selectionStart + text.Length;
        }

        // Handle a backspace keypress into the text editor.
        public void Backspace()
        {
            // Preserve AlwaysInEditMode. We need it here.
            bool alwaysInEditMode = txtEditor.AlwaysInEditMode;
            // Edit mode is forced for the whole operation, and the caller's setting saved just
            // above is restored both on the early return and in the outer finally.
            txtEditor.AlwaysInEditMode = true;

            // Get the Text from the text editor.
            string str = txtEditor.Text;

            // Nothing can be deleted when the text is empty or the caret sits at position 0 with
            // no selection, so the method returns without changing the text.
            if ( ( str.Length == 0 ) || ( ( txtEditor.SelectionStart == 0 ) && ( txtEditor.SelectionLength == 0 ) ) )
            {
                // restore always in edit mode
                txtEditor.AlwaysInEditMode = alwaysInEditMode;
                // The early return happens before SuspendLayout, so ResumeLayout is correctly not
                // needed on this path.
                return;
            }
            else if ( txtEditor.SelectionLength == 0 )
            {
                // With no selection, the character just before the caret is selected so that one
                // Cut deletes it; for text "abc" with the caret at 2, this selects "b" and the
                // text becomes "ac".
                txtEditor.SelectionStart--;
                // When a selection already exists this branch is skipped and the whole selection
                // is removed, as a normal backspace key does.
                txtEditor.SelectionLength = 1;
            }

            // The outer try ensures that layout is resumed and AlwaysInEditMode restored even when
            // Cut or the PasswordChar changes throw.
            try
            {
                // Layout is held off while PasswordChar is changed and changed back, and
                // ResumeLayout(true) in the outer finally then performs any pending layout once.
                txtEditor.SuspendLayout();

                // We will always use Cut() to implement Backspace.
                // Preserve the current PasswordChar here.
                char c = txtEditor.PasswordChar;

                // The inner finally puts the saved PasswordChar back even if Cut throws, so a
                // masked field never stays unmasked after this call.
                try
                {
                    // Clear the PasswordChar for the Cut
                    txtEditor.PasswordChar = (char)0;

                    // Now clear the selection using cut.
                    txtEditor.Cut();
                }
                finally
                {
                    // Now restore the PasswordChar.
                    txtEditor.PasswordChar = c;
                }
            }
            finally
            {
                // restore always in edit mode
                txtEditor.AlwaysInEditMode = alwaysInEditMode;
                // Pairs with SuspendLayout above; passing true performs the layout that was held
                // back while the editor was being changed.
                txtEditor.ResumeLayout(true);
            }
        }
        #endregion
    }
}
