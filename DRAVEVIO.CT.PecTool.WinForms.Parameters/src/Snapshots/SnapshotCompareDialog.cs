/*
 * Compares two snapshot data providers with each other and, when a target device with a data
 * provider is given, with that device, then shows how compatible they are and can write the
 * snapshot to the device. The constructor builds a SnapshotComparer on a progress-dialog worker
 * thread and subscribes to its import events. InitControl turns the comparer's validation lists
 * into counts, LED images and status texts, and decides whether OK is enabled. OK starts the
 * comparer's asynchronous update. Its progress, cancel and completion events are marshalled back
 * to the UI thread, and write failures are collected so they can be saved to a text file at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.CT.Common.WinForms.Parameters;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Resx;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinProgressBar;
using ProgressBar = Infragistics.Win.UltraWinProgressBar.UltraProgressBar;
using TextBox = RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    /// <summary>
    /// View to show source difference.
    /// </summary>
    internal class SnapshotCompareDialog : CTDialog
    {
        #region Data members

        /// <summary>
        /// Snapshot 1 is the reference side: its file name appears in the log text, and it is
        /// passed to every mismatch dialog and compared against the target's application name.
        /// </summary>
        private readonly SnapshotDataProvider _snapshotData1;
        private readonly SnapshotDataProvider _snapshotData2;
        /// <summary>
        /// May be null, or may have a null DataProvider; either case leaves the target group and OK
        /// disabled.
        /// </summary>
        private readonly IDeviceManager _targetDevice;
        /// <summary>
        /// Set on the worker thread in the constructor; InitControl, the progress handlers and the
        /// value-difference dialog all read it afterwards.
        /// </summary>
        private global::RENLEZA.Framework.Plugins.Snapshots.SnapshotComparer _comparer;
        /// <summary>
        /// Pairs returned by ValidateItems: a pair whose Second is null counts as an unknown data
        /// point, and any other pair counts as a data type mismatch.
        /// </summary>
        private List<Pair<IDataPointDescriptor, IDataPointDescriptor>> _invalidItems;
        /// <summary>
        /// Filled only when the target has a DataProvider; otherwise it stays null and the target
        /// code paths that read it are skipped.
        /// </summary>
        private List<Pair<IDataPointDescriptor, IDataPointDescriptor>> _invalidTargetItems;
        /// <summary>
        /// Collected by OnWriteFailed during the update and read by CompleteImport to decide
        /// between the success message and the export prompt.
        /// </summary>
        private readonly List<DataRequestInfo> _writeErrors = new List<DataRequestInfo>();
        private CTLog _logger = CTLog.Instance;
        private IDeviceInformation _sourceInfo1;
        private IDeviceInformation _sourceInfo2;
        private IDeviceInformation _targetInfo;
        /// <summary>
        /// Designer text of the remaining-items label, kept as a format pattern that receives the
        /// count of items still to write.
        /// </summary>
        private readonly string _progressPattern;
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        #endregion

        #region Constructor

        public SnapshotCompareDialog(SnapshotDataProvider snapshotData1, SnapshotDataProvider snapshotData2, IDeviceManager targetDevice, AppEnvironmentSettingsProvider appEnvironmentSettings)
        {
            InitializeComponent();
            _snapshotData1 = snapshotData1;
            _snapshotData2 = snapshotData2;
            _targetDevice = targetDevice;
            _appEnvironmentSettings = appEnvironmentSettings;

            // Cancellation is disabled, so the comparer is always built before construction
            // finishes; the handler is detached once RunWorkerThread returns, and InitControl
            // relies on _comparer and _invalidItems being set by then.
            using (var progress = new CTProgressDialog { EnableCancellation = false, ProgressMessage = Strings.CompareWaitMessage, AutoIncrementInterval = 200 })
            {
                progress.SetDialogImage(DialogImage.MsgInformation);
                var argument = new List<object> { snapshotData1, snapshotData2 };
                progress.WorkerThreadStarted += CreateSnapshotComparer;
                progress.RunWorkerThread(argument);
                progress.WorkerThreadStarted -= CreateSnapshotComparer;
            }
            
            // Read after InitializeComponent, while the label still holds its resource pattern;
            // BtnOkClick and ShowProgress later overwrite the label with formatted text.
            _progressPattern = lblRemainingItemsStatus.Text;
        }

        /// <summary>
        /// Runs on the progress dialog's worker thread. Without a usable target, the comparer
        /// receives null as its data provider and target validation is not run.
        /// </summary>
        private void CreateSnapshotComparer(object sender, DoWorkEventArgs e)
        {
            if (_targetDevice == null || _targetDevice.DataProvider == null)
            {
                _comparer = new global::RENLEZA.Framework.Plugins.Snapshots.SnapshotComparer(_snapshotData1, _snapshotData2, null);
            }
            else
            {
                _comparer = new global::RENLEZA.Framework.Plugins.Snapshots.SnapshotComparer(_snapshotData1, _snapshotData2, _targetDevice.DataProvider);
                _invalidTargetItems = _comparer.ValidateTargetItems();
            }
            _invalidItems = _comparer.ValidateItems();

            // The handlers are attached here so they are in place before BtnOkClick can start an
            // update.
            _comparer.ImportCancelled += OnImportCancelled;
            _comparer.ItemImported += OnItemImported;
            _comparer.ImportCompleted += OnImportCompleted;
            _comparer.WriteFailed += OnWriteFailed;
        }

        #endregion

        #region Base class overrides

        protected override void InitControl()
        {
            base.InitControl();

            // Each snapshot reader's device information supplies the application names and
            // versions compared below.
            _sourceInfo1 = _snapshotData1.Reader.GetDeviceInformation();
            _sourceInfo2 = _snapshotData2.Reader.GetDeviceInformation();

            
            if (_targetDevice != null)
            {
                _targetInfo = _targetDevice.GetDeviceInformation();
            }

            //First part target info to be filled
            lblSnapshot1Title.Text = string.Format(lblSnapshot1Title.Text, _snapshotData1.Reader.FileName);
            // The title labels' designer texts serve as format patterns, and the formatted result
            // replaces them.
            lblSnapshot2Title.Text = string.Format(lblSnapshot2Title.Text, _snapshotData2.Reader.FileName);
            txtApplicationNameSnapshot1.Text = _sourceInfo1.ApplicationName;
            txtApplicationNameSnapshot2.Text = _sourceInfo2.ApplicationName;
            var sourceVersion1 = _sourceInfo1.ApplicationVersion;
            var sourceVersion2 = _sourceInfo2.ApplicationVersion;
            txtAppVersionSnapshot1.Text = sourceVersion1.ToString();
            txtAppVersionSnapshot2.Text = sourceVersion2.ToString();
            // A name mismatch between the snapshots only marks snapshot 2 with a red LED and as
            // invalid; it does not change importEnabled.
            if (_sourceInfo1.ApplicationName != _sourceInfo2.ApplicationName)
            {
                txtAppVersionSnapshot2.EditorButtonImage = Resources.LedRed;
                txtApplicationNameSnapshot2.IsValid = false;
            }
            // The snapshot-to-snapshot result only sets the overall status label; OK is decided
            // later by the target check alone.
            bool importEnabled = ValidateImportEnabled(sourceVersion1, sourceVersion2);
            ShowOverallStatus(importEnabled);

            // With no target, the status label's pattern gets an empty device name plus
            // NoConnectedTarget, and the method returns before _targetInfo or _invalidTargetItems
            // are read.
            if (_targetDevice == null || _targetDevice.DataProvider == null) //No target selected
            {
                lblTargetValidationStatus.Text = string.Format(lblTargetValidationStatus.Text, string.Empty, Strings.NoConnectedTarget);
                targetGroup.Enabled = false;
                btnOk.Enabled = false;
                return;
            }

            //Second part target info to be filled
            txtApplicationNameTarget.Text = _targetInfo.ApplicationName;
            // The target's name is compared with snapshot 1's, so snapshot 2 plays no part in the
            // target check.
            var targetVersion = _targetInfo.ApplicationVersion;
            txtAppVersionTarget.Text = targetVersion.ToString();
            if (_sourceInfo1.ApplicationName != _targetInfo.ApplicationName)
            {
                txtAppVersionTarget.EditorButtonImage = Resources.LedRed;
                txtApplicationNameTarget.IsValid = false;
            }

            // importEnabled is overwritten here, so OK is enabled only when the target validation
            // allows import.
            importEnabled = ValidateTargetImportEnabled(sourceVersion1, targetVersion);
            ShowTargetOverallStatus(importEnabled);
            btnOk.Enabled = importEnabled;
        }

        /// <summary>
        /// Splits _invalidItems into counts. For example, three pairs, one with a null Second, give
        /// unknownCount 1 and invalidCount 2. The counts go into the text patterns and into each
        /// box's Tag for the editor-button handlers.
        /// </summary>
        private bool ValidateImportEnabled(LeadingZeroesLeavingVersion sourceVersion1, LeadingZeroesLeavingVersion sourceVersion2)
        {
            bool importEnabled = true;

            int invalidCount = 0;
            int unknownCount = 0;
            foreach (var pair in _invalidItems)
            {
                if (pair.Second == null)
                {
                    unknownCount++;
                }
                else
                {
                    invalidCount++;
                }
            }

            txtDataTypeMismatch.Text = string.Format(txtDataTypeMismatch.Text, invalidCount);
            txtUnknownDataPoints.Text = string.Format(txtUnknownDataPoints.Text, unknownCount);

            // This pattern takes three values: the total count of differing values, then the
            // read-only and the writable counts.
            txtDifferentDataPointValues.Text = string.Format(txtDifferentDataPointValues.Text, _comparer.DifferentValueItems.Count, _comparer.DifferentReadOnlyValueItems.Count, _comparer.DifferentWritableValueItems.Count);
           
            txtDataTypeMismatch.Tag = invalidCount;
            txtUnknownDataPoints.Tag = unknownCount;
            txtDifferentDataPointValues.Tag = _comparer.DifferentValueItems.Count;

            if (invalidCount > 0)
            {
                txtDataTypeMismatch.EditorButtonImage = Resources.LedYellow;
            }

            if (unknownCount > 0)
            {
                // Unknown data points between snapshots with equal versions block import and show
                // red. With different versions they only show yellow and mark snapshot 2's version
                // as invalid.
                if (sourceVersion1.Equals(sourceVersion2))
                {
                    importEnabled = false;
                    txtUnknownDataPoints.EditorButtonImage = Resources.LedRed;
                }
                else
                {
                    txtUnknownDataPoints.EditorButtonImage = Resources.LedYellow;
                    txtAppVersionSnapshot2.IsValid = false;
                }
            }

            return importEnabled;
        }

        /// <summary>
        /// If import is blocked, the status is incompatible. Otherwise it is compatible only when
        /// _invalidItems is empty, so any mismatch or unknown item that does not block import gives
        /// partially compatible.
        /// </summary>
        private void ShowOverallStatus(bool importEnabled)
        {
            string statusString;
            if (!importEnabled)
            {
                statusString = Strings.SnapshotIncompatible;
            }
            else
            {
                statusString = _invalidItems.Count == 0 ? Strings.SnapshotCompatible : Strings.SnapshotPartiallyCompatible;
            }
            lblValidationStatus.Text = string.Format(lblValidationStatus.Text, statusString);
        }

        /// <summary>
        /// Same counting and LED rules as ValidateImportEnabled, applied to _invalidTargetItems and
        /// to the target version. It is called only when the target has a DataProvider, so the list
        /// is not null.
        /// </summary>
        private bool ValidateTargetImportEnabled(LeadingZeroesLeavingVersion sourceVersion1, LeadingZeroesLeavingVersion targetVersion)
        {
            bool importEnabled = true;

            int invalidCount = 0;
            int unknownCount = 0;
            foreach (var pair in _invalidTargetItems)
            {
                if (pair.Second == null)
                {
                    unknownCount++;
                }
                else
                {
                    invalidCount++;
                }
            }

            txtDataTypeMismatchTarget.Text = string.Format(txtDataTypeMismatchTarget.Text, invalidCount);
            txtUnknownDataPointsTarget.Text = string.Format(txtUnknownDataPointsTarget.Text, unknownCount);
           
            txtDataTypeMismatchTarget.Tag = invalidCount;
            txtUnknownDataPointsTarget.Tag = unknownCount;

            if (invalidCount > 0)
            {
                txtDataTypeMismatchTarget.EditorButtonImage = Resources.LedYellow;
            }

            if (unknownCount > 0)
            {
                if (sourceVersion1.Equals(targetVersion))
                {
                    importEnabled = false;
                    txtUnknownDataPointsTarget.EditorButtonImage = Resources.LedRed;
                }
                else
                {
                    txtUnknownDataPointsTarget.EditorButtonImage = Resources.LedYellow;
                    txtAppVersionTarget.IsValid = false;
                }
            }

            return importEnabled;
        }

        private void ShowTargetOverallStatus(bool importEnabled)
        {
            string statusString;
            if (!importEnabled)
            {
                statusString = Strings.SnapshotIncompatible;
            }
            else
            {
                statusString = _invalidTargetItems.Count == 0 ? Strings.SnapshotCompatible : Strings.SnapshotPartiallyCompatible;
            }
            // The target label's pattern takes the device name first and the status second, the
            // same order the no-target branch in InitControl fills.
            lblTargetValidationStatus.Text = string.Format(lblTargetValidationStatus.Text, _targetDevice.DeviceName, statusString);
        }

        /// <summary>
        /// After the user confirms, both buttons are disabled. With ControlBox also off in the
        /// designer, the dialog cannot be closed while the update runs.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            if (_targetDevice == null)
            {
                return;
            }

            var confirmText = DRAVEVIO.CT.Common.WinForms.Parameters.Properties.CommonResources.Warning_ConfirmSnapshotTransfer;
            confirmText = string.Format(confirmText, _targetDevice.DeviceName);

            if (Dialogs.ShowYesNo(confirmText, MessageBoxIcon.Exclamation) != DialogResult.Yes)
            {
                return;
            }

            btnCancel.Enabled = false;
            btnOk.Enabled = false;

            // The bar's range is the comparer's total item count, and ShowProgress fills it as
            // RemainingItems falls.
            progressBar.Maximum = _comparer.TotalItems;
            progressBar.Visible = true;
            lblRemainingItemsStatus.Visible = true;
            lblRemainingItemsStatus.Text = string.Format(_progressPattern, _comparer.RemainingItems);

            // Returns without waiting; from here on the dialog is driven by the comparer's events.
            _comparer.RunUpdateAsync();
        }

        #endregion

        #region Private methods
        private void OnImportCompleted(object sender, EventArgs e)
        {
            // BeginInvoke posts CompleteImport to the UI thread without blocking the thread that
            // raised the event.
            BeginInvoke(new MethodInvoker(CompleteImport));
        }

        private void OnItemImported(object sender, SnapshotEventArgs e)
        {
            // Invoke blocks the raising thread until the progress bar and label are updated for
            // this item.
            Invoke(new MethodInvoker(ShowProgress));
        }

        private void OnWriteFailed(object sender, DataRequestEventArgs e)
        {
            // No marshalling is done here; the list is read only in CompleteImport, after the
            // update has completed.
            _writeErrors.Add(e.RequestInfo);
        }

        private void OnImportCancelled(object sender, ExceptionEventArgs e)
        {
            // When raised off the UI thread, the handler calls itself again through Invoke, so the
            // logging and error dialog below always run on the UI thread.
            if (InvokeRequired)
            {
                EventHandler<ExceptionEventArgs> asyncHandler = OnImportCancelled;
                this.Invoke(asyncHandler, new object[] { sender, e });
                return;
            }
            var logText = Strings.SnapshotImportException;
            logText = string.Format(logText, _snapshotData1.Reader.FileName, _targetDevice.DeviceName);
            _logger.Log(logText, e.Exception);
            var uiText = Strings.SnapshotImportExceptionUI;
            uiText = string.Format(uiText, e.Exception.Message);
            Dialogs.ShowError(uiText);
            // Setting DialogResult closes the modal dialog with Cancel after the exception has
            // been logged and shown.
            DialogResult = DialogResult.Cancel;
        }

        private void ShowProgress()
        {
            // The bar value is the number of items already handled: with TotalItems 50 and 20
            // remaining, the value is 30 and the label shows 20.
            int remainingItems = _comparer.RemainingItems;
            progressBar.Value = progressBar.Maximum - remainingItems;
            lblRemainingItemsStatus.Text = string.Format(_progressPattern, remainingItems);
        }

        private void CompleteImport()
        {
            // With any write error the user is asked whether to save the errors. Declining, or
            // cancelling the save dialog, still closes with OK.
            if (_writeErrors.Count > 0)
            {
                string message = Strings.SnapshortImportPartialSuccess;
                var result = Dialogs.ShowYesNo(message, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Yes)
                {
                    string fileNamePattern = Strings.SnapshotWriterErrorsFile;
                    // The default file name embeds the current time in invariant format;
                    // RemoveInvalidChars replaces characters not allowed in file names with "-".
                    string dateString = DateTimeUtil.FormatDateTimeString(DateTime.Now,
                                                     TargetLocale.Invariant);
                    fileNamePattern = string.Format(fileNamePattern, dateString);
                    fileNamePattern = FileUtil.RemoveInvalidChars(fileNamePattern, "-");
                    string writeErrorFileName;

                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        sfd.RestoreDirectory = true;
                        sfd.DefaultExt = ".txt";
                        sfd.Filter = "(*.txt)|*.txt";
                        sfd.InitialDirectory = _appEnvironmentSettings.GetExportFolder();
                        sfd.FileName = fileNamePattern;

                        if (sfd.ShowDialog() != DialogResult.OK)
                        {
                            DialogResult = DialogResult.OK;
                            return;
                        }

                        writeErrorFileName = sfd.FileName;
                    }
                    ExportWriteErrors(writeErrorFileName);
                    // After the file is written, its folder is opened in the file manager.
                    FileUtil.OpenInFileManager(Path.GetDirectoryName(writeErrorFileName));
                }
                DialogResult = DialogResult.OK;
            }
            else
            {
                Dialogs.ShowInformation(Strings.SnapshotImportSuccess);
                DialogResult = DialogResult.OK;
            }
        }

        private void ExportWriteErrors(string fileName)
        {
            // FileMode.Create replaces any existing file of that name.
            using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                var sw = new StreamWriter(fileStream);
                foreach (var error in _writeErrors)
                {
                    // Each failed request is written as its formatted status text followed by a
                    // separator line and blank lines.
                    sw.WriteLine(error.GetFormattedStatusString());
                    sw.WriteLine();
                    sw.WriteLine("******************************************");
                    sw.WriteLine();
                    sw.WriteLine();
                }
                // Close flushes the writer's buffer before the using block disposes the underlying
                // stream.
                sw.Close();
            }
        }

        private void txtDataTypeMismatch_EditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            // The count comes from the Tag set in ValidateImportEnabled. Zero shows an information
            // message; otherwise the mismatch dialog opens with the whole _invalidItems list.
            var invalidCount = (int) txtDataTypeMismatch.Tag;
            if (invalidCount == 0)
            {
                Dialogs.ShowInformation(Strings.AllDataTypesCompatibleInSnapshots);
            }
            else
            {
                using (SnapshotMismatchDialog invalidItemsDialog = new SnapshotMismatchDialog(_invalidItems,_snapshotData1, _appEnvironmentSettings))
                {
                    invalidItemsDialog.ShowDialog(this);
                }
            }
          
        }

        private void txtUnknownDataPoints_EditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            var unknownDataPoints = (int)txtUnknownDataPoints.Tag;
            if (unknownDataPoints == 0)
            {
                Dialogs.ShowInformation(Strings.NoUnknownDataPointsInSnapshots);
            }
            else
            {
                // The unknown-points button opens the same dialog with the same _invalidItems list
                // as the data-type button, so unknown and mismatched items appear together.
                using (SnapshotMismatchDialog invalidItemsDialog = new SnapshotMismatchDialog(_invalidItems, _snapshotData1, _appEnvironmentSettings))
                {
                    invalidItemsDialog.ShowDialog(this);
                }
            }
        }

        private void txtDifferentDataPointValues_EditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            var differentValues = (int)txtDifferentDataPointValues.Tag;
            if (differentValues == 0)
            {
                Dialogs.ShowInformation(Strings.NoDifferentDataPointVauesInSnapshots);
            }
            else 
            {
                // The value-difference dialog receives the whole comparer plus both snapshots, not
                // a prepared list.
                using (DpSnapshotMismatchDialog diffValuesDialog = new DpSnapshotMismatchDialog(_comparer, _snapshotData1, _snapshotData2, _appEnvironmentSettings))
                {
                    diffValuesDialog.ShowDialog(this);
                }
            }
        }

        private void txtDataTypeMismatchTarget_EditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            // These target buttons sit inside targetGroup, which InitControl disables when there
            // is no target, so their Tag has been set by ValidateTargetImportEnabled before they
            // can be clicked.
            var invalidCount = (int)txtDataTypeMismatchTarget.Tag;
            if (invalidCount == 0)
            {
                Dialogs.ShowInformation(Strings.AllDataTypesCompatible);
            }
            else
            {
                using (SnapshotMismatchDialog invalidItemsDialog = new SnapshotMismatchDialog(_invalidTargetItems, _snapshotData1, _appEnvironmentSettings))
                {
                    invalidItemsDialog.ShowDialog(this);
                }
            }

        }

        private void txtUnknownDataPointsTarget_EditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            var unknownDataPoints = (int)txtUnknownDataPointsTarget.Tag;
            if (unknownDataPoints == 0)
            {
                Dialogs.ShowInformation(Strings.NoUnknownDataPoints);
            }
            else
            {
                // Like the snapshot pair, both target buttons open the dialog with the full
                // _invalidTargetItems list.
                using (SnapshotMismatchDialog invalidItemsDialog = new SnapshotMismatchDialog(_invalidTargetItems, _snapshotData1, _appEnvironmentSettings))
                {
                    invalidItemsDialog.ShowDialog(this);
                }
            }
        }
        #endregion

        #region Designer code

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer container for components; disposed in Dispose together with the form.
        /// </summary>
        private IContainer components = null;
        private UltraLabel lblRemainingItemsStatus;
        private ProgressBar progressBar;
        private UltraLabel lblSnapshot1Title;
        private TextBox txtApplicationNameSnapshot1;
        private TextBox txtAppVersionSnapshot1;
        private TextBox txtUnknownDataPoints;
        private TextBox txtDataTypeMismatch;
        private UltraLabel lblValidationStatus;
        private TextBox txtAppVersionSnapshot2;
        private TextBox txtApplicationNameSnapshot2;
        private UltraLabel lblSnapshot2Title;
        private TextBox txtDifferentDataPointValues;
        private UltraGroupBox targetGroup;
        private UltraLabel lblTargetValidationStatus;
        private TextBox txtUnknownDataPointsTarget;
        private TextBox txtDataTypeMismatchTarget;
        private TextBox txtAppVersionTarget;
        private TextBox txtApplicationNameTarget;
        private UltraButton btnCancel;
        private UltraButton btnOk;

        /// <summary>
        /// Builds the controls. ApplyResources supplies their texts, including the format patterns
        /// that InitControl fills, and each count box starts with a green LED. btnCancel carries
        /// DialogResult.Cancel, while btnOk has none, so a successful run closes only through
        /// CompleteImport or OnImportCancelled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SnapshotCompareDialog));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.lblRemainingItemsStatus = new Infragistics.Win.Misc.UltraLabel();
            this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.lblSnapshot1Title = new Infragistics.Win.Misc.UltraLabel();
            this.txtUnknownDataPoints = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtDataTypeMismatch = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtAppVersionSnapshot1 = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtApplicationNameSnapshot1 = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.lblValidationStatus = new Infragistics.Win.Misc.UltraLabel();
            this.txtAppVersionSnapshot2 = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtApplicationNameSnapshot2 = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.lblSnapshot2Title = new Infragistics.Win.Misc.UltraLabel();
            this.txtDifferentDataPointValues = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.targetGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtAppVersionTarget = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtApplicationNameTarget = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.lblTargetValidationStatus = new Infragistics.Win.Misc.UltraLabel();
            this.txtUnknownDataPointsTarget = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtDataTypeMismatchTarget = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.targetGroup)).BeginInit();
            this.targetGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRemainingItemsStatus
            // 
            resources.ApplyResources(this.lblRemainingItemsStatus, "lblRemainingItemsStatus");
            this.lblRemainingItemsStatus.Name = "lblRemainingItemsStatus";
            //
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Segmented;
            this.progressBar.TextVisible = false;
            // 
            // lblSnapshot1Title
            // 
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.lblSnapshot1Title.Appearance = appearance1;
            resources.ApplyResources(this.lblSnapshot1Title, "lblSnapshot1Title");
            this.lblSnapshot1Title.Name = "lblSnapshot1Title";
            // 
            // txtUnknownDataPoints
            // 
            this.txtUnknownDataPoints.EditorButtonImage = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.LedGreen;
            resources.ApplyResources(this.txtUnknownDataPoints, "txtUnknownDataPoints");
            this.txtUnknownDataPoints.Name = "txtUnknownDataPoints";
            this.txtUnknownDataPoints.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtUnknownDataPoints_EditorButtonClicked);
            // 
            // txtDataTypeMismatch
            // 
            this.txtDataTypeMismatch.EditorButtonImage = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.LedGreen;
            resources.ApplyResources(this.txtDataTypeMismatch, "txtDataTypeMismatch");
            this.txtDataTypeMismatch.Name = "txtDataTypeMismatch";
            this.txtDataTypeMismatch.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtDataTypeMismatch_EditorButtonClicked);
            // 
            // txtAppVersionSnapshot1
            // 
            resources.ApplyResources(this.txtAppVersionSnapshot1, "txtAppVersionSnapshot1");
            this.txtAppVersionSnapshot1.Name = "txtAppVersionSnapshot1";
            // 
            // txtApplicationNameSnapshot1
            // 
            resources.ApplyResources(this.txtApplicationNameSnapshot1, "txtApplicationNameSnapshot1");
            this.txtApplicationNameSnapshot1.Name = "txtApplicationNameSnapshot1";
            // 
            // lblValidationStatus
            // 
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.lblValidationStatus.Appearance = appearance2;
            resources.ApplyResources(this.lblValidationStatus, "lblValidationStatus");
            this.lblValidationStatus.Name = "lblValidationStatus";
            // 
            // txtAppVersionSnapshot2
            // 
            resources.ApplyResources(this.txtAppVersionSnapshot2, "txtAppVersionSnapshot2");
            this.txtAppVersionSnapshot2.Name = "txtAppVersionSnapshot2";
            // 
            // txtApplicationNameSnapshot2
            // 
            resources.ApplyResources(this.txtApplicationNameSnapshot2, "txtApplicationNameSnapshot2");
            this.txtApplicationNameSnapshot2.Name = "txtApplicationNameSnapshot2";
            // 
            // lblSnapshot2Title
            // 
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "";
            this.lblSnapshot2Title.Appearance = appearance3;
            resources.ApplyResources(this.lblSnapshot2Title, "lblSnapshot2Title");
            this.lblSnapshot2Title.Name = "lblSnapshot2Title";
            // 
            // txtDifferentDataPointValues
            // 
            this.txtDifferentDataPointValues.EditorButtonImage = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.LedGreen;
            resources.ApplyResources(this.txtDifferentDataPointValues, "txtDifferentDataPointValues");
            this.txtDifferentDataPointValues.Name = "txtDifferentDataPointValues";
            this.txtDifferentDataPointValues.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtDifferentDataPointValues_EditorButtonClicked);
            // 
            // targetGroup
            // 
            this.targetGroup.Controls.Add(this.txtAppVersionTarget);
            this.targetGroup.Controls.Add(this.txtApplicationNameTarget);
            this.targetGroup.Controls.Add(this.lblTargetValidationStatus);
            this.targetGroup.Controls.Add(this.txtUnknownDataPointsTarget);
            this.targetGroup.Controls.Add(this.txtDataTypeMismatchTarget);
            resources.ApplyResources(this.targetGroup, "targetGroup");
            this.targetGroup.Name = "targetGroup";
            // 
            // txtAppVersionTarget
            // 
            resources.ApplyResources(this.txtAppVersionTarget, "txtAppVersionTarget");
            this.txtAppVersionTarget.Name = "txtAppVersionTarget";
            // 
            // txtApplicationNameTarget
            // 
            resources.ApplyResources(this.txtApplicationNameTarget, "txtApplicationNameTarget");
            this.txtApplicationNameTarget.Name = "txtApplicationNameTarget";
            // 
            // lblTargetValidationStatus
            // 
            appearance4.ForeColorDisabled = System.Drawing.Color.Black;
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "";
            this.lblTargetValidationStatus.Appearance = appearance4;
            resources.ApplyResources(this.lblTargetValidationStatus, "lblTargetValidationStatus");
            this.lblTargetValidationStatus.Name = "lblTargetValidationStatus";
            // 
            // txtUnknownDataPointsTarget
            // 
            this.txtUnknownDataPointsTarget.EditorButtonImage = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.LedGreen;
            resources.ApplyResources(this.txtUnknownDataPointsTarget, "txtUnknownDataPointsTarget");
            this.txtUnknownDataPointsTarget.Name = "txtUnknownDataPointsTarget";
            this.txtUnknownDataPointsTarget.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtUnknownDataPointsTarget_EditorButtonClicked);
            // 
            // txtDataTypeMismatchTarget
            // 
            this.txtDataTypeMismatchTarget.EditorButtonImage = global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources.LedGreen;
            resources.ApplyResources(this.txtDataTypeMismatchTarget, "txtDataTypeMismatchTarget");
            this.txtDataTypeMismatchTarget.Name = "txtDataTypeMismatchTarget";
            this.txtDataTypeMismatchTarget.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtDataTypeMismatchTarget_EditorButtonClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.targetGroup);
            this.Controls.Add(this.txtDifferentDataPointValues);
            this.Controls.Add(this.txtAppVersionSnapshot2);
            this.Controls.Add(this.txtApplicationNameSnapshot2);
            this.Controls.Add(this.lblSnapshot2Title);
            this.Controls.Add(this.lblValidationStatus);
            this.Controls.Add(this.txtUnknownDataPoints);
            this.Controls.Add(this.txtDataTypeMismatch);
            this.Controls.Add(this.txtAppVersionSnapshot1);
            this.Controls.Add(this.txtApplicationNameSnapshot1);
            this.Controls.Add(this.lblSnapshot1Title);
            this.Controls.Add(this.lblRemainingItemsStatus);
            this.Controls.Add(this.progressBar);
            this.Name = "SnapshotCompareDialog";
            ((System.ComponentModel.ISupportInitialize)(this.targetGroup)).EndInit();
            this.targetGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
