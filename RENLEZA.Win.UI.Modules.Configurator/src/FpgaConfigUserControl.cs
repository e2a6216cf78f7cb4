/*
 * Manages programmable-logic image files for three target kinds on one settings page, each with
 * its own grid, add, update and delete buttons, plus a grid of related configuration items. Update
 * stores the target and refreshes every grid, and button states follow the target, its
 * configuration and the row counts. Add and update handlers pick a local file through one shared
 * dialog and derive a flash path under the fixed config directory. They then record a command in
 * the FPGA configuration before queuing the upload on the target. Delete handlers remove both the
 * flash file and the command tied to the selected row, then refresh that grid.
 */
using System;
using System.Data;
using System.IO;

using System.Windows.Forms;

using LansaLin.DA.PeldaTra;
using RENLEZA.Win.UI.Modules.Configurator.Controls;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.TargetConfiguration;
using RENLEZA.Win.UI.Modules.Configurator.Profiles;

namespace RENLEZA.Win.UI.Modules.Configurator
{
    internal partial class FpgaConfigUserControl : BaseTabPageUserControl
    {
        /// <summary>
        /// Directory prefix joined to the bare names held in each grid's File column, so a row
        /// "board.fpz" maps to "/flash/sys/config/board.fpz".
        /// </summary>
        private const string ConfigFlashPath = "/flash/sys/config/";

        /// <summary>
        /// Set only by Update; handlers reach it through CurrentFpgaConfiguration, and they can run
        /// only after Update has enabled their buttons for a target with a configuration.
        /// </summary>
        private IPecTarget _currentPecTarget;

        /// <summary>
        /// One wrapper per target kind; each owns its grid binding and the CommandsByDataRow map
        /// from a bound DataRow to its configuration command.
        /// </summary>
        private readonly FpgaFilesDataGridView _fpgaPmFilesGridView;
        private readonly FpgaFilesDataGridView _fpgaIoFilesGridView;
        private readonly FpgaFilesDataGridView _fpgaRemoteFilesGridView;

        /// <summary>
        /// Shared by add and update; its Tag carries the folder of the last chosen file, which becomes
        /// InitialDirectory the next time it opens.
        /// </summary>
        private readonly OpenFileDialog _fpgaFileDialog;


        private readonly CommandsGridViewPresenter _configurationItems;

        /// <summary>
        /// Dereferences _currentPecTarget without a check, so it is valid only after Update has
        /// supplied a target with a configuration.
        /// </summary>
        private IFpgaConfiguration CurrentFpgaConfiguration
        {
            get { return _currentPecTarget.Configuration.FpgaConfiguration; }
        }

        public FpgaConfigUserControl(IPecToolProfile profile, IFpgaAvailabilitySource availabilitySource)
        {
            if (availabilitySource == null)
            {
                throw new ArgumentNullException("availabilitySource");
            }

            InitializeComponent();

            // Each wrapper is tied to one designer grid and one target type, which decides which
            // commands it shows and validates.
            _fpgaPmFilesGridView = new FpgaFilesDataGridView(dataGridViewPmFpga, FpgaTargetType.PM);
            _fpgaIoFilesGridView = new FpgaFilesDataGridView(dataGridViewIoFpga, FpgaTargetType.IO);
            _fpgaRemoteFilesGridView = new FpgaFilesDataGridView(dataGridViewRemoteFpga, FpgaTargetType.Remote);

            _configurationItems = new CommandsGridViewPresenter(configurationItems, profile, true);

            var tt = new ToolTip()
            {
                InitialDelay = 500,
                ShowAlways = true
            };

            tt.SetToolTip(buttonAddPmFpgaFile, "FPGA file is automatically compressed");
            tt.SetToolTip(buttonUpdatePmFpga, "FPGA file is automatically compressed and renamed to the existing file");
            tt.SetToolTip(buttonAddRemoteFpgaFile, "FPGA file is automatically compressed");
            tt.SetToolTip(buttonUpdateRemoteFpga, "FPGA file is automatically compressed and renamed to the existing file");

            _fpgaFileDialog = new OpenFileDialog
            {
                Filter = Properties.Resources.FPGA_files_Filter,
                FilterIndex = 1,
                RestoreDirectory = true
            };
            // Seeds Tag with the dialog's starting directory so the first opening behaves like
            // later ones.
            _fpgaFileDialog.Tag = _fpgaFileDialog.InitialDirectory;

            // Availability is read once here; later Update calls change only the buttons inside
            // these group boxes.
            groupBoxPmFpga.Enabled = availabilitySource.CanEditController();
            groupBoxIoFpga.Enabled = availabilitySource.CanEditIoDevice();
            groupBoxFpgaConfigItems.Enabled = availabilitySource.CanEditConfigurationItems();
        }


        public override bool Update(IPecTarget pecTarget)
        {
            _currentPecTarget = pecTarget;

            // Each refresh is stored before combining, so all four always run; joining the calls
            // directly with || would skip the later panels once one reported a change.
            var pmUpdated = UpdateFpgaPmFilesConfig(pecTarget);
            var ioUpdated = UpdateFpgaIoFilesConfig(pecTarget);
            var remoteUpdated = UpdateFpgaRemoteFilesConfig(pecTarget);
            var cfgUpdated = UpdateFpgaConfig(pecTarget);

            return pmUpdated || ioUpdated || remoteUpdated || cfgUpdated;
        }

        public override bool ValidateGridViews(IPecTarget pecTarget, ref string errorMessage)
        {
            // All three grids are validated without short-circuiting so each can add its own text
            // to errorMessage.
            var valid = true;

            if (!_fpgaPmFilesGridView.Validate(pecTarget, ref errorMessage))
            {
                valid = false;
            }

            if (!_fpgaIoFilesGridView.Validate(pecTarget, ref errorMessage))
            {
                valid = false;
            }

            if (!_fpgaRemoteFilesGridView.Validate(pecTarget, ref errorMessage))
            {
                valid = false;
            }

            return valid;
        }

        private bool UpdateFpgaPmFilesConfig(IPecTarget pecTarget)
        {
            var updated = _fpgaPmFilesGridView.Update(pecTarget);

            // With no target or configuration every PM button is disabled, which keeps the click
            // handlers from reaching a null target.
            if(pecTarget != null && pecTarget.Configuration != null)
            {
                buttonAddPmFpgaFile.Enabled = true;
                buttonUpdatePmFpga.Enabled = _fpgaPmFilesGridView.GridView.Rows.Count > 0;
                // Delete needs at least two rows, so one PM file always remains; the delete
                // handler relies on this when it moves the Enable flag to another row.
                buttonDeletePmFpgaFile.Enabled = _fpgaPmFilesGridView.GridView.Rows.Count > 1;
            }
            else
            {
                buttonAddPmFpgaFile.Enabled = false;
                buttonDeletePmFpgaFile.Enabled = false;
                buttonUpdatePmFpga.Enabled = false;
            }

            return updated;
        }

        private bool UpdateFpgaIoFilesConfig(IPecTarget pecTarget)
        {
            var updated = _fpgaIoFilesGridView.Update(pecTarget);

            // IO buttons also need a non-empty release string; only Add additionally depends on
            // the release check, while Update and Delete follow the row count.
            if (pecTarget != null && pecTarget.Configuration != null && !String.IsNullOrEmpty(pecTarget.TargetAccess.Release))
            {
                buttonAddIoFpgaFile.Enabled = CheckTargetRelease(pecTarget.TargetAccess.Release);
                buttonUpdateIoFpga.Enabled = _fpgaIoFilesGridView.GridView.Rows.Count > 0;
                buttonDeleteIoFpgaFile.Enabled = _fpgaIoFilesGridView.GridView.Rows.Count > 0;
            }
            else
            {
                buttonAddIoFpgaFile.Enabled = false;
                buttonDeleteIoFpgaFile.Enabled = false;
                buttonUpdateIoFpga.Enabled = false;
            }

            return updated;
        }

        /// <summary>
        /// Io loading is allowed for the relese newer or equal of 5.0.3.0.
        /// </summary>
        /// <param name="softwareRelease">Softweare release.</param>
        /// <returns>Yes - if the software release is newer or equal. Otherwise - no.</returns>
        private static bool CheckTargetRelease(string softwareRelease)
        {
            // Ordering comes from PecReleaseVersionComparer; a result of zero or more means the
            // target release sorts at or after the fixed one.
            var comparer = new PecReleaseVersionComparer();
            
            return comparer.Compare(softwareRelease, "5.0.3.0") >= 0;
        }

        private bool UpdateFpgaRemoteFilesConfig(IPecTarget pecTarget)
        {
            var updated = _fpgaRemoteFilesGridView.Update(pecTarget);

            if (pecTarget != null && pecTarget.Configuration != null)
            {
                buttonAddRemoteFpgaFile.Enabled = true;
                buttonUpdateRemoteFpga.Enabled = _fpgaRemoteFilesGridView.GridView.Rows.Count > 0;
                buttonDeleteRemoteFpgaFile.Enabled = _fpgaRemoteFilesGridView.GridView.Rows.Count > 0;
            }
            else
            {
                buttonAddRemoteFpgaFile.Enabled = false;
                buttonDeleteRemoteFpgaFile.Enabled = false;
                buttonUpdateRemoteFpga.Enabled = false;
            }

            return updated;
        }

        private bool UpdateFpgaConfig(IPecTarget pecTarget)
        {
            // The presenter gets the target together with the "FPGA" key, and its change flag
            // feeds the result of Update.
            return _configurationItems.Update(new SetupDataTableArg(pecTarget, "FPGA"));
        }

        private void ButtonAddPmFpgaClick(object sender, EventArgs e)
        {
            AddFpgaFile(FpgaTargetType.PM);
        }

        private void ButtonDeletePmFpgaClick(object sender, EventArgs e)
        {
            // Without a current cell there is no selected row to act on.
            if (_fpgaPmFilesGridView.GridView.CurrentCell == null)
            {
                return;
            }

            int currentRowIndex = _fpgaPmFilesGridView.GridView.CurrentCell.RowIndex;
            var rowToRemove = _fpgaPmFilesGridView.GridView.Rows[currentRowIndex];

            // If the row being removed carries the Enable flag, the flag moves to row 0, or to row
            // 1 when row 0 is the one removed; for example, deleting the enabled row 0 of three
            // sets Enable on row 1. The two-row minimum guarantees that row exists.
            if ((bool)rowToRemove.Cells["Enable"].Value)
            {
                int row = 0;

                if (currentRowIndex == 0)
                {
                    row = 1;
                }

                _fpgaPmFilesGridView.GridView.Rows[row].Cells["Enable"].Value = true;

                rowToRemove = _fpgaPmFilesGridView.GridView.Rows[currentRowIndex];
            }

            // The file is removed from the target first, then the command found through the row's
            // bound DataRow is removed from the configuration, and the grid is refreshed so the
            // buttons follow the new row count.
            var filePath = ConfigFlashPath + rowToRemove.Cells["File"].Value;
            _currentPecTarget.RemoveFile(filePath);
            var rowView = (DataRowView)rowToRemove.DataBoundItem;
            var cmd = _fpgaPmFilesGridView.CommandsByDataRow[rowView.Row];
            CurrentFpgaConfiguration.RemoveFpgaCommand(cmd);
            UpdateFpgaPmFilesConfig(_currentPecTarget);
        }

        private void ButtonUpdatePmFpgaClick(object sender, EventArgs e)
        {
            // After the upload is queued, the grid is refreshed so a renamed file and the button
            // states show at once.
            UpdateFpgaFile(_fpgaPmFilesGridView);
            UpdateFpgaPmFilesConfig(_currentPecTarget);
        }

        private void ButtonAddIoFpgaFileClick(object sender, System.EventArgs e)
        {
            AddFpgaFile(FpgaTargetType.IO);
        }

        private void ButtonDeleteIoFpgaFileClick(object sender, System.EventArgs e)
        {
            if (_fpgaIoFilesGridView.GridView.CurrentCell == null)
            {
                return;
            }

            int currentRowIndex = _fpgaIoFilesGridView.GridView.CurrentCell.RowIndex;
            var rowToRemove = _fpgaIoFilesGridView.GridView.Rows[currentRowIndex];
            // Unlike PM, IO rows carry no Enable handover, so the last row may be deleted.
            var filePath = ConfigFlashPath + rowToRemove.Cells["File"].Value;
            _currentPecTarget.RemoveFile(filePath);
            var rowView = (DataRowView)rowToRemove.DataBoundItem;
            var cmd = _fpgaIoFilesGridView.CommandsByDataRow[rowView.Row];
            CurrentFpgaConfiguration.RemoveFpgaCommand(cmd);
            UpdateFpgaIoFilesConfig(_currentPecTarget);
        }

        private void ButtonUpdateIoFpgaClick(object sender, EventArgs e)
        {
            UpdateFpgaFile(_fpgaIoFilesGridView);
            UpdateFpgaIoFilesConfig(_currentPecTarget);
        }

        private void ButtonAddRemoteFpgaClick(object sender, EventArgs e)
        {
            AddFpgaFile(FpgaTargetType.Remote);
        }

        private void ButtonDeleteRemoteFpgaClick(object sender, EventArgs e)
        {
            if (_fpgaRemoteFilesGridView.GridView.CurrentCell == null)
            {
                return;
            }

            int currentRowIndex = _fpgaRemoteFilesGridView.GridView.CurrentCell.RowIndex;
            var rowToRemove = _fpgaRemoteFilesGridView.GridView.Rows[currentRowIndex];
            // Same sequence as IO: flash file, then command, then refresh.
            var filePath = ConfigFlashPath + rowToRemove.Cells["File"].Value;
            _currentPecTarget.RemoveFile(filePath);
            var rowView = (DataRowView)rowToRemove.DataBoundItem;
            var cmd = _fpgaRemoteFilesGridView.CommandsByDataRow[rowView.Row];
            CurrentFpgaConfiguration.RemoveFpgaCommand(cmd);
            UpdateFpgaRemoteFilesConfig(_currentPecTarget);
        }

        private void ButtonUpdateRemoteFpgaClick(object sender, EventArgs e)
        {
            UpdateFpgaFile(_fpgaRemoteFilesGridView);
            UpdateFpgaRemoteFilesConfig(_currentPecTarget);
        }

        private void AddFpgaFile(FpgaTargetType fpgaTargetType)
        {
            // The filter is reset on every add because the dialog is shared; PM uses the resource
            // filter, while Remote and IO replace it with their own extensions.
            _fpgaFileDialog.InitialDirectory = _fpgaFileDialog.Tag as string;
            _fpgaFileDialog.Filter = Properties.Resources.FPGA_files_Filter;

            if (fpgaTargetType == FpgaTargetType.Remote)
            {
                _fpgaFileDialog.Filter = "FPGA files (*.fpf;*.fpz)|*.fpf;*.fpz|All files (*.*)|*.*";
            }
            
            if (fpgaTargetType == FpgaTargetType.IO)
            {
                _fpgaFileDialog.Filter = "FPGA files (*.tar;*.tgz)|*.tar;*.tgz|All files (*.*)|*.*";
            }

            if (_fpgaFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Remembering the folder of this file makes the next opening start there.
            _fpgaFileDialog.Tag = Path.GetDirectoryName(Path.GetFullPath(_fpgaFileDialog.FileName));

            var uploadFilePath = _fpgaFileDialog.FileName;
            // Duplicates are checked by file stem against all four extensions, so picking
            // "board.tar" is refused if "board.fpz", "board.fpf", "board.tar" or "board.tgz" is
            // already listed.
            var commonFileName = Path.GetFileNameWithoutExtension(uploadFilePath);
            var resultFpfFileName = ConfigFlashPath + commonFileName + ".fpf";
            var resultFpzFileName = ConfigFlashPath + commonFileName + ".fpz";
            var resultTarFileName = ConfigFlashPath + commonFileName + ".tar";
            var resultTgzFileName = ConfigFlashPath + commonFileName + ".tgz";

            var fileEntry = CurrentFpgaConfiguration.FindInFileList(resultFpzFileName);
            
            if (fileEntry == null)
            {
                fileEntry = CurrentFpgaConfiguration.FindInFileList(resultFpfFileName);
            }

            if (fileEntry == null)
            {
                fileEntry = CurrentFpgaConfiguration.FindInFileList(resultTarFileName);
            }

            if (fileEntry == null)
            {
                fileEntry = CurrentFpgaConfiguration.FindInFileList(resultTgzFileName);
            }

            string resultFileName;

            // .tar and .tgz uploads are stored as .tgz and anything else as .fpz; for example,
            // "C:\img\board.fpf" becomes "/flash/sys/config/board.fpz".
            if (Path.GetExtension(uploadFilePath).ToLower() == ".tar" || Path.GetExtension(uploadFilePath).ToLower() == ".tgz")
            {
                resultFileName = resultTgzFileName;
            }
            else
            {
                resultFileName = resultFpzFileName;
            }

            var removed = (fileEntry != null);

            if(removed)
            {
                // An entry marked FileAction.Remove counts as a duplicate as well, so the pending
                // removal must be stored before the same name can be added again.
                var message = fileEntry.FileAction == FileAction.Remove ?
                    "File selected for deleting.\nStore configuration before adding new file." :
                    "File already exists.\nUse Update button if you would like to download a new version.";

                ShowError(message);
                return;
            }

            // The command is inserted before the upload is queued, so the configuration already
            // names the file when the target receives it.
            switch (fpgaTargetType)
            {
                case FpgaTargetType.PM:
                    CurrentFpgaConfiguration.InsertFpgaPmCommand(resultFileName);
                    break;

                case FpgaTargetType.IO:
                    CurrentFpgaConfiguration.InsertFpgaIoCommand(resultFileName);
                    break;
                
                case FpgaTargetType.Remote:
                    CurrentFpgaConfiguration.InsertFpgaRemoteCommand(resultFileName);
                    break;
            }

            // The flag is true only for .fpf or .tar picks; an upload already named .fpz or .tgz
            // passes false.
            var isCompilable = Path.GetExtension(uploadFilePath).ToLower() == ".fpf" ||
                                Path.GetExtension(uploadFilePath).ToLower() == ".tar";

            _currentPecTarget.AddFpgaFile(_fpgaFileDialog.FileName, resultFileName, isCompilable);

            // Only the grid of the type just changed is refreshed.
            switch (fpgaTargetType)
            {
                case FpgaTargetType.PM:
                    UpdateFpgaPmFilesConfig(_currentPecTarget);
                    break;

                case FpgaTargetType.IO:
                    UpdateFpgaIoFilesConfig(_currentPecTarget);
                    break;

                case FpgaTargetType.Remote:
                    UpdateFpgaRemoteFilesConfig(_currentPecTarget);
                    break;
            }
        }

        private void ShowError(string message)
        {
            MessageBox.Show(message, @"File error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void UpdateFpgaFile(FpgaFilesDataGridView gridView)
        {
            // Update works on the selected row and keeps that row's file name wherever it can.
            if (gridView.GridView.CurrentCell == null)
            {
                return;
            }

            int currentRowIndex = gridView.GridView.CurrentCell.RowIndex;
            var rowToUpdate = gridView.GridView.Rows[currentRowIndex];
            // The filter is not set here, so the dialog keeps the filter from its last use.
            _fpgaFileDialog.InitialDirectory = _fpgaFileDialog.Tag as string;


            if(_fpgaFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            _fpgaFileDialog.Tag = Path.GetDirectoryName(Path.GetFullPath(_fpgaFileDialog.FileName));
            var uploadFilePath = _fpgaFileDialog.FileName;

            // The File cell holds a bare name, so the full flash path is rebuilt from the prefix.
            var commonName = rowToUpdate.Cells["File"].Value as string;
            var resultFileName = string.Concat(ConfigFlashPath, commonName);

            // A name whose extension ends in "z" is overwritten in place under the same name. Any
            // other name is deleted from the target, renamed, and the row's command is pointed at
            // the new name. For example, row "board.fpf" with a .tar upload becomes "board.tgz",
            // and with any other upload it becomes "board.fpz".
            if (!Path.GetExtension(resultFileName).EndsWith("z"))
            {
                //remove unzipped file from target
                _currentPecTarget.RemoveFile(resultFileName);

                if (Path.GetExtension(uploadFilePath).ToLower() == ".tar")
                {
                    resultFileName = Path.ChangeExtension(resultFileName, ".tgz");
                }
                else
                {
                    resultFileName = Path.ChangeExtension(resultFileName, ".fpz");
                }

                var rowView = (DataRowView)rowToUpdate.DataBoundItem;
                var cmd = gridView.CommandsByDataRow[rowView.Row];
                CurrentFpgaConfiguration.ChangeFileOfFpgaCommand(cmd, resultFileName);
            }

            // Same rule as in AddFpgaFile: only .fpf and .tar picks set the flag.
            var isCompilable = Path.GetExtension(uploadFilePath).ToLower() == ".fpf" ||
                               Path.GetExtension(uploadFilePath).ToLower() == ".tar";

            _currentPecTarget.AddFpgaFile(_fpgaFileDialog.FileName, resultFileName, isCompilable);
        }

        private void FpgaConfigUserControl_SizeChanged(object sender, EventArgs e)
        {
            RecalculatePanelDimensions();
        }

        private void RecalculatePanelDimensions()
        {
            var height = panHost.Height;
            // Splits the host height evenly among the four group boxes after subtracting three
            // splitter heights, using integer division; a 600-pixel host with 3-pixel splitters
            // gives (600 - 9) / 4 = 147 for each.
            var sh = (height - splitter1.Height * 3) / 4; //3 for 3 splitters, 4 for 4 groupboxes

            float dpiY;

            // The vertical DPI over 96 scales the 90-pixel minimum, so at 144 DPI the factor is
            // 1.5 and the minimum height is 135.
            using (var graphics = CreateGraphics())
            {
                dpiY = graphics.DpiY / 96;
            }

            groupBoxFpgaConfigItems.Height = sh;
            groupBoxIoFpga.Height = sh;
            groupBoxPmFpga.Height = sh;
            groupBoxRemoteFpga.Height = sh;

            var minSize = new System.Drawing.Size(0, Convert.ToInt32(90 * dpiY));

            groupBoxFpgaConfigItems.MinimumSize = minSize;
            groupBoxIoFpga.MinimumSize = minSize;
            groupBoxPmFpga.MinimumSize = minSize;
            groupBoxRemoteFpga.MinimumSize = minSize;
        }

        private void FpgaConfigUserControl_Load(System.Object sender, System.EventArgs e)
        {
            // Also runs on load, because SizeChanged may not fire before the first layout.
            RecalculatePanelDimensions();
        }

    }
}
