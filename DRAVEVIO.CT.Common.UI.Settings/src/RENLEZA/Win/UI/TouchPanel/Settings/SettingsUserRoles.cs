namespace RENLEZA.Win.UI.TouchPanel.Settings
{
	/// <summary>
	/// Contains the user roles used to identify plugins that have specific user role requirements
	/// </summary>
	public static class SettingsUserRoles
	{
		/// <summary>
		/// Tag value for user role access to General options
		/// </summary>
		public const string GeneralCategoryAccess = "Options: General";

		/// <summary>
		/// Tag value for userrole access to tool options
		/// </summary>
		public const string ToolCategoryAccess = "Options: Tools";

		/// <summary>
		/// Tag value for user role permission to import settings
		/// </summary>
		public const string GlobalImportPermission = "Options: Import Settings";

		/// <summary>
		/// Tag value for user role permission to access commands
		/// </summary>
		public const string CommandAccess = "Operations: Access Command Buttons";
	}
}
