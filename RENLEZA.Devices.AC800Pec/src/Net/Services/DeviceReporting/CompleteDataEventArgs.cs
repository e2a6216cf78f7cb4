/*
 * Carries one CompleteData snapshot as the payload of the complete-data event; the value is fixed
 * at construction and is read-only.
 */
using System;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting
{
    public class CompleteDataEventArgs : EventArgs
    {
        private readonly CompleteData _data;
        
        public CompleteData Data
        {
            get { return _data; }
        }
        
        public CompleteDataEventArgs(CompleteData data)
        {
            _data = data;
        }
    }
}
