/*
 * Carries one LogBufferResponse to LogBufferAvailable handlers; the reference is fixed at
 * construction, though the response object itself stays mutable.
 */
using System;

namespace RENLEZA.Devices.Services.ReadLog
{
    public class LogBufferEventArgs : EventArgs
    {
        private readonly LogBufferResponse _entries;

        public LogBufferResponse Entries
        {
            get
            {
                return _entries;
            }
        }

        public LogBufferEventArgs(LogBufferResponse entries)
        {
            _entries = entries;
        }
    }
}
