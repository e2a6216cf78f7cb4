/*
 * Adds a download to the SCP variant of the shared generation pipeline. ScpDownload marks the
 * control busy, opens a status entry and starts a background worker. The worker validates the SCP
 * XML in the working folder against its schema and sends the configuration to the module's IP
 * address. If the reboot box is checked, it also restarts the target and waits for it. The
 * completion handler clears busy and reports any exception raised during the work.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using ComConfig.SCP.BL;
using RENLEZA.Core.Log;
using RENLEZA.Win.UI.Common;

namespace ComConfig.UI
{
    internal class ScpHandler : ComConfigHandler
    {
        /// <summary>
        /// Created once per handler and reused for every download; its work and completion handlers
        /// are attached in the constructor.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorkerDownloadScpConf; 

        protected override string Id { get { return "SCP"; } }
        protected override string XmlFilename  { get { return "SCP_CIT_IO.xml"; } }
        protected override string XsdFilename  { get { return "spec_scp_cit_io.xsd"; } }
        protected override string HwdXslFilename { get { return "CreateSCPhwd.xsl"; } }
        protected override string HwdFilename { get { return "SCP.hwd"; } }
        protected override HistoryComboBox FileNameSource { get { return Module.cmbSCPConfigFile; } }

        public ScpHandler(ComConfigControl module) : base(module)
        {
            _backgroundWorkerDownloadScpConf = new BackgroundWorker();
            _backgroundWorkerDownloadScpConf.DoWork += BackgroundWorkerDownloadScpConfDoWork;
            _backgroundWorkerDownloadScpConf.RunWorkerCompleted += DownloadWorkerScpCompleted;
        }

        protected override string GetXmlWorkingFolder()
        {
            return UseCases.GetXMLWorkingFolder();
        }

        protected override void GenerateXml(string workingDirectory)
        {
            UseCases.GenerateXML(workingDirectory);
        }

        protected override string GetXmlSourceDirectory()
        {
            return UseCases.GetXMLSourceFolder();
        }

        /// <summary>
        /// The entry's maximum is 4, or 4 + 33 = 37 when a reboot is requested. It must not be
        /// called while a previous download is still running, because BackgroundWorker rejects
        /// RunWorkerAsync while it is busy.
        /// </summary>
        public void ScpDownload()
        {
            int max = 4;
            Module.Busy(true);

            if (Module.ckboxSCPReboot.Checked)
            {
                max += 33;
            }
            Module.StatusControl.AddEntry(Module.IpAddress.ToString(), 1, max, "SCP download...", Module.IpAddress.ToString(), false);

            _backgroundWorkerDownloadScpConf.RunWorkerAsync(Module.IpAddress);
        }

        /// <summary>
        /// Runs on a worker thread. Any exception thrown here, such as a failed validation, stops
        /// the remaining steps and reaches the completed handler as e.Error rather than being
        /// caught locally.
        /// </summary>
        private void BackgroundWorkerDownloadScpConfDoWork(object sender, DoWorkEventArgs e)
        {
            // Get Source XML Schema Directory
            string xmlSourceFolder = GetXmlSourceDirectory();
            //Get Destination XML file
            string xmlWorkingFolder = GetXmlWorkingFolder();

            string lSCPConfData = xmlWorkingFolder + XmlFilename;

            string lXmlSchema = xmlSourceFolder + XsdFilename;

            //Check the validity of the XML document/File for all communication configurations
            UpdateStatus("Checking validity of SCP configuration file");
            // The download below runs only if validation does not throw.
            UseCases.ValidateXMLDoc(lSCPConfData, lXmlSchema);

            UpdateStatus("Downloading SCP configuration file");
            UseCases.DownloadSCPXMLConf(Module.IpAddress);

            if (Module.ckboxSCPReboot.Checked)
            {
                RebootAndWait(Module.IpAddress);
            }
            UpdateStatus("Successfully downloaded SCP configuration file");
        }

        /// <summary>
        /// Clears busy whether the work succeeded or failed, matching the Busy(true) in
        /// ScpDownload.
        /// </summary>
        private void DownloadWorkerScpCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MyExceptionHandler(e.Error, "Download");
            }
            Module.Busy(false);
        }

        /// <summary>
        /// Issues the reboot and waits 30 seconds while refreshing the status. It then polls
        /// CheckPEC about every 5 seconds until the module answers or 60 seconds pass, so the whole
        /// wait can run to roughly 95 seconds.
        /// </summary>
        private void RebootAndWait(IPAddress ip)
        {
            UpdateStatus("Rebooting processor module");
            UseCases.RebootTarget(ip);

            for (int i = 0; i < 30; i++)
            {
                Thread.Sleep(1000);
                UpdateStatus("Rebooting processor module");
            }

            UpdateStatus("Waiting for processor module...");
            DateTime timeOut = DateTime.Now.AddSeconds(60);

            while (DateTime.Compare(DateTime.Now, timeOut) < 0)
            {
                if (UseCases.CheckPEC(ip))
                {
                    return;
                }

                for (int i = 0; i < 5; i++)
                {
                    Thread.Sleep(1000);
                }
            }
            // On timeout the method logs and shows a message but does not throw, so DoWork
            // continues to its final status update.
            CTLog.Instance.Log("Processor module not online after reboot in specific time!");
            MessageBox.Show("Processor module not online after reboot in specific time!");
        }
    }
}
