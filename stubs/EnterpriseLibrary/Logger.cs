// Stand-in for the Enterprise Library static logging facade.

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        private static readonly LogWriter writer = new LogWriter();

        public static LogWriter Writer
        {
            get { return writer; }
        }

        public static void Write(LogEntry entry)
        {
            writer.Write(entry);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    // Stand-in: the configuration namespace CTLog imports; the log file is fixed, so it holds no configuration.
    internal static class LoggingSettings
    {
    }
}
