/*
 * Event data carrying the LogEntry an event concerns. The entry is set once at construction, and
 * the added and moved variants derive from this class.
 */
using System;

namespace RENLEZA.Util.Logs.LogEntries
{
    public class LogEntryEventArgs : EventArgs
    {
        #region Fields

        private readonly LogEntry _entry; 

        #endregion


        #region Properties

        public LogEntry Entry { get { return _entry; } } 

        #endregion


        #region Ctors

        public LogEntryEventArgs(LogEntry entry)
        {
            _entry = entry;
        } 

        #endregion
    }
}
