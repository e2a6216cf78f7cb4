/*
 * Wraps one Infragistics combo editor as a text box with a list of recent entries and two buttons
 * on the right. The constructor captures those buttons by position. The combo's button-click event
 * calls EditorButtonClick, which compares the clicked key with the captured buttons and raises
 * EditorClick or ResetClick. Text, ValueChanged, ReadOnly and edit mode all forward to the combo,
 * so the text state lives only there. MostRecentlyUsed replaces the list items in one step, and
 * IsValid and ResetButtonVisible both drive the reset button's visibility.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.TouchPanel.Controls;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

#endregion

namespace RENLEZA.Win.UI.Common
{
    public partial class EnhancedTextEditor : UserControl, IDataPointControl, IKeyedDataPointControl, IPanelTextBox
    {
        #region Events

        public event EventHandler ValueChanged
        {
            // Handlers are stored on the combo editor itself, so they receive whatever sender and
            // arguments the combo passes.
            add { ultraComboEditor1.ValueChanged += value; }
            remove { ultraComboEditor1.ValueChanged -= value; }
        }

        #endregion

        #region Queue members

        private readonly EditorButton _editButton;
        private readonly EditorButton _resetButton;

        #endregion

        #region Constructors

        public EnhancedTextEditor()
        {
            InitializeComponent();

            // The indexes follow the order in which InitializeComponent adds the buttons:
            // "ShowEditor" first, then "Reset". Reordering them there swaps the roles, and having
            // fewer than two buttons throws here.
            _editButton = (EditorButton)ultraComboEditor1.ButtonsRight[0];
            _resetButton = (EditorButton)ultraComboEditor1.ButtonsRight[1];
        }

        #endregion

        #region Event Handlers

        private string EditButtonKey
        {
            get { return _editButton.Key; }
        }

        private string ResetButtonKey
        {
            get { return _resetButton.Key; }
        }

        private void EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            // The two checks are independent, so a key that matches neither button raises no
            // event.
            if (e.Button.Key == EditButtonKey)
            {
                OnEditorClick(e);
            }

            if (e.Button.Key == ResetButtonKey)
            {
                OnResetClick(e);
            }
        }

        #endregion

        #region Custom Events

        [Browsable(true)]
        public event EventHandler<EditorButtonEventArgs> EditorClick;

        protected virtual void OnEditorClick(EditorButtonEventArgs e)
        {
            // Copying the delegate first means that a subscriber removed between the null check
            // and the call cannot cause a NullReferenceException.
            var handler = EditorClick;
            if (handler != null) handler(this, e);
        }

        [Browsable(true)]
        public event EventHandler<EditorButtonEventArgs> ResetClick;

        protected virtual void OnResetClick(EditorButtonEventArgs e)
        {
            var handler = ResetClick;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Whether to display the history menu next to User editable textbox.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool IsHistoryMenuVisible
        {
            get
            {
                // Any style other than Never counts as visible, while the setter only ever writes
                // Always or Never.
                return this.ultraComboEditor1.DropDownButtonDisplayStyle != ButtonDisplayStyle.Never;
            }
            set
            {
                // With this early return, setting true while the style is something like
                // OnMouseEnter keeps that style instead of forcing Always.
                if (this.IsHistoryMenuVisible == value)
                {
                    return;
                }

                ButtonDisplayStyle desiredStyle = this.ConvertBoolToDisplayStyle(value);

                this.ultraComboEditor1.DropDownButtonDisplayStyle = desiredStyle;
            }
        }

        private ButtonDisplayStyle ConvertBoolToDisplayStyle(bool value)
        {
            return (value) ? ButtonDisplayStyle.Always : ButtonDisplayStyle.Never;
        }

        [Browsable(false)]
        public bool IsValid
        {
            // Shares its state with ResetButtonVisible; the reset button starts hidden, so IsValid
            // starts false.
            get { return _resetButton.Visible; }
            set
            {
                if (_resetButton.Visible == value) return;
                _resetButton.Visible = value;
            }
        }

        public string EditorText
        {
            get { return Value; }
            set { Value = value; }
        }

        public override string Text
        {
            get { return this.EditorText; }
            set { this.EditorText = value; }
        }

        private string Value
        {
            get
            {
                return ultraComboEditor1.Text;
            }
            set
            {
                // An unchanged text is not written again, so the combo is left untouched.
                if (ultraComboEditor1.Text == value) return;

                ultraComboEditor1.Text = value;
            }
        }

        /// <summary>
        /// Enables/Disables AlwaysInEditMode on the editor.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool AlwaysInEditMode
        {
            get { return ultraComboEditor1.AlwaysInEditMode; }
            set { ultraComboEditor1.AlwaysInEditMode = value; }
        }

        /// <summary>
        /// The appearance property of the reset button.
        /// </summary>
        [Browsable(true)]
        public AppearanceBase Appearance
        {
            // Exposes the reset button's appearance, not the editor's; replacing it drops the
            // Cancel16 image from the designer unless the new appearance sets its own.
            get { return _resetButton.Appearance; }
            set { _resetButton.Appearance = value; }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public bool ReadOnly
        {
            get { return ultraComboEditor1.ReadOnly; }
            set { ultraComboEditor1.ReadOnly = value; }
        }

        [DefaultValue(new string[] { })]
        [Browsable(true)]
        public IEnumerable<string> MostRecentlyUsed
        {
            get
            {
                		// Select is deferred, so each enumeration reads the combo's items at that
                		// moment; Cast throws if an item is not a ValueListItem.
                		return ultraComboEditor1.Items.Cast<ValueListItem>().Select(item => item.ToString());                             }
            set
            {
                // Null is rejected, while an empty sequence simply empties the list.
                if (value == null) throw new ArgumentNullException("value");
                
                // Clearing first makes the assignment replace the list rather than append to it;
                // duplicate strings are kept as separate items.
                ultraComboEditor1.Items.Clear();

				ultraComboEditor1.Items.AddRange(value.Select(CreateListItem).ToArray());
            }
        }

        

        private static ValueListItem CreateListItem(string value)
        {
            // The data value and the display text are the same string, and long entries are cut at
            // a word boundary with an ellipsis.
            var item = new ValueListItem(value, value);
            item.Appearance.TextTrimming = TextTrimming.EllipsisWord;
            return item;
        }

            public int SelectionStart { get; set; }

            public int SelectionLength { get; set; }

            #endregion

            #region IPanelTextBox members

            /// <summary>
            /// Shows or hides the editor button.
            /// </summary>
            public bool EditorButtonVisible
            {
                get { return _editButton.Visible; }
                // Independent of the reset button, so either button can be shown alone.
                set { _editButton.Visible = value; }
            }

            /// <summary>
            /// Shows or hides the reset button.
            /// </summary>
            public bool ResetButtonVisible
            {
                get { return _resetButton.Visible; }
                set { _resetButton.Visible = value; }
            }

            public EditorButton EditorButton
            {
                // Returns the live button, so callers can change its appearance or key directly.
                get { return _editButton; }
            }

            public EditorButton ResetButton
            {
                get { return _resetButton; }
            }

            #endregion

        #region IDataPointControl implementations

        /// <summary>
        /// Starts as null until a caller assigns an id.
        /// </summary>
        public int? DataPointId { get; set; }

        #region IDataPointControl implementations

        public string ControlKey { get; set; }

        #endregion

        /// <summary>
        /// The two explicit FormatString members have separate storage, so a value set through one
        /// interface is not seen through the other.
        /// </summary>
        string IKeyedDataPointControl.FormatString { get; set; }

        string IDataPointControl.FormatString { get; set; }

        #endregion

        public char PasswordChar { get; set; }

        public bool Multiline { get; set; }

        public ScrollBars Scrollbars
        {
            get; set;
        }

        public void Cut()
        {
            ultraComboEditor1.Cut();
        }

        public void ScrollToCaret()
        {
        }

        public void Clear()
        {
            ultraComboEditor1.Clear();
        }

        public TextEditorControlBase TextEditor
        {
            // Gives callers the combo editor typed as its text-editor base class.
            get { return ultraComboEditor1; }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the components container before the base call frees the designer-managed
            // components; base.Dispose then disposes the child controls, including the combo.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
