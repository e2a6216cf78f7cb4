/*
 * A filter input combining an operator image, a text box and a drop-down button, with the operator
 * choices held in a list box that a lazily created popup window shows. Both typing and operator
 * selection end in OnFilterChanged with the current text, where empty text is sent as null, and
 * the current operator. Operator changes go through SelectIndexChange, which swaps the stored
 * FilterInfo, raises OnFilterInfoChanged (which revalidates), updates the image, then reports the
 * filter. Validation recolors the background and sets the tooltip through virtual hooks that
 * subclasses can override, and focus events from every child are forwarded as this control's own.
 */
using DRAVEVIO.PLCRC.Common.Forms;
using DRAVEVIO.PLCRC.Common.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Windows.Forms.VisualStyles;

namespace DRAVEVIO.PLCRC.Common.Forms
{
	public class FilterTextComboControl : FilterControl
	{
		/// <summary>
		/// Set when the popup opens, so that Escape in ListBoxKeyUp can put the earlier selection
		/// back.
		/// </summary>
		private object previuSelectedItem;

		private readonly ToolTip filteToolTip;

		private readonly PictureBox filterInfoButton;

		private readonly FilteredTextBox filterInputTextBox;

		private readonly FilteredButton filterSelectButton;

		private readonly ListBox filterDropDownListBox;
        /// <summary>
        /// Stays null until the Popup property is first read.
        /// </summary>
        private FilterPopupWindow popup;
        private FilterInfo filter;

		public override LayoutEngine LayoutEngine
		{
			get
			{
				// A new engine is made on each read and lays out only the three child controls;
				// the list box lives in the popup instead.
				return new FilterComboLayoutEngine(this.filterInfoButton, this.filterInputTextBox, this.filterSelectButton);
			}
		}

		/// <summary>
		/// With AutoClose off the popup does not close itself on outside clicks, so closing is left
		/// to Close, which list box focus loss, Enter, Escape, a list click or the button call.
		/// </summary>
		private FilterPopupWindow Popup
		{
			get
			{
				if (this.popup == null)
				{
					this.popup = this.CreatePopupWindow();
					this.popup.AutoClose = false;
					this.popup.AutoSize = false;
					this.popup.TabStop = false;
					this.popup.GotFocus += new EventHandler(this.ChildGotFocus);
					this.popup.LostFocus += new EventHandler(this.ChildLostFocus);
				}
				return this.popup;
			}
		}

		public override Color BackColor
		{
			get
			{
				// Reads the text box color, which the setter below keeps equal to the value
				// assigned here.
				return this.filterInputTextBox.BackColor;
			}
			set
			{
				base.BackColor = value;
				this.filterInputTextBox.BackColor = value;
				this.filterInfoButton.BackColor = value;
			}
		}

		public Color InvalidatedColor
		{
			get;
			set;
		}

		protected bool IsInputValid
		{
			get;
			private set;
		}

		public override string Text
		{
			get
			{
				return this.filterInputTextBox.Text;
			}
			set
			{
				this.filterInputTextBox.Text = value;
			}
		}

		public override bool Focused
		{
			get
			{
				// Reading Popup here creates the popup window if it does not exist yet.
				return this.filterDropDownListBox.Focused || this.Popup.Focused || this.filterInputTextBox.Focused || this.filterSelectButton.Focused || this.filterInfoButton.Focused;
			}
		}

		public override void FocusFilter()
		{
			this.filterInputTextBox.Focus();
		}

		public override FilterInfo Filter
		{
			get
			{
				return this.filter;
			}
			set
			{
                // An assignment is ignored when either side is null or when both operator and text
                // are unchanged.
                var nonEmptyChanged = this.filter != null && value != null && (this.filter.Operator != value.Operator || this.filter.Text != value.Text);
                if (nonEmptyChanged)
                {
                    this.filter = value;
                    // SelectIndexChange reports the old text; setting Text afterwards, when it
                    // differs, fires TextBoxTextChanged, which reports again with the new text.
                    this.SelectIndexChange(value);
					this.Text = value.Text;
				}
			}
		}

		public FilterTextComboControl(IEnumerable<FilterInfo> operatorInfos)
		{
            this.InvalidatedColor = Color.Pink;
            // Starting filter, so the Filter setter always has a non-null value to compare against
            // until a selection replaces it.
            this.filter = new FilterInfo(FilterOperator.Equality, string.Empty);
            this.filterInfoButton = new PictureBox
			{
				TabStop = false,
				Image = Resources.StartWith,
				SizeMode = PictureBoxSizeMode.CenterImage
			};
			this.filterInfoButton.GotFocus += new EventHandler(this.ChildGotFocus);
			this.filterInfoButton.LostFocus += new EventHandler(this.ChildLostFocus);
            this.filterDropDownListBox = new ListBox
			{
				AutoSize = false,
				BorderStyle = BorderStyle.None,
				Dock = DockStyle.Fill,
				TabIndex = 0,
				TabStop = false
			};
			this.filterDropDownListBox.MouseClick += new MouseEventHandler(this.ListBoxMouseClick);
			this.filterDropDownListBox.LostFocus += new EventHandler(this.ListBoxLostFocus);
			this.filterDropDownListBox.SelectedIndexChanged += new EventHandler(this.ListBoxSelectedIndexChanged);
			this.filterDropDownListBox.KeyUp += new KeyEventHandler(this.ListBoxKeyUp);
			this.filterDropDownListBox.TabStop = false;
			this.filterDropDownListBox.GotFocus += new EventHandler(this.ChildGotFocus);
			this.filterDropDownListBox.LostFocus += new EventHandler(this.ChildLostFocus);
			this.filterSelectButton = new FilteredButton();
			this.filterSelectButton.MouseDown += new MouseEventHandler(this.SelectButtonMouseDown);
			this.filterSelectButton.TabStop = false;
			this.filterSelectButton.GotFocus += new EventHandler(this.ChildGotFocus);
			this.filterSelectButton.LostFocus += new EventHandler(this.ChildLostFocus);
			this.filterInputTextBox = new FilteredTextBox(this);
 			this.filterInputTextBox.BorderStyle = BorderStyle.None;
 			this.filterInputTextBox.TextChanged += new EventHandler(this.TextBoxTextChanged);
			this.filterInputTextBox.TabStop = false;
			this.filterInputTextBox.GotFocus += new EventHandler(this.ChildGotFocus);
			this.filterInputTextBox.LostFocus += new EventHandler(this.ChildLostFocus);
			this.filteToolTip = new ToolTip
			{
				IsBalloon = true,
				UseAnimation = true
			};
			base.Controls.Add(this.filterInfoButton);
			base.Controls.Add(this.filterInputTextBox);
			base.Controls.Add(this.filterSelectButton);
			base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			// With no operators the list stays empty and nothing is preselected.
			if (!operatorInfos.Any<FilterInfo>())
			{
				return;
			}
            foreach (FilterInfo current in operatorInfos)
            {
				this.filterDropDownListBox.Items.Add(current);
			}
			// The first operator given becomes the list's initial selection.
			this.filterDropDownListBox.SelectedItem = operatorInfos.First<FilterInfo>();
		}

		/// <summary>
		/// Subclasses can return a different popup, but it should wrap the same list box.
		/// </summary>
		protected virtual FilterPopupWindow CreatePopupWindow()
		{
			return new FilterPopupWindow(this.filterDropDownListBox);
		}

        /// <summary>
        /// Toggle used by SelectButtonMouseDown, and Close sets it back to true. For example, it
        /// starts true, the first press flips it to false and opens, and the next press flips it to
        /// true and closes.
        /// </summary>
        private bool isOpened = true;

		internal void Open()
		{
            this.previuSelectedItem = this.filterDropDownListBox.SelectedItem;
            // One pixel wider and shifted one pixel left, so it lines up with the control's edges;
            // it sits 2 pixels below the control and is 200 pixels high.
            this.Popup.Width = this.Width + 1;
            this.Popup.Height = 200;
            this.Popup.Show(this, new Point(-1, this.Height + 2), ToolStripDropDownDirection.BelowRight);
            // Focus in the list sends keys to ListBoxKeyUp, and leaving the list fires
            // ListBoxLostFocus, which closes the popup.
            this.filterDropDownListBox.Focus();
		}

		internal void Close()
		{
            this.isOpened = true;
            this.Popup.Close(ToolStripDropDownCloseReason.CloseCalled);
            this.filterInputTextBox.Focus();
		}

		protected override bool IsInputKey(Keys keyData)
		{
            // Alt+Down opens the list and is claimed as input, and Left/Right are claimed so the
            // control gets them instead of focus navigation.
            if (((keyData & Keys.Alt) == Keys.Alt) && ((keyData & Keys.KeyCode) == Keys.Down))
            {
				this.Open();
				return true;
			}
            if (((keyData & Keys.KeyCode) == Keys.Left) || ((keyData & Keys.KeyCode) == Keys.Right))
            {
                return true;
            }
            return false;
		}

		/// <summary>
		/// Accepts any text by default; subclasses override it to reject input.
		/// </summary>
		protected virtual bool ValidateInput(string inputText)
		{
			return true;
		}

        protected virtual void OnFilterInfoChanged(OperatorsArgument arg)
		{
			// Revalidates because validity may depend on the operator as well as the text.
			this.ValidateInput();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			this.ValidateInput();
		}

		public void ValidateInput()
		{
			this.IsInputValid = this.ValidateInput(this.filterInputTextBox.Text);
			if (this.IsInputValid)
			{
				this.SetValidProperties();
			}
			else
			{
				this.SetInvalidProperties();
			}
            // Passing true repaints the child controls too, so their new colors show.
            this.Invalidate(true);
		}

		public void SetOperator(FilterOperator @operator)
		{
            // Keeps the current text and changes only the operator; the list box selection is left
            // as it is.
            this.SelectIndexChange(new FilterInfo(@operator, this.Text));
		}

		private void SetValidProperties()
		{
			// Focused covers every child and the popup, so the highlight stays on while the list
			// is in use.
			this.BackColor = (this.Focused ? SystemColors.Highlight : SystemColors.ControlLightLight);
			this.SetToolTipProperties(true);
        }

		private void SetInvalidProperties()
		{
            this.BackColor = this.InvalidatedColor;
            this.SetToolTipProperties(false);
        }

		private void SetToolTipProperties(bool isValid)
		{
            // The hooks receive isValid, so a subclass can give each state its own text, icon and
            // title.
            this.filteToolTip.SetToolTip(this.filterInputTextBox, this.GetInvalidToolTipText(isValid));
            this.filteToolTip.ToolTipIcon = this.GetToopTipIcon(isValid);
            this.filteToolTip.ToolTipTitle = this.GetToolTipTitle(isValid);
        }

		protected virtual string GetToolTipTitle(bool isValid)
		{
			return string.Empty;
		}

		protected virtual ToolTipIcon GetToopTipIcon(bool isValid)
		{
			return ToolTipIcon.None;
		}

		protected virtual string GetInvalidToolTipText(bool isValid)
		{
			return string.Empty;
		}

		private void ChildLostFocus(object sender, EventArgs e)
		{
			this.OnLostFocus(e);
		}

		private void ChildGotFocus(object sender, EventArgs e)
		{
			// Also raises the control in its parent's z-order while a child has focus.
			this.OnGotFocus(e);
			this.BringToFront();
		}

        private void SelectIndexChange(FilterInfo operatorInfo)
        {
            var oldInfo = this.filter;
            this.filter = operatorInfo;
            this.OnFilterInfoChanged(new OperatorsArgument(operatorInfo, oldInfo));
            // The image table needs an entry for every operator that can be selected.
            var image = OperatorsProvider.FilterImages[operatorInfo.Operator];
            this.filterInfoButton.Image = image;
			// Empty text is reported as null.
			if (string.IsNullOrEmpty(this.Text))
			{
				this.Text = null;
			}            
            this.OnFilterChanged(FilterValue.Empty.Add(FilterValueIndex.First, this.Text), this.Filter.Operator);
        }

		private void ListBoxMouseClick(object sender, MouseEventArgs e)
		{
			this.Close();
			// Close runs first and returns focus to the text box, then the clicked item is
			// applied.
			this.SelectIndexChange(this.filterDropDownListBox.SelectedItem as FilterInfo);
		}

		private void SelectButtonMouseDown(object sender, MouseEventArgs e)
		{
			Trace.WriteLine("MouseDown - Visible: " + this.Popup.Visible + " IsOpened: " + this.isOpened);
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
            this.isOpened = !this.isOpened;

			if (!this.isOpened)
			{
				this.Open();
				return;
			}
			this.Close();
		}

		private void ListBoxLostFocus(object sender, EventArgs e)
		{
			this.Close();
		}

		private void ListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// While the popup is open, moving through the list is only a preview; a click or Enter
			// applies the choice.
			if (this.Popup.Visible)
			{
				return;
			}
            // The text change handler is detached so that any text change during SelectIndexChange
            // does not report the filter a second time.
            this.filterInputTextBox.TextChanged -= new EventHandler(this.TextBoxTextChanged);
            this.SelectIndexChange(this.filterDropDownListBox.SelectedItem as FilterInfo);
            this.filterInputTextBox.TextChanged += new EventHandler(this.TextBoxTextChanged);
        }

		private void ListBoxKeyUp(object sender, KeyEventArgs e)
		{
            switch (e.KeyCode)
            {
                case Keys.Return:
					this.Close();
                    this.SelectIndexChange(this.filterDropDownListBox.SelectedItem as FilterInfo);
                    return;
                case Keys.Escape:
					this.Close();
                    // The popup is already hidden, so if this restores a different item,
                    // ListBoxSelectedIndexChanged applies it again.
                    this.filterDropDownListBox.SelectedItem = this.previuSelectedItem;
					return;
			}
		}

        private void TextBoxTextChanged(object sender, EventArgs e)
        {
            // Captured before OnTextChanged, which runs validation and the base text change
            // notification.
            var text = this.Text;
			this.OnTextChanged(e);
			if (string.IsNullOrEmpty(text))
			{
				text = null;
			}
			this.OnFilterChanged(FilterValue.Empty.Add(FilterValueIndex.First, text), this.Filter.Operator);
		}
	}
}
