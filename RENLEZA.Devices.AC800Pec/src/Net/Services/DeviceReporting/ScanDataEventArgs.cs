/*
 * Carries one ScanData result as the payload of the scan event; the value is set at construction
 * and exposed read-only.
 */
using System;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting
{
    public class ScanDataEventArgs : EventArgs
    {
        private readonly ScanData _data;
        
        public ScanData Data
        {
            get { return _data; }
        }
        
        public ScanDataEventArgs(ScanData data)
        {
            _data = data;
        }
    }
}
