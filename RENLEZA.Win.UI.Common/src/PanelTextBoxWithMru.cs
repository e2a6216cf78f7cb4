/*
 * Hosts a single editor created in the constructor and hands it to the base class through
 * ContentControl; the base adds that editor to its panel on Load. Almost every override forwards
 * straight to that editor, its EditorButton or its Appearance. The panel therefore keeps no copy
 * of text, button, selection or MRU state, and reads always show what the editor holds. Events are
 * forwarded by attaching handlers to the editor's own events. IsValid is the only state kept here:
 * it uses the base isValid field and recolours the editor text when validity changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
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
    public class PanelTextBoxWithMru : PanelTextBoxBase
    {
        #region Fields

        /// <summary>
        /// The editor hosted in the panel.
        /// </summary>
        private readonly EnhancedTextEditor _enhancedTextEditor;

        #endregion

        #region Public Members

        /// <inheritdoc />
        public PanelTextBoxWithMru()
        {
            // This body runs after the base constructor, which is why the base class waits for
            // Load before reading ContentControl. ReadOnly is set to false explicitly so the
            // starting value matches the [DefaultValue(false)] declared on the ReadOnly override.
            _enhancedTextEditor = new EnhancedTextEditor {ReadOnly = false};
        }

        /// <summary>
        /// Gets the Enhanced text editor control.
        /// </summary>
        public override Control ContentControl
        {
            get
            {
                // Returns the same instance on every call, so the base adds and docks exactly this
                // editor.
                return _enhancedTextEditor;
            }
        }

        /// <inheritdoc />
        [DefaultValue(false)]
        public override bool ReadOnly
        {
            // The base auto-property is bypassed, so the read-only state is kept only on the
            // editor.
            get
            {
                return _enhancedTextEditor.ReadOnly;
            }
            set
            {
                _enhancedTextEditor.ReadOnly = value;
            }
        }

        /// <inheritdoc />
        public override Color InvalidContentColor
        {
            // The colour is kept in the base invalidContentColor field, Red by default, and applied
            // to the editor's Appearance.ForeColor only while content is invalid.
            get
            {
                return invalidContentColor;
            }
            set
            {
                invalidContentColor = value;
                if (!isValid)
                {
                    _enhancedTextEditor.Appearance.ForeColor = value;
                }
            }
        }

        /// <inheritdoc />
        public override string EditorText
        {
            // The base Text override routes through this getter and setter, so Text and EditorText
            // both read and write the editor's text.
            get
            {
                return _enhancedTextEditor.EditorText;
            }
            set
            {
                _enhancedTextEditor.EditorText = value;
            }
        }

        /// <inheritdoc />
        public override HAlign EditorTextAlignment
        {
            // Sets the alignment of the editor's text, not of the label, whose alignment comes
            // from InitializeComponent.
            get
            {
                return _enhancedTextEditor.Appearance.TextHAlign;
            }
            set
            {
                _enhancedTextEditor.Appearance.TextHAlign = value;
            }
        }

        /// <inheritdoc />
        public override bool EditorButtonVisible
        {
            get
            {
                return _enhancedTextEditor.EditorButtonVisible;
            }
            set
            {
                _enhancedTextEditor.EditorButtonVisible = value;
            }
        }

        /// <inheritdoc />
        public override bool ResetButtonVisible
        {
            get
            {
                return _enhancedTextEditor.ResetButtonVisible;
            }
            set
            {
                _enhancedTextEditor.ResetButtonVisible = value;
            }
        }

        /// <inheritdoc />
        public override string EditorButtonText
        {
            // Text, image and width of the button are all held on the editor's EditorButton
            // object; nothing is stored on this panel.
            get
            {
                return _enhancedTextEditor.EditorButton.Text;
            }
            set
            {
                _enhancedTextEditor.EditorButton.Text = value;
            }
        }

        /// <inheritdoc />
        public override Image EditorButtonImage
        {
            get
            {
                // The explicit cast throws InvalidCastException if the button appearance holds a
                // value that is not an Image.
                return (Image)_enhancedTextEditor.EditorButton.Appearance.Image;
            }
            set
            {
                _enhancedTextEditor.EditorButton.Appearance.Image = value;
            }
        }

        /// <inheritdoc />
        public override int EditorButtonWidth
        {
            get
            {
                return _enhancedTextEditor.EditorButton.Width;
            }
            set
            {
                _enhancedTextEditor.EditorButton.Width = value;
            }
        }

        /// <inheritdoc />
        public override bool AlwaysInEditMode
        {
            get
            {
                return _enhancedTextEditor.AlwaysInEditMode;
            }
            set
            {
                _enhancedTextEditor.AlwaysInEditMode = value;
            }
        }

        /// <inheritdoc />
        public override int SelectionStart
        {
            get
            {
                return _enhancedTextEditor.SelectionStart;
            }
            set
            {
                _enhancedTextEditor.SelectionStart = value;
            }
        }

        /// <inheritdoc />
        public override int SelectionLength
        {
            get
            {
                return _enhancedTextEditor.SelectionLength;
            }
            set
            {
                _enhancedTextEditor.SelectionLength = value;
            }
        }

        /// <inheritdoc />
        public override event EventHandler<EditorButtonEventArgs> EditorButtonClicked
        {
            // Handlers are attached directly to the editor's EditorClick, so this panel keeps no
            // delegate list; removing a handler needs the same delegate instance that was added.
            add
            {
                _enhancedTextEditor.EditorClick += value;
            }
            remove
            {
                _enhancedTextEditor.EditorClick -= value;
            }
        }

        /// <inheritdoc />
        public override event EventHandler<EditorButtonEventArgs> ResetButtonClicked
        {
            add
            {
                // The reset button is wired the same way, through the editor's ResetClick.
                _enhancedTextEditor.ResetClick += value;
            }
            remove
            {
                _enhancedTextEditor.ResetClick -= value;
            }
        }

        /// <inheritdoc />
        public override event EventHandler EditorTextChanged
        {
            add
            {
                // EditorTextChanged is raised through the editor's ValueChanged event.
                _enhancedTextEditor.ValueChanged += value;
            }
            remove
            {
                _enhancedTextEditor.ValueChanged -= value;
            }
        }

        /// <inheritdoc />
        public override bool SupportsMostRecently
        {
            get
            {
                // True, so callers may use MruList on this control.
                return true;
            }
        }

        /// <inheritdoc />
        public override string[] MruList
        {
            get
            {
                // Enumerable.ToArray builds a new array on every read, so changing the returned
                // array does not change the editor's list; assign MruList to replace it.
                return _enhancedTextEditor.MostRecentlyUsed.ToArray();
            }
            set
            {
                _enhancedTextEditor.MostRecentlyUsed = value;
            }
        }

        /// <inheritdoc />
        public override TextEditorControlBase TextEditor
        {
            get
            {
                // Returns whatever the editor exposes as TextEditor, instead of the base class's
                // null.
                return _enhancedTextEditor.TextEditor;
            }
        }

        /// <summary>
        /// Gets/sets validity of content.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue(true)]
        [Description("Whether content is valid or not.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsValid
        {
            // Backed by the base isValid field, which starts as true.
            get
            {
                return isValid;
            }
            set
            {
                // The early return skips recolouring when the value does not change, so setting
                // the same value again leaves any colour applied elsewhere untouched.
                if (isValid == value)
                {
                    return;
                }
                isValid = value;
                // When valid, the editor text takes the label's fore colour as set on appearance1
                // in InitializeComponent; when invalid, it takes InvalidContentColor. For example,
                // setting false and then true ends with the editor text in the label's colour.
                var clr = value ? lblLabelText.Appearance.ForeColor : InvalidContentColor;
                _enhancedTextEditor.Appearance.ForeColor = clr;
            }
        }
        #endregion
    }
}
