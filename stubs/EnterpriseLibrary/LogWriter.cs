// Stand-in for the Enterprise Library log writer: appends each entry to the program's log file,
// <CommonApplicationData>/Control Terminal/PecTool.log (the configuration folder the program's other files use).
using System;
using System.IO;
using System.Text;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogWriter
    {
        public const string LogFileName = "PecTool.log";

        private readonly object sync = new object();

        public LogWriter()
        {
            FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Control Terminal", LogFileName);
        }

        public string FileName { get; private set; }

        public void Write(LogEntry entry)
        {
            var bytes = Encoding.UTF8.GetBytes(entry + Environment.NewLine);
            try
            {
                lock (sync)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                    using (var stream = new FileStream(FileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (Exception e)
            {
                // like the logging block, a failing log file never breaks the caller: the failure goes to the trace
                System.Diagnostics.Trace.WriteLine("Logging failed: " + e.Message);
            }
        }
    }
}
