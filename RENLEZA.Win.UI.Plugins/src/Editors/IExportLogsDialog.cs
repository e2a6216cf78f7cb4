using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// Defines a dialog for selecting 'folder\filename' pair.
    /// </summary>
    public interface IExportLogsDialog : IDisposable
	{
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <returns></returns>
        DialogResult ShowExportDialog();

		/// <summary>
		/// Gets the name of the folder selected by the used.
		/// </summary>
		/// <value>The name of the folder.</value>
		string FolderName { get; }

		/// <summary>
		/// Gets the selected file name (without the folder part).
		/// </summary>
		/// <value>The name of the file.</value>
		string FileName { get; }

        /// <summary>
        /// Gets the entered remarks.
        /// </summary>
        /// <value>The remarks.</value>
        string Remarks { get; }

        /// <summary>
        /// Gets or sets the hint text.
        /// </summary>
        /// <value>The text.</value>
        string Text { get; set; }	

		/// <summary>
		/// Most recently used list of folders; only the fisrt folder is remembered as MRU in the Registry.
		/// </summary>
		/// <value>The MRU.</value>
		string[] Mru { get; set; }
	}
}
