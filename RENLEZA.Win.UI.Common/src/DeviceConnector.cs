using System.Windows.Forms;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Resx;
using RENLEZA.Win.UI.Common.Util;

namespace RENLEZA.Win.UI.Common
{
    [System.Obsolete("Use device configuration plug-in library", true)]
    public static class DeviceConnector
    {
        /// <summary>
        /// Connects to the device namaged by the device manager. This method displays the progress dialog box. Calls
        /// <see cref="IDeviceManager.Connect"/> on a background thread.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <returns>True if device is connected, false otherwise.</returns>
        public static bool ConnectDevice(IDeviceManager manager)
        {
            using (var dialog = new CTProgressDialog())
            {
                dialog.SetDialogImage(DialogImage.Connect);
                dialog.WorkerThreadStarted += ConnectTarget;
                dialog.AutoIncrementInterval = 100;
                dialog.ProgressBarIncrement = 4;
                dialog.DialogTitle = Strings.ConnectingTitle;
                string format = Strings.ConnectingStatus;
                dialog.ProgressMessage = string.Format(format, manager.DeviceName);
               
                var result = dialog.RunWorkerThread(manager);
                return result == DialogResult.OK;
            }      
        }

        private static void ConnectTarget(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                var manager = (IDeviceManager) e.Argument;
                manager.Connect();
            }
            catch (System.Exception ex)
            {
                Dialogs.ShowError(ex.Message);
                Core.Log.CTLog.Instance.Log(Strings.ConnectionError, ex);
                e.Cancel = true;
            }
        }
    }
}
