using System;

namespace RENLEZA.Win.UI.TouchPanel.Settings
{
	/// <summary>
	/// Provides event data for the SettingsProvider 
	/// </summary>
	public class SettingsEditorEventArgs : EventArgs
	{
		private readonly ISettingsEditorProvider editorProvider;

		/// <summary>
		/// Default constructor for this object, taking instance as a parameter.
		/// </summary>
		/// <param name="editorProvider"></param>
		public SettingsEditorEventArgs(ISettingsEditorProvider editorProvider)
		{
			this.editorProvider = editorProvider;
		}
		
		/// <summary>
		/// Gets the settings editor provider instance
		/// </summary>
        public ISettingsEditorProvider EditorProvider
		{
			get { return editorProvider; }
		}
	}
}
