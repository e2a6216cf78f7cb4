using System.Collections.Generic;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace DRAVEVIO.CT.Common.UI.Settings
{
	/// <summary>
	/// Represents the basic interface of classes that are responsible for importing configurations.
	/// </summary>
	public interface ISettingsImporter
	{
		/// <summary>
		/// Imports the configurations to the settings editor providers.
		/// </summary>
		/// <param name="editorProviders">The list of settings editors to which the imported settings shall be applied to.</param>
		void Import(IList<ISettingsEditorProvider> editorProviders);
	}
}
