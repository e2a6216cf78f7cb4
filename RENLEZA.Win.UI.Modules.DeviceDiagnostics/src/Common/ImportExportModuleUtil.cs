/*
 * Lets the user pick a file for a device service and then runs that service's CSV export, binary
 * save or binary load behind a progress dialog. Each public method first shows a modal file dialog
 * seeded from the suggested path. If the user does not confirm with OK it stops, and the two
 * export methods return null. Otherwise it takes the chosen file name and hands a closure over
 * that path to ShowProgressDialog. The two save-style methods return the chosen path so callers
 * can act on it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Properties;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common
{
    public static class ImportExportModuleUtil
    {
        private const string BinExt = ".bin";
        private const string BinFilter = "Offline files (*.bin)|*.bin|All files (*.*)|*.*";

        /// <summary>
        ///   Creates a SaveFileDialog configured to export a file.
        /// </summary>
        /// <param name="suggestedPath">The suggested path and file name of the exported file.</param>
        /// <param name="defaultExt">The default dot-prefixed file extension (i.e. ".html").</param>
        /// <param name="filter">
        ///   The filter used to filter the suggestions in the dialog window. Format:
        ///   (Description|Filter|...)
        /// </param>
        /// <returns>The SaveFileDialog object created.</returns>
        private static SaveFileDialog CreateSaveDialog(string suggestedPath, string defaultExt, string filter)
        {
            var saveFileDialog = new SaveFileDialog();
            // RestoreDirectory makes the dialog put the process's current directory back after it
            // closes, so browsing does not change how relative paths resolve elsewhere.
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.DefaultExt = defaultExt;
            saveFileDialog.Filter = filter;
            // The suggested path is split so the dialog opens in its folder with its name
            // prefilled, e.g. "C:\Out\dev.csv" gives the folder "C:\Out" and the name "dev.csv".
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(suggestedPath);
            saveFileDialog.FileName = Path.GetFileName(suggestedPath);

            return saveFileDialog;
        }


        public static string ExportCsv(string suggestedPath, IToSingleFileSerializer service)
        {
            const string filter = "Comma separated values (*.csv)|*.csv|All files (*.*)|*.*";
            using (var d = CreateSaveDialog(suggestedPath, ".csv", filter))
            {
                if (d.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                // The chosen name is read before the dialog is disposed, and the parameter is
                // reused to carry it into the closure and out as the return value.
                suggestedPath = d.FileName;
            }
            ShowProgressDialog(
                Resources.Status_CsvExportProgress, () => { service.WriteCsvData(suggestedPath); }
            );

            return suggestedPath;
        }

        public static void Load(string suggestedPath, IDeserializableDeviceService service)
        {
            // Unlike the save dialogs, the suggested path is used whole as the starting folder, so
            // callers pass a directory rather than a file path.
            using (var d = new OpenFileDialog
                { RestoreDirectory = true, DefaultExt = BinExt, Filter = BinFilter, InitialDirectory = suggestedPath })
            {
                if (d.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling a load is silent, since there is no return value to signal it.
                    return;
                }      

                suggestedPath = d.FileName;
            }


            ShowProgressDialog(
                Resources.Status_BinaryImportProgress, () => { service.Deserialize(suggestedPath); }
            );
        }

        public static string Save(string suggestedPath, IToSingleFileSerializer service)
        {
            using (var d = CreateSaveDialog(suggestedPath, BinExt, BinFilter))
            {
                if (d.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                suggestedPath = d.FileName;
            }
            ShowProgressDialog(
                Resources.Status_BinaryExportProgress, () => { service.Serialize(suggestedPath); }
            );
            
            return suggestedPath;
        }

        /// <summary>
        /// The action runs only from the dialog's WorkerThreadStarted handler, so the handler must
        /// be subscribed before RunWorkerThread is called.
        /// </summary>
        private static void ShowProgressDialog(string message, Action longRunningAction)
        {
            using (var p = new CTProgressDialog {ProgressMessage = message})
            {
                p.WorkerThreadStarted += (d, e) => { longRunningAction.Invoke(); };
                p.RunWorkerThread();
            }
        }
    }
}
