/*
 * Checks a snapshot against a target device, then writes the snapshot's values to that device. The
 * constructor runs a worker inside a progress dialog. That worker builds the importer, collects
 * the invalid items and subscribes to the importer's events. InitControl relies on that state to
 * fill the version and mismatch fields, set their status images and decide whether OK is enabled.
 * OK asks for confirmation, locks both buttons and starts the asynchronous import. Importer events
 * are routed back to the UI thread, where they update progress, collect failed writes and close
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;
using CommonResources = DRAVEVIO.CT.Common.WinForms.Parameters.Properties.CommonResources;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Resx;
using RENLEZA.Win.UI.TouchPanel.Controls;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinProgressBar;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
	internal class SnapshotImportDialog : SnapshotImportDialogBase
	{
		System.ComponentModel.IContainer components;
		UltraLabel lblRemainingItemsStatus;
		UltraProgressBar progressBar;
		UltraLabel lblTitle;
		PanelTextBox txtApplicationName;
		PanelTextBox txtAppVersionSnapshot;
		PanelTextBox txtAppVersionDevice;
		PanelTextBox txtUnknownDataPoints;
		PanelTextBox txtDataTypeMismatch;
		UltraLabel lblValidationStatus;
		UltraButton btnOk;
		UltraButton btnCancel;
		PanelTextBox txtDifferentDataPointValues;

		/// <summary>
		/// Used only when the importer reports a cancelled import, to log the exception with the
		/// file and device names.
		/// </summary>
		private CTLog _logger = CTLog.Instance;

		#region Constructors

		/// <summary>
		/// Create <see cref="SnapshotImportDialog"/> object.
		/// </summary>
		/// <param name="sourceData">
		/// Source data to import.
		/// </param>
		/// <param name="targetDevice">
		/// Device where source data should be imported to.
		/// </param>
		/// <param name="appEnvironmentSettings">
		/// Environment settings interface.
		/// </param>
		public SnapshotImportDialog(SnapshotDataProvider sourceData, IDeviceManager targetDevice, AppEnvironmentSettingsProvider appEnvironmentSettings)
			: base(sourceData, targetDevice, appEnvironmentSettings)
		{
			// Must run first, because the next line reads the designer text of the label.
			InitializeComponent();

			// The designer text of the label is a format pattern for the remaining count. It is
			// saved here because ShowProgress and BtnOkClick later overwrite the label's Text with
			// formatted values.
			ProgressPattern = lblRemainingItemsStatus.Text;
			 
			using (var ProgressDialog = new CTProgressDialog())
			{
				ProgressDialog.EnableCancellation = false;
				ProgressDialog.SetDialogImage(DialogImage.SnapshotImport);
				ProgressDialog.ProgressMessage = Strings.ImportWaitMessage;
				ProgressDialog.AutoIncrementInterval = 200;

				var param = new List<Object>(2) { sourceData, targetDevice };

				// The handler is attached only around this RunWorkerThread call and removed right
				// after it.
				ProgressDialog.WorkerThreadStarted += CreateSnapshotImporter;
				ProgressDialog.RunWorkerThread(param);
				ProgressDialog.WorkerThreadStarted -= CreateSnapshotImporter;
			}
		}

		/// <summary>
		/// Runs as the progress dialog's worker. It creates the importer from the snapshot provider
		/// and the target device's data provider, then wires its four events to this dialog.
		/// </summary>
		private void CreateSnapshotImporter(object sender, DoWorkEventArgs e)
		{
			Importer = new SnapshotImporter(SourceDataProvider, TargetDeviceManager.DataProvider);
			// Each pair holds a target descriptor in Second, which is null when the device has no
			// matching data point. ValidateImportEnabled and the mismatch dialogs read this list.
			InvalidItems = Importer.ValidateTargetItems();

			Importer.ImportCancelled += OnImportCancelled;
			Importer.ItemImported += OnItemImported;
			Importer.ImportCompleted += OnImportCompleted;
			Importer.WriteFailed += OnWriteFailed;
		}

		#endregion

		#region Override methods

		/// <summary>
		/// Initializes control
		/// </summary>
		protected override void InitControl()
		{
			base.InitControl();

			// Both infos are kept for ShowAppVersionDevice, which compares the two versions again
			// when the button is clicked.
			SourceInfo = SourceDataProvider.Reader.GetDeviceInformation();
			TargetInfo = TargetDeviceManager.GetDeviceInformation();

			// The resource text is a format pattern, so formatting it in place only works once; a
			// second call would find no placeholder.
			lblTitle.Text = string.Format(lblTitle.Text, TargetInfo.DeviceName);

			txtApplicationName.Text = TargetInfo.ApplicationName;

			LeadingZeroesLeavingVersion sourceVersion = SourceInfo.ApplicationVersion;
			LeadingZeroesLeavingVersion targetVersion = TargetInfo.ApplicationVersion;
			
			txtAppVersionSnapshot.Text = sourceVersion.ToString();
			txtAppVersionDevice.Text = targetVersion.ToString();

			// The designer sets a green image; any version difference turns the device version
			// yellow.
			if (!sourceVersion.Equals(targetVersion))
			{
				txtAppVersionDevice.EditorButtonImage = Resources.LedYellow;
			}

			bool importEnabled = ValidateImportEnabled(sourceVersion, targetVersion);
			ShowOverallStatus(importEnabled);

			btnOk.Enabled = importEnabled;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Sorts the invalid items into two counts. Items with no target descriptor count as
		/// unknown data points; all others count as type mismatches. Type mismatches only raise a
		/// warning. Unknown data points block the import only when both versions are equal. For
		/// example, 3 invalid items with 1 null target and equal versions give 2 mismatches and 1
		/// unknown, a red LED and false.
		/// </summary>
		bool ValidateImportEnabled(LeadingZeroesLeavingVersion sourceVersion, LeadingZeroesLeavingVersion targetVersion)
		{
			bool importEnabled = true;

			int dataTypesMismatch = 0;
			int unknownDataPoints = 0;
			
			foreach (Pair<IDataPointDescriptor, IDataPointDescriptor> pair in InvalidItems)
			{
				IDataPointDescriptor targetDescriptor = pair.Second;
				if (targetDescriptor == null)
				{
					unknownDataPoints++;
				}
				else
				{
					dataTypesMismatch++;
				}
			}

			// The field texts are patterns that are formatted in place. The raw counts go into
			// Tag, because the editor button handlers cast Tag back to int.
			txtDataTypeMismatch.Text = string.Format(txtDataTypeMismatch.Text, dataTypesMismatch);
			txtUnknownDataPoints.Text = string.Format(txtUnknownDataPoints.Text, unknownDataPoints);
			// The pattern takes three values from the importer: total, read-only and writable
			// counts of differing values.
			txtDifferentDataPointValues.Text = string.Format(txtDifferentDataPointValues.Text, Importer.DifferentValueItemsCount, Importer.DifferentReadOnlyValueItemsCount, Importer.DifferentWritableValueItemsCount);

			txtDataTypeMismatch.Tag = dataTypesMismatch;
			txtUnknownDataPoints.Tag = unknownDataPoints;

			if (dataTypesMismatch > 0)
			{
				txtDataTypeMismatch.EditorButtonImage = Resources.LedYellow;
			}

			if (unknownDataPoints > 0)
			{
				if (sourceVersion.Equals(targetVersion))
				{
					importEnabled = false;
					txtUnknownDataPoints.EditorButtonImage = Resources.LedRed;
					// Also marks the device version field invalid, because equal versions with
					// unknown points means the snapshot does not fit.
					txtAppVersionDevice.IsValid = false;
				}
				else
				{
					txtUnknownDataPoints.EditorButtonImage = Resources.LedYellow;
				}
			}

			return importEnabled;
		}

		void ShowOverallStatus(bool importEnabled)
		{
			// Disabled means incompatible. If enabled, an empty InvalidItems list means
			// compatible; anything else, for example 2 type mismatches, means partially
			// compatible.
			string status = !importEnabled ? Strings.SnapshotIncompatible : (InvalidItems.Count == 0 ? Strings.SnapshotCompatible : Strings.SnapshotPartiallyCompatible);

			lblValidationStatus.Text = string.Format(lblValidationStatus.Text, status);
		}

		/// <summary>
		/// Nothing happens unless the user answers Yes. After that, OK and Cancel stay disabled
		/// until the importer reports completion or cancellation.
		/// </summary>
		void BtnOkClick(object sender, EventArgs e)

		{
			string confirm = CommonResources.Warning_ConfirmSnapshotTransfer;
			confirm = string.Format(confirm, TargetDeviceManager.DeviceName);
			if (Dialogs.ShowYesNo(confirm, MessageBoxIcon.Warning) != DialogResult.Yes)
			{
				return;
			}

			// lock the input while importing data.
			btnCancel.Enabled = false;
			btnOk.Enabled = false;

			// The maximum is the total item count, so ShowProgress can derive progress as Maximum
			// minus RemainingItems.
			progressBar.Maximum = Importer.TotalItems;
			progressBar.Visible = true;
			lblRemainingItemsStatus.Visible = true;

			lblRemainingItemsStatus.Text = string.Format(ProgressPattern, Importer.RemainingItems);

			// SelectedDp holds the ids checked in the different-values dialog; it stays unset
			// unless that dialog was confirmed.
			Importer.RunUpdateAsync(SelectedDp);
		}

		private void OnImportCompleted(object sender, EventArgs e)
		{
			// Since this event is run in a separate thread, marshal the call to the UI thread.
			BeginInvoke(new MethodInvoker(CompleteImport));
		}

		private void OnItemImported(object sender, SnapshotEventArgs e)
		{
			// Since this event is run in a separate thread, marshal the call to the UI thread.
			Invoke(new MethodInvoker(ShowProgress));
		}

		private void OnWriteFailed(object sender, DataRequestEventArgs e)
		{
			// Failures are only collected here; CompleteImport reports them once the import ends.
			WriteErrors.Add(e.RequestInfo);
		}

		private void OnImportCancelled(object sender, global::RENLEZA.Core.Platform.ExceptionEventArgs e)
		{
			// When called off the UI thread, the method re-invokes itself on the UI thread with
			// the same arguments and returns.
			if (InvokeRequired)
			{
				var method = new EventHandler<global::RENLEZA.Core.Platform.ExceptionEventArgs>(OnImportCancelled);
				Invoke(method, new object[] { sender, e });
				return;
			}

			string errorMessage = Strings.SnapshotImportException;
			errorMessage = string.Format(errorMessage, SourceDataProvider.Reader.FileName, TargetDeviceManager.DeviceName);
			_logger.Log(errorMessage, e.Exception);

			errorMessage = Strings.SnapshotImportExceptionUI;
			errorMessage = string.Format(errorMessage, e.Exception.Message);
			Dialogs.ShowError(errorMessage);

			// Closing with Cancel ends the dialog after the error box is shown.
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// For example, with Maximum 50 and 20 items remaining, the bar shows 30 and the label
		/// shows 20.
		/// </summary>
		void ShowProgress()
		{
			int remaining = Importer.RemainingItems;
			progressBar.Value = progressBar.Maximum - remaining;

			lblRemainingItemsStatus.Text = string.Format(ProgressPattern, remaining);
		}

		/// <summary>
		/// Every path closes with OK. This includes the case where the user skips the report or
		/// cancels the save dialog.
		/// </summary>
		void CompleteImport()
		{
			if (WriteErrors.Count > 0)
			{
				string message = Strings.SnapshortImportPartialSuccess;
				DialogResult result = Dialogs.ShowYesNo(message, MessageBoxIcon.Warning);

				if (result == DialogResult.Yes)
				{
					string filenamePattern = Strings.SnapshotWriterErrorsFile;
					// The timestamp uses the invariant locale. Characters that cannot appear in a
					// file name are then replaced with "-".
					string currentTimestamp = DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);
					filenamePattern = string.Format(filenamePattern, currentTimestamp);
					filenamePattern = FileUtil.RemoveInvalidChars(filenamePattern, "-");
					string fileName;
					using (SaveFileDialog saveFileDialog = new SaveFileDialog())
					{
						saveFileDialog.RestoreDirectory = true;
						saveFileDialog.DefaultExt = ".txt";
						saveFileDialog.Filter = "(*.txt)|*.txt";
						// The dialog starts in the export folder from the environment settings,
						// with a timestamped .txt name.
						saveFileDialog.InitialDirectory = _appEnvironmentSettings.GetExportFolder();
						saveFileDialog.FileName = filenamePattern;
						if (saveFileDialog.ShowDialog() != DialogResult.OK)
						{
							DialogResult = DialogResult.OK;
							return;
						}
						fileName = saveFileDialog.FileName;
					}

					ExportWriteErrors(fileName);
					// Once the report is written, its folder is opened in the file manager.
					FileUtil.OpenInFileManager(Path.GetDirectoryName(fileName));
				}

				DialogResult = DialogResult.OK;
			}
			else
			{
				Dialogs.ShowInformation(Strings.SnapshotImportSuccess);
				DialogResult = DialogResult.OK;
			}
		}

		#endregion

		private void TxtAppVersionDeviceEditorButtonClicked(object sender, EditorButtonEventArgs e)
		{
			ShowAppVersionDevice();
		}

		private void TxtDataTypeMismatchEditorButtonClicked(object sender, EditorButtonEventArgs e)
		{
			// Tag is set by ValidateImportEnabled, so it holds an int once InitControl has run.
			ShowDataTypeMismatch((int)txtDataTypeMismatch.Tag);
		}

		private void TxtUnknownDataPointsEditorButtonClicked(object sender, EditorButtonEventArgs e)
		{
			ShowUnknownDataPoints((int)txtUnknownDataPoints.Tag);
		}

		private void TxtDifferentDataPointValuesEditorButtonClicked(object sender, EditorButtonEventArgs e)
		{
			ShowDifferentDataPointValues();
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SnapshotImportDialog));
			this.lblRemainingItemsStatus = new UltraLabel();
			this.progressBar = new UltraProgressBar();
			this.lblTitle = new UltraLabel();
			this.txtUnknownDataPoints = new PanelTextBox();
			this.txtDataTypeMismatch = new PanelTextBox();
			this.txtAppVersionDevice = new PanelTextBox();
			this.txtAppVersionSnapshot = new PanelTextBox();
			this.txtApplicationName = new PanelTextBox();
			this.lblValidationStatus = new UltraLabel();
			this.btnOk = new UltraButton();
			this.btnCancel = new UltraButton();
			this.txtDifferentDataPointValues = new PanelTextBox();			
			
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
			// lblTitle
			//
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			//
			// txtUnknownDataPoints
			//
			resources.ApplyResources(this.txtUnknownDataPoints, "txtUnknownDataPoints");
			this.txtUnknownDataPoints.EditorButtonImage = Resources.LedGreen;
			this.txtUnknownDataPoints.Name = "txtUnknownDataPoints";
			this.txtUnknownDataPoints.EditorButtonClicked += TxtUnknownDataPointsEditorButtonClicked;
			//
			// txtDataTypeMismatch
			//
			resources.ApplyResources(this.txtDataTypeMismatch, "txtDataTypeMismatch");
			this.txtDataTypeMismatch.EditorButtonImage = Resources.LedGreen;
			this.txtDataTypeMismatch.Name = "txtDataTypeMismatch";
			this.txtDataTypeMismatch.EditorButtonClicked += TxtDataTypeMismatchEditorButtonClicked;
			//
			// txtAppVersionDevice
			//
			resources.ApplyResources(this.txtAppVersionDevice, "txtAppVersionDevice");
			this.txtAppVersionDevice.EditorButtonImage = Resources.LedGreen;
			this.txtAppVersionDevice.Name = "txtAppVersionDevice";
			this.txtAppVersionDevice.EditorButtonClicked += TxtAppVersionDeviceEditorButtonClicked;
			//
			// txtAppVersionSnapshot
			//
			resources.ApplyResources(this.txtAppVersionSnapshot, "txtAppVersionSnapshot");
			this.txtAppVersionSnapshot.Name = "txtAppVersionSnapshot";
			//
			// txtApplicationName
			//
			resources.ApplyResources(this.txtApplicationName, "txtApplicationName");
			this.txtApplicationName.Name = "txtApplicationName";
			//
			// lblValidationStatus
			//
			resources.ApplyResources(this.lblValidationStatus, "lblValidationStatus");
			this.lblValidationStatus.Name = "lblValidationStatus";
			//
			// btnOk
			//
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += BtnOkClick;
			//
			// btnCancel
			//
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			//
			// txtDifferentDataPointValues
			//
			this.txtDifferentDataPointValues.EditorButtonImage = Resources.LedGreen;
			resources.ApplyResources(this.txtDifferentDataPointValues, "txtDifferentDataPointValues");
			this.txtDifferentDataPointValues.Name = "txtDifferentDataPointValues";
			this.txtDifferentDataPointValues.EditorButtonClicked += TxtDifferentDataPointValuesEditorButtonClicked;
			//
			// SnapshotImportDialog
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.txtDifferentDataPointValues);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblValidationStatus);
			this.Controls.Add(this.txtUnknownDataPoints);
			this.Controls.Add(this.txtDataTypeMismatch);
			this.Controls.Add(this.txtAppVersionDevice);
			this.Controls.Add(this.txtAppVersionSnapshot);
			this.Controls.Add(this.txtApplicationName);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblRemainingItemsStatus);
			this.Controls.Add(this.progressBar);
			this.Name = "SnapshotImportDialog";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
