/*
 * Base dialog that holds the state shared by the snapshot import dialog. This includes the
 * importer, invalid item pairs, device infos, selected data point ids and collected write
 * failures. Its methods open detail dialogs for each validation field and write the failures to a
 * text file.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI;
using RENLEZA.Win.UI.Common;
using Infragistics.Win.Misc;
using System;
using System.Linq;
using RENLEZA.Core.Devices.DataAccess;
using System.IO;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
	internal class SnapshotImportDialogBase : CTDialog
	{
		protected readonly SnapshotDataProvider SourceDataProvider;
		protected readonly IDeviceManager TargetDeviceManager;
		protected readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;

		protected SnapshotImporter Importer;
		/// <summary>
		/// Pairs from the importer's validation. A null Second means the data point is unknown on
		/// the target.
		/// </summary>
		protected List<Pair<IDataPointDescriptor, IDataPointDescriptor>> InvalidItems;
		protected IDeviceInformation SourceInfo;
		protected IDeviceInformation TargetInfo;
		protected string ProgressPattern;
		/// <summary>
		/// Stays null until the user confirms the different-values dialog; it is then passed back
		/// into that dialog and to the import.
		/// </summary>
		protected List<int> SelectedDp;
		
		protected readonly List<DataRequestInfo> WriteErrors = new List<DataRequestInfo>();

		public SnapshotImportDialogBase()
		{

		}

		public SnapshotImportDialogBase(SnapshotDataProvider sourceData, IDeviceManager targetDevice, AppEnvironmentSettingsProvider appEnvironmentSettings) : this()
		{
			// Only the settings argument is checked; the other two are stored as given.
			if (appEnvironmentSettings == null)
				throw new ArgumentNullException("appEnvironmentSettings");

			SourceDataProvider = sourceData;
			TargetDeviceManager = targetDevice;
			_appEnvironmentSettings = appEnvironmentSettings;
		}

		/// <summary>
		/// With no differing values, the method shows a notice and returns. Otherwise it opens the
		/// mismatch dialog with the current selection. Any result other than Cancel replaces
		/// SelectedDp with the checked ids.
		/// </summary>
		protected void ShowDifferentDataPointValues()
		{
			if (Importer.DifferentValueItems.Count == 0)
			{
				Dialogs.ShowInformation(Strings.NoDifferentDataPointVauesInSnapshots);
				return;
			}

			using (var dlg = new DpTargetMismatchDialog(Importer, SelectedDp, _appEnvironmentSettings))
			{
				if (DialogResult.Cancel != dlg.ShowDialog(this))
				{
					SelectedDp = dlg.CheckedItemsDataPointsIds.ToList();
				}
			}
		}

		/// <summary>
		/// The count only decides whether a "none" notice is shown. Both this method and
		/// ShowDataTypeMismatch open the same dialog over the full InvalidItems list.
		/// </summary>
		protected void ShowUnknownDataPoints(int count)
		{
			if (count == 0)
			{
				Dialogs.ShowInformation(this, Strings.NoUnknownDataPoints);
				return;
			}

			using (var dlg = new SnapshotMismatchDialog(InvalidItems, SourceDataProvider, _appEnvironmentSettings))
			{
				dlg.ShowDialog(this);
			}
		}

		protected void ShowDataTypeMismatch(int count)
		{
			if (count == 0)
			{
				Dialogs.ShowInformation(this, Strings.AllDataTypesCompatible);
				return;
			}

			using (var dlg = new SnapshotMismatchDialog(InvalidItems, SourceDataProvider, _appEnvironmentSettings))
			{
				dlg.ShowDialog(this);
			}
		}

		protected void ShowAppVersionDevice()
		{
			if (SourceInfo.ApplicationVersion.Equals(TargetInfo.ApplicationVersion))
			{
				Dialogs.ShowInformation(this, Strings.EqualApplicationVersions);
			}
			else
			{
				Dialogs.ShowWarning(this, Strings.DifferentApplicationVersions);
			}
		}

		/// <summary>
		/// FileMode.Create replaces an existing file. Each failure's status text is followed by a
		/// blank line, a line of asterisks and two blank lines.
		/// </summary>
		protected void ExportWriteErrors(string fileName)
		{
			using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
			{
				var writer = new StreamWriter(fs);
				foreach (var item in WriteErrors)
				{
					writer.WriteLine(item.GetFormattedStatusString());
					writer.WriteLine();
					writer.WriteLine("******************************************");
					writer.WriteLine();
					writer.WriteLine();
				}

				// Closing the writer flushes the buffered text into the stream before it is
				// disposed.
				writer.Close();
			}
		}
	}
}
