/*
 * Event data telling whether storing signals on flash succeeded, raised by the provider base with
 * its result.
 */
using System;

namespace RENLEZA.Core.Devices.DataAccess
{
    public class StoreSignalsOnFlashArgs : EventArgs
    {
        private bool success;

        public bool StoredSucess
        {
            get { return success; }
            set { success = value; }
        }

        public StoreSignalsOnFlashArgs(bool success)
        {
            this.success = success;
        }
    }
}
