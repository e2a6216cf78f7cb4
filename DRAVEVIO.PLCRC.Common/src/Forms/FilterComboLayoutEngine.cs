/*
 * Lays out a FilterTextComboControl as one 20-pixel row, with an info picture box at the left, a
 * text box in the middle and a button at the right, all placed from the host's current width each
 * time layout runs. Any other container is left untouched.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
	#region Using directives

	#endregion

	internal class FilterComboLayoutEngine : FilterHeaderControlLayoutEngine
	{
		#region Constants

		private const int DropDownButtonWidth = 20;

		#endregion Constants

		#region Instance Fields

		private readonly PictureBox _filterInfoButton;
		private readonly FilteredTextBox _filterInputTextBox;
		private readonly FilteredButton _filteredButton;

		#endregion

		#region Constructors

		public FilterComboLayoutEngine(PictureBox filterInfoButton, FilteredTextBox filterInputTextBox, FilteredButton filteredButton)
		{
			_filterInfoButton = filterInfoButton;
			_filterInputTextBox = filterInputTextBox;
			_filteredButton = filteredButton;
		}

		#endregion

		#region Overridden Methods

		public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
		{
			var host = container as FilterTextComboControl;			
			if (host == null) return false;

			host.Height = 20;

			_filterInfoButton.Location = new Point(1, 1);
			_filterInfoButton.Size = new Size(DropDownButtonWidth - 2, DropDownButtonWidth - 2);

			// Right-aligned with a 1-pixel gap, so for a host 150 wide the button starts at x 129.
			_filteredButton.Location = new Point(host.Width - DropDownButtonWidth - 1, 1);
			_filteredButton.Size = new Size(DropDownButtonWidth, DropDownButtonWidth - 2);

			_filterInputTextBox.Location = new Point(DropDownButtonWidth, (DropDownButtonWidth - _filterInputTextBox.Height) / 2);
			// Spans from x 20 to the button's left edge, so a width of 150 gives 109. The text box
			// is centred vertically in the 20-pixel row.
			_filterInputTextBox.Size = new Size(host.Width - DropDownButtonWidth - DropDownButtonWidth - 1, DropDownButtonWidth);

						
			return false;
		}

		#endregion
	}
}
