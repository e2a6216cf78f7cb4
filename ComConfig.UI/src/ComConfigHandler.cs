/*
 * Runs the shared pipeline that turns a selected spreadsheet into a validated XML configuration
 * and an HWD file. Subclasses supply the file names, the combo box holding the selection, and the
 * folder and XML-building steps. Generate keeps the owning control busy for the whole run. It
 * converts the sheets to CSV in the working folder, builds the XML there, validates it against the
 * schema from the source folder and transforms it into the HWD file. Each step reports progress
 * under a status entry keyed by the module's IP address, and the first step that fails is logged
 * and shown, which ends the run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RENLEZA.Core.Log;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;

namespace ComConfig.UI
{
    internal abstract class ComConfigHandler
    {
        /// <summary>
        /// Owning control; it provides the status list, IP address, busy state and combo boxes used
        /// by both the generation and the download code.
        /// </summary>
        private readonly ComConfigControl _module;

        protected abstract string Id { get; }
        protected abstract string XmlFilename { get; }
        protected abstract string XsdFilename { get; }
        protected abstract string HwdXslFilename { get; }
        protected abstract string HwdFilename { get; }
        protected abstract HistoryComboBox FileNameSource { get; }

        protected ComConfigHandler(ComConfigControl module)
        {
            _module = module;
        }

        /// <summary>
        /// Logs the operation text followed directly by the exception message, then shows the
        /// message in an error box titled with the operation; it does not rethrow, so callers
        /// return right after it to skip later steps.
        /// </summary>
        protected void MyExceptionHandler(Exception ex, string abbortedOperation)
        {
            CTLog.Instance.Log(abbortedOperation + ex.Message);

            MessageBox.Show(ex.Message, abbortedOperation, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Targets the entry keyed by the IP address string, the same key Generate and ScpDownload
        /// pass to AddEntry at the start of a run.
        /// </summary>
        protected void UpdateStatus(string text)
        {
            Module.StatusControl.UpdateEntry(Module.IpAddress.ToString(), text);
        }

        public void Generate()
        {
            DoBusy(() =>
            {
                Module.StatusControl.AddEntry(Module.IpAddress.ToString(), 1, 8, string.Format("{0} Generate", Id), Module.IpAddress.ToString(), false);

                // With no selection nothing else runs; DoBusy still clears the busy state on this
                // early return.
                if (null == FileNameSource.SelectedItem)
                {
                    MessageBox.Show(string.Format("No {0} configuration file selected", Id));
                    return;
                }

                string xmlWorkingFolder;
                try
                {
                    xmlWorkingFolder = GetXmlWorkingFolder();
                }
                catch (Exception ex)
                {
                    MyExceptionHandler(ex, "Error getting the working directory");
                    return;
                }

                string lConfigFile = FileNameSource.SelectedItem.ToString();

                try
                {
                    UpdateStatus("Store sheets of XLS as *csv files");
                    SCP.BL.UseCases.StoreXLSasCSV(lConfigFile, xmlWorkingFolder);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    var dotNetException = new Exception("Unable to convert XLS to CSV. Either Microsoft Excel is not installed or the file format is not recognized by the current version.", comEx);
                    MyExceptionHandler(dotNetException, "Store sheets of XLS as *csv files");
                    return;
                }
                catch (Exception ex)
                {
                    MyExceptionHandler(ex, "Store sheets of XLS as *csv files");
                    return;
                }

                try
                {
                    UpdateStatus("Generating XML file");
                    GenerateXml(xmlWorkingFolder);
                }
                catch (Exception ex)
                {
                    MyExceptionHandler(ex, "Generating XML file");
                    return;
                }

                //Get Destination XML file
                string lConfData = xmlWorkingFolder + XmlFilename;

                //Get Source XML Schema Directory
                string xmlSourceDirectory = GetXmlSourceDirectory();

                //Check the validity of the XML document/File for all communication configurations
                string lXmlSchema = xmlSourceDirectory + XsdFilename;
                // Folder paths are joined to file names by plain string concatenation, so the
                // folders returned by subclasses need a trailing separator. GetXmlSourceDirectory
                // is called outside any try block, so its exceptions leave Generate instead of
                // being shown here.
                try
                {
                    UpdateStatus(string.Format("Checking validity of {0} configuration file", Id));
                    SCP.BL.UseCases.ValidateXMLDoc(lConfData, lXmlSchema);
                }
                catch (Exception ex)
                {
                    MyExceptionHandler(ex, string.Format("Checking validity of {0} configuration file", Id));
                    return;
                }

                //XSl tranformation for HWD file generation
                string lHwdXslFile = xmlSourceDirectory + HwdXslFilename;
                // The HWD file is written next to the selected spreadsheet: for C:\cfg\io.xls the
                // prefix up to the last separator is C:\cfg\ and FIG.hwd is appended. With no
                // separator, LastIndexOf gives -1, the prefix is empty and only the file name
                // remains.
                int index = lConfigFile.LastIndexOf(Path.DirectorySeparatorChar);
                string lHwdFileStorage = lConfigFile.Substring(0, index + 1) + HwdFilename;
                try
                {
                    UpdateStatus("Generating HWD file");
                    SCP.BL.UseCases.GenerateHWD(lConfData, lHwdXslFile, lHwdFileStorage);
                }
                catch (Exception ex)
                {
                    MyExceptionHandler(ex, "Generating HWD file");
                    return;
                }

                // Reached only when every earlier step succeeded.
                UpdateStatus("Generation of HWD file done");
            });
        }

        protected abstract string GetXmlWorkingFolder();
        protected abstract void GenerateXml(String workingDirectory);
        protected abstract string GetXmlSourceDirectory();

        protected ComConfigControl Module
        {
            get
            {
                return _module;
            }
        }

        /// <summary>
        /// Sets the control busy, runs the action and clears busy in finally, so early returns and
        /// exceptions both leave the control usable again.
        /// </summary>
        private void DoBusy(Action action)
        {
            try
            {
                Module.Busy(true);
                action();
            }
            finally
            {
                Module.Busy(false);
            }
        }
    }
}
