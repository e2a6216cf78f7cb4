/*
 * Shows the file name of a snapshot and offers a button that opens that file's location in the
 * file manager. The name given to the constructor is read on load; if it is null or empty, the
 * button is hidden.
 */
using System;
using RENLEZA.Core.Util;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    internal partial class SnapshotInfoDialog : global::RENLEZA.Win.UI.CTDialog
    {
        private readonly string _snapshotFileName;

        public SnapshotInfoDialog(string snapshotFileName)
        {
            InitializeComponent();
            _snapshotFileName = snapshotFileName;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no name, the label keeps the text it was given from resources.
            if (String.IsNullOrEmpty(_snapshotFileName))
            {
                btnOpenFileFolder.Visible = false;
                return;
            }

            lblFileName.Text = _snapshotFileName;
        }

        private void BtnOpenFileFolderClick(object sender, EventArgs e)
        {
            FileUtil.OpenInFileManager(_snapshotFileName);
        }
    }
}
