using RENLEZA.Win.UI.Common.Properties;

namespace RENLEZA.Win.UI.Common
{
	/// <summary>
	/// Overridden <see cref="Infragistics.Win.UltraWinGrid.UltraGrid"/> that applies the selection colors from the application settings.
	/// </summary>
	public class CustomUltraGridView : Infragistics.Win.UltraWinGrid.UltraGrid
	{
		/// <summary>
		/// This method is invoked by the runtime when the control is actually created,
		/// usually when its HWND is being created for window.
		/// </summary>
		protected override void OnCreateControl()
		{
			// set Settings for UltraGrid

			// Call the method of the base class for implementation of the default 
			// behavior.
			base.OnCreateControl();
			DisplayLayout.Override.SelectedRowAppearance.BackColor = Settings.Default.CustomGridSelectionGradientColorFrom;
			DisplayLayout.Override.SelectedRowAppearance.BackColor2 = Settings.Default.CustomGridSelectionGradientColorTo;
			DisplayLayout.Override.SelectedRowAppearance.BorderColor = Settings.Default.BorderColor;
		}
	}
}
