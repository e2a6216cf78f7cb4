/*
 * Gives the program one static place to read configuration. Every property except StartupPath
 * reads straight from Settings.Default on each access, so callers get whatever that object holds
 * at that moment, with nothing cached here. StartupPath is held in this class, can be set at run
 * time and is shared process-wide.
 */
using LansaLin.Common.Properties;

namespace LansaLin.Util.Common.CommonSettings
{
    public static class SettingsManager
    {
        /// <summary>
        /// Starts as an empty string rather than null, so a read before any assignment returns "".
        /// </summary>
        private static string _startupPath = "";
        public static string StartupPath
        {
            get { return _startupPath; }
            set { _startupPath = value; }
        }
        /// <summary>
        /// These are C# constants, so their values are compiled into calling code and changing one
        /// needs those callers rebuilt.
        /// </summary>
        public const string Pec80ControllerType = "PEC80";
        public const string Pec800ControllerType = "PEC800";
        public const string Pec3ControllerType = "PP E100/E101";
        public static string[] NonCriticalFiles
        {
            get { return Settings.Default.NonCriticalFiles; }
        }
        public static string[] IgnoreFiles
        {
            get { return Settings.Default.IgnoreFiles; }
        }
        public static string[] UncheckedFiles
        {
            get { return Settings.Default.UncheckedFiles; }
        }
        public static int FtpTimeout
        {
            get { return Settings.Default.FtpTimeout; }
        }
        public static int PingTimeout
        {
            get { return Settings.Default.PingTimeout; }
        }
        public static int SoapTimeout
        {
            get { return Settings.Default.SoapTimeout; }
        }
        public static int TelnetTimeout
        {
            get { return Settings.Default.TelnetTimeout; }
        }
        public static int FtpPort
        {
            get { return Settings.Default.FtpPort; }
        }
        public static int SoapPort
        {
            get { return Settings.Default.SoapPort; }
        }
        public static string Username
        {
            get { return Settings.Default.Username; }
        }
        public static string Password
        {
            get { return Settings.Default.Password; }
        }
        public static string CIT_dir_log
        {
            get { return Settings.Default.CIT_dir_log; }
        }
        public static string CIT_file_log
        {
            get { return Settings.Default.CIT_file_log; }
        }
        /// <summary>
        /// Typed string, unlike the int timeouts above, so any numeric conversion falls to the
        /// caller.
        /// </summary>
        public static string ShortTimeoutMS
        {
            get { return Settings.Default.ShortTimeoutMS; }
        }
        public static string[] SimulinkFiles
        {
            get { return Settings.Default.SimulinkFiles; }
        }
    }
}
