// Stand-in for the Enterprise Library log entry: message, severity, time and attached error texts.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        private readonly List<string> errorMessages = new List<string>();

        public LogEntry()
        {
            TimeStamp = DateTime.Now;
            Severity = TraceEventType.Information;
        }

        public string Message { get; set; }

        public TraceEventType Severity { get; set; }

        public DateTime TimeStamp { get; private set; }

        public void AddErrorMessage(string message)
        {
            errorMessages.Add(message);
        }

        public override string ToString()
        {
            var text = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", TimeStamp, Severity, Message);
            return errorMessages.Count == 0 ? text : text + Environment.NewLine + string.Join(Environment.NewLine, errorMessages);
        }
    }
}
