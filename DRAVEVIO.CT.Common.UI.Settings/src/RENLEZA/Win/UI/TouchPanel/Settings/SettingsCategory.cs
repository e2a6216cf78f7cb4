using DRAVEVIO.CT.Common.UI.Settings.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Settings
{
	/// <summary>
	/// Contains the definition of SettingsEditorProvider categories
	/// </summary>
	public static class SettingsCategory
	{
		/// <summary>
		/// General category
		/// </summary>
		public static string General = Resources.SettingsCategory_General;

		/// <summary>
		/// Tools category
		/// </summary>
		public static string Tools = Resources.SettingsCategory_Tools;

		/// <summary>
		/// Security category
		/// </summary>
		public static string Security = Resources.SettingsCategory_Security;

		/// <summary>
		/// Operations category
		/// </summary>
		public static string Operations = Resources.SettingsCategory_Operations;

		/// <summary>
		/// Device Configuration category
		/// </summary>
		public static string DeviceConfiguration = Resources.DeviceConfigurationTitle;

		/// <summary>
		/// Alarms and events category
		/// </summary>
		public static string AlarmsAndEvents = Resources.SettingsCategory_AlarmsAndEvents;

		/// <summary>
		/// Diagrams category
		/// </summary>
		public static string Diagrams = Resources.SettingsCategory_Diagrams;

		/// <summary>
		/// Parameters category
		/// </summary>
		public static string Parameters = Resources.SettingsCategory_Parameters;

		/// <summary>
		/// Application category
		/// </summary>
		public static string Application = Resources.SettingsCategory_Application;

		/// <summary>
		/// Configuration category
		/// </summary>
		public static string Configuration = Resources.SettingsCategory_Configuration;
	}
}
