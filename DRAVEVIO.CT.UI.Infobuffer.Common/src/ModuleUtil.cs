/*
 * Runs three infobuffer file operations from the UI: export to CSV, load from a binary file and
 * save to a binary file. Each method first shows a file dialog seeded from the suggested path. It
 * returns early if the user does not confirm with OK. Otherwise it replaces the path with the
 * chosen file name and passes that path to work started through a progress dialog. CSVWriter does
 * the export, and the service's Serialize and Deserialize do the saving and loading.
 */
using DRAVEVIO.CT.UI.Infobuffer.Common.Properties;
using RENLEZA.Devices.Services.Infobuffer;
using RENLEZA.Win.UI.Common.Controls;

namespace DRAVEVIO.CT.UI.Infobuffer.Common
{
    public static class ModuleUtil
    {
        public static string ExportCsv(string suggestedPath, IDeviceInfobufferService service)
        {
            using (var saveFileDialog = new System.Windows.Forms.SaveFileDialog())
            {
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.DefaultExt = ".csv";
                saveFileDialog.Filter =
                    "Comma separated values (*.csv)|*.csv|All files (*.*)|*.*";

                // GetDirectoryName drops the file part, so "C:\logs\buffer.csv" opens the dialog
                // in "C:\logs". The full path then goes into FileName so the dialog also proposes
                // the name.
                saveFileDialog.InitialDirectory =
                    System.IO.Path.GetDirectoryName(suggestedPath);
                saveFileDialog.FileName = suggestedPath;

                // Any result other than OK, such as Cancel, returns null and nothing is written.
                if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return null;
                }

                // The worker lambda below captures this variable, so reassigning it here makes the
                // export go to the file the user picked.
                suggestedPath = saveFileDialog.FileName;
            }

            using (var progressDialog = new CTProgressDialog())
            {
                progressDialog.ProgressMessage = Resources.Status_CsvExportProgress;
                progressDialog.WorkerThreadStarted += (e, i) =>
                {
                    CSVWriter.WriteCsvData(suggestedPath, service);
                };
                progressDialog.RunWorkerThread();
            }

            // Returns the path actually chosen, which can differ from the one passed in.
            return suggestedPath;
        }

        /// <summary>
        /// Loads the infobuffer to the specified service.
        /// </summary>
        /// <param name="suggestedPath">The suggested path.</param>
        /// <param name="service">The service.</param>
        public static void LoadInfobuffer(string suggestedPath, IDeviceInfobufferService service)
        {
            using (var openFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
                openFileDialog.RestoreDirectory = true;
                openFileDialog.DefaultExt = ".bin";
                openFileDialog.Filter =
                    "Offline files (*.bin)|*.bin|All files (*.*)|*.*";
                // Unlike the two save methods, the suggested path is used directly as the initial
                // folder rather than reduced with GetDirectoryName.
                openFileDialog.InitialDirectory = suggestedPath;

                if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                suggestedPath = openFileDialog.FileName;
            }

            using (var progressDialog = new CTProgressDialog())
            {
                progressDialog.ProgressMessage = Resources.Status_BinaryImportProgress;
                progressDialog.WorkerThreadStarted += (e, i) =>
                    {
                        service.Deserialize(suggestedPath);
                    };
                progressDialog.RunWorkerThread();
            }
        }

        /// <summary>
        /// Saves the infobuffer.
        /// </summary>
        /// <param name="suggestedPath">The suggested path.</param>
        /// <param name="service">The service.</param>
        /// <returns></returns>
        public static string SaveInfobuffer(string suggestedPath, 
            IDeviceInfobufferService service)
        {
            using (var saveFileDialog = new System.Windows.Forms.SaveFileDialog())
            {
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.DefaultExt = ".bin";
                saveFileDialog.Filter =
                    "Offline files (*.bin)|*.bin|All files (*.*)|*.*";

                // FileName is not preset here, unlike ExportCsv, so the dialog opens in the folder
                // without proposing a name.
                saveFileDialog.InitialDirectory =
                    System.IO.Path.GetDirectoryName(suggestedPath);

                if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return null;
                }

                suggestedPath = saveFileDialog.FileName;
            }

            using (var progressDialog = new CTProgressDialog())
            {
                progressDialog.ProgressMessage = Resources.Status_BinaryExportProgress;
                progressDialog.WorkerThreadStarted += (e, i) =>
                {
                    service.Serialize(suggestedPath);
                };
                progressDialog.RunWorkerThread();
            }

            // Returns the chosen file path, or null when the dialog was not confirmed.
            return suggestedPath;
        }
    }
}
