using System;
using System.Windows.Forms;

using Taldaza.Plugins.Common.Settings.Xml;
using System.Collections.Generic;

namespace RENLEZA.Win.UI.TouchPanel.Settings
{
	/// <summary>
	/// Represents the settings editor provider definition
	/// </summary>
	public interface ISettingsEditorProvider : IDisposable
	{
		/// <summary>
		/// Category of this settings editor
		/// </summary>
		string Category { get; }

		/// <summary>
		/// Unique identifier for this settings editor provider
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Title provided as descriptive text for the settings editor.
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Tooltip that can be provided as additional information
		/// </summary>
		string ToolTip { get; }

		/// <summary>
		/// Indicates if this requires an authenticated user to be enabled / allowed
		/// </summary>
		bool RequiresAuthenticatedUser { get; }

		/// <summary>
		/// Specifies the user role requirement, if RequiresAuthenticatedUser flag is set and, is
		/// required by this plugin.
		/// </summary>
		string RequiredUserRole { get; }

		/// <summary>
		/// Specifies if this editor supports being reset or not
		/// </summary>
		bool IsResetSupported { get; }

		/// <summary>
		/// Resets the editor to um the saved values
		/// </summary>
		void Reset();

		/// <summary>
		/// Resets the editor to its default values
		/// </summary>
		void ResetToDefault();

		/// <summary>
		/// Called to determine if the editor is valid
		/// </summary>
		/// <returns></returns>
		bool IsEditorValid();

		/// <summary>
		/// Called to update the plugin configurations.
		/// </summary>
		/// <returns>Returns a Collection of update plugin configurations.</returns>
		IList<ITaldazaConfiguration> UpdateSettings();

		/// <summary>
		/// Returns the settings editor control (that is, the view) to the calling code
		/// </summary>
		/// <returns></returns>
		Control GetSettingsEditor();
	}
}
