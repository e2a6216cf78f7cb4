/*
 * Provides a labelled input panel: a label on the left and panel1 to its right, into which a
 * subclass-supplied content control is placed when the control loads. The editor-facing surface
 * (text, alignment, buttons, selection, events, MRU list) is declared here as virtual members that
 * only store a value or return null, so a subclass overrides them to forward to its real editor.
 * Label-related properties read and write lblLabelText and its Appearance directly, so they work
 * without a subclass. Text is routed to EditorText, so a caller setting Text reaches whatever
 * editor the subclass supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using RENLEZA.Win.UI.ViewCommon.Formatters;
using RENLEZA.Win.UI.ViewCommon;

// ReSharper disable CheckNamespace
namespace RENLEZA.Win.UI.Common
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Text box that can exhibit most recently used functionality.
    /// </summary>
    public partial class PanelTextBoxBase : UserControl
    {
        #region Fields

        /// <summary>
        /// Relates to validity of the content.
        /// </summary>
        protected bool isValid = true;

        /// <summary>
        /// Contains the default value of InvalidContentColor property.
        /// </summary>
        protected Color invalidContentColor = Color.Red;

        #endregion

        #region Public Members

        /// <summary>
        /// Gets the content control if any.
        /// </summary>
        public virtual Control ContentControl
        {
            // Returns null here, so OnLoad adds nothing to panel1 and the panel stays empty; a
            // subclass returns its editor instead.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Read/write access.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        [Description("Controls write access for the editor.")]
        public virtual bool ReadOnly { get; set; }

        /// <summary>
        /// Get or sets the color to be used for invalid content.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(typeof(Color), "Red")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("The color to be used for invalid content.")]
        public virtual Color InvalidContentColor { get; set; }

        /// <summary>
        /// Gets the label part of the control.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraLabel Label
        {
            // Returns the live label instance rather than a copy of its settings, so callers can
            // change anything on it beyond the properties exposed here.
            get
            {
                return lblLabelText;
            }
        }

        /// <summary>
        /// Gets sets te editor text.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Sets the text of the text box control.")]
        public virtual string EditorText { get; set; }

        /// <summary>
        /// Gets/sets the label's text.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Sets the text of the control's label.")]
        public string LabelText
        {
            // The text is kept only on lblLabelText, so it stays in step with changes made
            // directly through Label.
            get
            {
                return lblLabelText.Text;
            }
            // A null or empty value goes straight to the label with no checks here.
            set
            {
                lblLabelText.Text = value;
            }
        }

        /// <summary>
        /// Gets/sets horizontal alignment of the editor control.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(HAlign.Right)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Horizontal alignment of the editor control.")]
        public virtual HAlign EditorTextAlignment { get; set; }

        /// <summary>
        /// Gets/sets the label's width.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Sets the width of the control's label.")]
        public int LabelWidth
        {
            // Reads the label's current width, which is 100 as built in InitializeComponent until
            // changed.
            get
            {
                return lblLabelText.Width;
            }
            // Only the label is resized by this setter; no other child control is moved or resized
            // here.
            set
            {
                lblLabelText.Width = value;;
            }
        }

        /// <summary>
        /// Gets/sets visibility of the label.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Whether to display the label.")]
        public bool LabelVisible
        {
            // The Control.Visible getter reports false while the control or a parent is not shown,
            // so this can read false even after true was set.
            get
            {
                return lblLabelText.Visible;
            }
            set
            {
                lblLabelText.Visible = value;
            }
        }

        /// <summary>
        /// Gets/sets visibility of the editor button.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(true)]
        [Description("Whether to show the editor button.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual bool EditorButtonVisible { get; set; }

        /// <summary>
        /// Gets/sets visibility of the reset button.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(false)]
        [Description("Displays a reset button.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual bool ResetButtonVisible { get; set; }

        /// <summary>
        /// Gets/sets the text of the editor button.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue("...")]
        [Description("Text on the editor button.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual string EditorButtonText { get; set; }

        /// <summary>
        /// Gets/sets the image on the editor button.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(null)]
        [Description("Image on the editor button.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual Image EditorButtonImage { get; set; }

        /// <summary>
        /// Gets/sets width of the editor button.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(24)]
        [Description("Width of the editor button (def. 24).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual int EditorButtonWidth { get; set; }

        /// <summary>
        /// Image for the label part of the control.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(null)]
        [Description("Image for the label part of the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image LabelImage
        {
            // The cast is explicit, so a non-Image value placed in the label's Appearance.Image by
            // other code would throw InvalidCastException here.
            get
            {
                return (Image)lblLabelText.Appearance.Image;
            }
            // The label's Appearance is the single appearance1 object from InitializeComponent, so
            // this changes only its image and keeps the colours and text alignment set there.
            set
            {
                lblLabelText.Appearance.Image = value;
            }
        }

        /// <summary>
        /// Horizontal align for label image.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(HAlign.Default)]
        [Description("Horizontal alignment of the label image.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public HAlign LabelImageHAlign
        {
            // Writes only the image alignment on the shared label appearance; the text alignment
            // set in InitializeComponent is untouched.
            get
            {
                return lblLabelText.Appearance.ImageHAlign;
            }
            set
            {
                lblLabelText.Appearance.ImageHAlign = value;
            }
        }

        /// <summary>
        /// Vertical align for label image.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(VAlign.Default)]
        [Description("Vertical alignment of the label image.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public VAlign LabelImageVAlign
        {
            // Same pattern as the horizontal alignment: reads and writes the label's Appearance,
            // so nothing is stored on this control.
            get
            {
                return lblLabelText.Appearance.ImageVAlign;
            }
            set
            {
                lblLabelText.Appearance.ImageVAlign = value;
            }
        }

        /// <summary>
        /// Gets/sets the always in edit mode property.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Whether control stays in edit mode when is loses focus.")]
        public virtual bool AlwaysInEditMode { get; set; }

        /// <summary>
        /// Gets the Infragistics TextEditorControlBase that is represents the actual text box.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TextEditorControlBase TextEditor
        {
            // Null in this class, so callers must check for null before using it; only a subclass
            // that hosts an editor returns one.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the position of the current selection in the text box.
        /// </summary>
        public virtual int SelectionStart { get; set; }

        /// <summary>
        /// Gets or sets the number of characters selected in the text box.
        /// </summary>
        public virtual int SelectionLength { get; set; }

        /// <summary>
        /// Occurs when editor button is clicked.
        /// </summary>
        public virtual event EventHandler<EditorButtonEventArgs> EditorButtonClicked;

        /// <summary>
        /// Occurs when reset button is clicked.
        /// </summary>
        public virtual event EventHandler<EditorButtonEventArgs> ResetButtonClicked;

        /// <summary>
        /// Occurs when <see cref="EditorText"/> has changed.
        /// </summary>
        public virtual event EventHandler EditorTextChanged;
        #endregion Public Members

        #region Protected Members

        /// <inheritdoc />
        protected PanelTextBoxBase()
        {
            // InitializeComponent must run first so that lblLabelText and panel1 exist before any
            // property setter touches them. The content control is attached later, on Load, rather
            // than here: a base constructor that calls the virtual ContentControl runs before the
            // subclass constructor body has created its editor, so the override would return null
            // at that point.
            InitializeComponent();
            this.Load += OnLoad;
        }

        /// <summary>
        /// Instatiates the control adding the content control.
        /// </summary>
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            // The virtual property is read only once, when Load is raised before the control is
            // first shown.
            var cc = ContentControl;
            if (cc != null)
            {
                // Fill docking makes the content take the whole of panel1, which is anchored to
                // the left and right edges and so widens with this control.
                panel1.Controls.Add(cc);
                cc.Dock = DockStyle.Fill;
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Unhooks this control's own Load subscription before the base class releases its
            // resources.
            if (disposing)
            {
                this.Load -= OnLoad;
            }
            // The base call is made on both the disposing and the finalizer path.
            base.Dispose(disposing);
        }
        #endregion Protected Members

        #region Text, backup property
        /// <summary>
        /// Use this property in data-binding.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            // Hidden from the designer and not serialized; get and set both go through the virtual
            // EditorText, so the value lives in one place: the auto-property in this class, or the
            // editor in a subclass.
            get
            {
                return EditorText;
            }
            set
            {
                EditorText = value;
            }
        }
        #endregion Text, backup property

        #region Mru List

        /// <summary>
        /// Returns whether <see cref="MruList"/> is supported by this text box.
        /// </summary>
        public virtual bool SupportsMostRecently
        {
            // False here, telling callers that MruList in this class is only a stored array with
            // no editor behind it; they should check this before relying on recently used entries.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets/sets the MRU list. 
        /// </summary>
        public virtual string[] MruList { get; set; }
        #endregion Mru list
    }
}
