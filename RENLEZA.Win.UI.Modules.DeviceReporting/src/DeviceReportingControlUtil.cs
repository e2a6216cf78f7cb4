/*
 * Static helpers that move device-reporting XML between memory and disk through Windows Forms file
 * dialogs, running the slow step on a progress dialog's worker thread. ExportXMl asks for a target
 * path and then saves the given document. ExportAllData first gathers data from all controllers
 * through a broadcasting reporter, waits for its DataFetched event, and only then asks where to
 * save. Import picks a file and loads it into a new document; each method returns null when the
 * user cancels.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.Plugins.DeviceReportingXml;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Modules.DeviceReporting.Properties;
using System.IO;
using System.Threading;
using RENLEZA.Core.Log;

namespace RENLEZA.Win.UI.Modules.DeviceReporting
{
	internal static class DeviceReportingControlUtil
	{
		/// <summary>
		/// The dialog is seeded with the full suggested path as file name and its directory part as
		/// starting folder; cancelling returns null before anything is written.
		/// </summary>
		public static string ExportXMl(string suggestedPath, XmlDocument xmlDocument)
		{
			using (var dialog = new SaveFileDialog
			{
				RestoreDirectory = true,
				DefaultExt = ".xml",
				Filter = @"XML files (*.xml)|*.xml|All files (*.*)|*.*",
				InitialDirectory = Path.GetDirectoryName(suggestedPath),
				FileName = suggestedPath
			})
			{
				if (dialog.ShowDialog() != DialogResult.OK) return null;
				suggestedPath = dialog.FileName;
			}

			using (var progressDialog = new CTProgressDialog{ProgressMessage = Resources.Status_XmlExportProgress})
			{
				// By this point the captured suggestedPath already holds the user's chosen file
				// name.
				progressDialog.WorkerThreadStarted += (c, e) => xmlDocument.Save(suggestedPath);
				progressDialog.RunWorkerThread();
			}

			return suggestedPath;
		}

		public static string ExportAllData(string suggestedPath, Lazy<RENLEZA.Framework.Plugins.Devices.IDeviceRegistry> deviceRegistry, Lazy<PECConfigurator.PecScanner.BL.IPecScanner> lazyPecScanner)
		{
			XmlDocument xmlWorkAllData = null;
			// Lets the worker thread block until the DataFetched handler has built the document.
			var waitForDataFetchedEvent = new ManualResetEvent(false);
			var broadcastDeviceReporter = new BroadcastingCompleteDeviceReporter(lazyPecScanner);

			broadcastDeviceReporter.Init(deviceRegistry);
			broadcastDeviceReporter.DataFetched += (sender, e) =>
			{
				xmlWorkAllData = ((CompleteDataReceivedEventArgs)e).Entries.ToXmlDocument();
				// Releases the worker waiting below.
				waitForDataFetchedEvent.Set();
			};

			using (var progressDialog = new CTProgressDialog{ ProgressMessage = Resources.Status_XmlAllDataExportProgress})
			{
				progressDialog.WorkerThreadStarted += (c, e) =>
				{
					broadcastDeviceReporter.GetCompleteDataXmlAllPecs();
					// The wait ends after 60000 ms even if no data arrived; xmlWorkAllData then
					// stays null and the check further down logs and returns null.
					waitForDataFetchedEvent.WaitOne(60000, false);
				};
				progressDialog.RunWorkerThread();
			}

			// The data is fetched before this dialog, so cancelling here discards what was
			// collected.
			using (var dialog = new SaveFileDialog
			{
				RestoreDirectory = true,
				DefaultExt = ".xml",
				Filter = @"XML files (*.xml)|*.xml|All files (*.*)|*.*",
				InitialDirectory = Path.GetDirectoryName(suggestedPath),
				FileName = suggestedPath
			})
			{
				if (dialog.ShowDialog() != DialogResult.OK) return null;
				suggestedPath = dialog.FileName;
			}

			if (xmlWorkAllData == null)
			{
				CTLog.Instance.Log("Error in Device Reporting ExportAllData: xmlWorkAllData is null");
				return null;
			}
			else
			{
				xmlWorkAllData.Save(suggestedPath);
			}

			return suggestedPath;
		}


		public static XmlDocument Import(string suggestedPath)
		{
			// Unlike the export methods, suggestedPath is used here only as the starting folder,
			// not as a file name.
			using (var dialog = new OpenFileDialog
			{
				RestoreDirectory = true,
				DefaultExt = ".xml",
				Filter = @"Offline files (*.xml)|*.xml|All files (*.*)|*.*",
				InitialDirectory = suggestedPath,
			})
			{
				if (dialog.ShowDialog() != DialogResult.OK) return null;
				suggestedPath = dialog.FileName;
			}


			using (var progressDialog = new CTProgressDialog{ProgressMessage = Resources.Status_XmlImportProgress})
			{
				var xml = new XmlDocument();
				progressDialog.WorkerThreadStarted += (c, e) => xml.Load(suggestedPath);
				progressDialog.RunWorkerThread();
				return xml;
			}
		}
	}
}
