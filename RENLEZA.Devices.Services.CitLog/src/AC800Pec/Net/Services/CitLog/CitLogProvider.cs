using RENLEZA.Core.Log;
using RENLEZA.Devices.Services.CitLog;
using LansaLin.DA.PeldaTra;
using LansaLin.Util.Common.CommonSettings;
using System;
using System.Threading;


namespace RENLEZA.Devices.AC800Pec.Net.Services.CitLog
{
    /// <summary>
    /// The Pec Cit Log device.
    /// </summary>
    internal class CitLogProvider : CitLogProviderBase
    {
        /// <summary>
        /// Indicates whether the citLog service is automatically restarted
        /// by the device manager after a certain time.
        /// </summary>
        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        /// <summary>
        /// Method to read the citLog asynchronously.
        /// </summary>
        public override void ReadCitLogAsync()
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                if (Thread.CurrentThread.Name == null)
                {
                    if (Thread.CurrentThread.Name == null) // a pool thread's name can be set once
                    Thread.CurrentThread.Name = "RENLEZA.Devices.AC800Pec.Net.Services.CitLog.CitLogProvider.ReadCitLog";
                }

                if (DeviceManager == null)
                {
                    return;
                }

                string cit_log = "";
                using (var target = new FtpPecTarget(DeviceManager.DeviceId, SettingsManager.Username, SettingsManager.Password, false))
                {
                    try
                    {
                        // Open target
                        target.Open();

                        // Full file name CIT log file 
                        string fileName = SettingsManager.CIT_dir_log + SettingsManager.CIT_file_log;

                        // target cit object access operations
                        TargetAccessTextOperations cit_ops = new TargetAccessTextOperations(target);

                        // read all text from a cit file
                        cit_log = cit_ops.ReadText(fileName);
                    }
                    catch (Exception e)
                    {
                        CTLog.Instance.Log(DeviceId, e);
                        return;
                    }

                }
                CitLogResponse = new CitLogResponse { CitLog = cit_log, Timestamp = DateTime.Now };
            });
        }
    }
}
