/*
 * Windows Forms view that passes edits of its folder browser to its presenter and lets the
 * presenter read the folder name and its validity, and set the resolved path and the warning.
 * Every ValueChanged of the browser calls HandleFolderNameChanged, and the constructor hands the
 * view to the presenter's Init once.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Win.UI.ViewCommon;

namespace RENLEZA.Win.UI.TouchPanel.Violet.Settings
{
    /// <summary>
    /// Implementation of the <see cref="IApplicationDataPathSettingsView"/>.
    /// </summary>
    public partial class ApplicationDataPathSettingsEditor : CTUserControl, IApplicationDataPathSettingsView
    {
        private readonly ApplicationDataPathSettingsPresenter _presenter;

        /// <summary>
        /// Constructor that accepts a <see cref="ApplicationDataPathSettingsPresenter" />.
        /// <param name="presenter">Presenter</param>
        /// </summary>
        public ApplicationDataPathSettingsEditor (ApplicationDataPathSettingsPresenter presenter)
        {
            InitializeComponent ();
            if (presenter == null)
            {
                throw new ArgumentNullException ("presenter");
            }
            _presenter = presenter;
            // Init is called after InitializeComponent, so the controls already exist when the
            // presenter first gets this view.
            _presenter.Init (this);
        }

        public bool IsInvalidPathWarningVisible
        {
            set
            {
                // The label showing the resolved path is shown and hidden together with the
                // warning text.
                lblDefaultPath.Visible = value;
                lblWarningDescription.Visible = value;
            }
        }

        public bool IsDisposing ()
        {
            return Disposing;
        }

        private void FolderBrowserEditorValueChanged (object sender, EventArgs e)
        {
            _presenter.HandleFolderNameChanged ();
        }

        public bool IsFolderNameValid
        {
            // Validity is read straight from the browser, which the designer sets up with
            // FolderMustExist on and relative paths refused.
            get { return _folderBrowserEditor.IsValid; }
        }

        public string FolderName
        {
            get { return _folderBrowserEditor.FolderName; }
            set { _folderBrowserEditor.FolderName = value; }
        }

        public string ResolvedFolderName
        {
            set { lblDefaultPath.Text = value; }
        }
    }
}
