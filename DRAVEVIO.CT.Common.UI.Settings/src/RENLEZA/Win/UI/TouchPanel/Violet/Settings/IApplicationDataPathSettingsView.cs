namespace RENLEZA.Win.UI.TouchPanel.Violet.Settings
{
	/// <summary>
	/// Presenter view for Violet application data path settings
	/// </summary>
	public interface IApplicationDataPathSettingsView
	{
		/// <summary>
		/// Property used to indicate the view to display / hide the warning label to user
		/// which indicates entire address has not been fully specified.
		/// </summary>
		bool IsInvalidPathWarningVisible { set; }

		///<summary>
		/// Property used to indicate if folder is valid.
		///</summary>
		bool IsFolderNameValid { get; }

		/// <summary>
		/// Property used to set / get the folder.
		/// </summary>
		string FolderName { get; set; }

		/// <summary>
		/// Property used to set a complete folder address as defined by concatenating
		/// %APPDATA% and the folder path that remained
		/// </summary>
		string ResolvedFolderName { set; }

		/// <summary>
		/// True / false indicating if view is being disposed
		/// </summary>
		bool IsDisposing();
	}
}
