/*
 * Routes application logging through one shared CTLog instance to the Enterprise Library Logger.
 * Every Log overload funnels into the three-argument overload, which builds a LogEntry from the
 * message, the severity and, if one is given, the exception text, then writes it. When the
 * instance is created it checks once whether any LogWriter is configured. If none is, a static
 * flag makes every later call return without writing. Right after that check, the constructor
 * records environment and application details as its first entries.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENLEZA.Core.Exceptions;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Application=System.Windows.Forms.Application;

namespace RENLEZA.Core.Log
{
    using Environment = System.Environment; // RENLEZA.Core.Environment would hide System.Environment here
    /// <summary>
    /// This class is the gateway for all logging operations.
    /// </summary>
    public class CTLog : ICTLog
    {
        /// <summary>
        /// To be able to log, we need this class to actually have a configuration.
        /// If cofniguration is not found, we will just continue without writing anything.
        /// </summary>
        private static bool _configNotExisting;

        #region Singleton

        /// <summary>
        /// Created during type initialization, so the configuration check and the environment
        /// logging run a single time, when the class is first used.
        /// </summary>
        private static readonly CTLog instance = new CTLog();

        private CTLog()
        {
            // This check must come before LogEnvironmentSettings, because that method logs through
            // Log, which reads this flag. With no LogWriter configured, the flag turns each write
            // into a no-op instead of reaching Logger.Write.
            if (!EnterpriseLibraryContainer.Current.GetAllInstances<LogWriter>().Any())
            {
                _configNotExisting = true;
            }

            LogEnvironmentSettings();
        }

        public static CTLog Instance
        {
            get
            {
                return instance;
            }
        }

        #endregion

        #region Log operations
		            /// <summary>
		            /// Plain messages are logged at Information severity with no exception
		            /// attached.
		            /// </summary>
		            public void Log(string message)
        {
            Log(message, null, TraceEventType.Information);
        }

        /// <param name="target">target can be for example sourceId or classname</param>
        public void Log(string target, string message)
        {
            // The target is prefixed with a colon and a space, so target "Pump" and message
            // "started" give "Pump: started".
            Log(target + ": " + message, null, TraceEventType.Information);
        }

        /// <summary>
        /// Unlike the other overloads, this one rejects null, because it reads the exception's
        /// Message.
        /// </summary>
        public void Log(Exception exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            // The exception's own message becomes the entry text, and the severity is Error.
            Log(exception.Message, exception, TraceEventType.Error);
        }

        public void Log(string message, Exception exception)
        {
            Log(message, exception, TraceEventType.Error);
        }

        public void Log(string message, TraceEventType severity)
        {
            Log(message, null, severity);
        }
                        
        public void Log(string message, Exception exception, TraceEventType severity)
        {
            // Returning here skips building the entry at all when no logging configuration was
            // found.
            if (_configNotExisting)
            {
                return;
            }

            var logEntry = new LogEntry
                            {
                                Message = message,
                                Severity = severity
                            };

            if (exception != null)
            {
                // The full ToString output, including the stack trace and any inner exceptions, is
                // attached as error text separate from the message.
                logEntry.AddErrorMessage(exception.ToString());
            }

            Logger.Write(logEntry);
        }

        #endregion

        private void LogEnvironmentSettings()
        {
            try
            {
                // Argument {0} is the newline placed before each field, so each setting appears on
                // its own line.
                var msg = string.Format("System Environment settings{0}User Name: {1}" +
                                "{0}User Interactive: {2}" +
                                "{0}System Directory: {3}" +
                                "{0}Machine Name: {4}" +
                                "{0}Processor Count: {5}" +
                                "{0}OS Version: {6}" +
                                "{0}CLR Version: {7}" +
                                "{0}Current Directory: {8}" +
                                "{0}Is 64Bit Operating System: {9}" +
                                "{0}Is 64Bit Process: {10}" +
                                "{0}Working Set: {11}" +
                                "{0}System PageSize: {12}",
                                Environment.NewLine,
                                Environment.UserName,
                                Environment.UserInteractive,
                                Environment.SystemDirectory,
                                Environment.MachineName,
                                Environment.ProcessorCount,
                                Environment.OSVersion,
                                Environment.Version,
                                Environment.CurrentDirectory,
                                Environment.Is64BitOperatingSystem,
                                Environment.Is64BitProcess,
                                Environment.WorkingSet,
                                Environment.SystemPageSize);

                Log(msg, TraceEventType.Information);

                // A null CurrentInputLanguage is logged as an empty string instead of its culture
                // and layout name.
                msg = string.Format("Application settings:{0}Startup Path: {1}" +
                                "{0}Executable Path: {2}" +
                                "{0}Render With Visual Styles: {3}" +
                                "{0}Current Input Language: {4}" +
                                "{0}Current Culture: {5}" +
                                "{0}Product Name: {6}" +
                                "{0}Product Version: {7}",
                                Environment.NewLine,
                                Application.StartupPath,
                                Application.ExecutablePath,
                                Application.RenderWithVisualStyles,
                                Application.CurrentInputLanguage == null ? "" : Application.CurrentInputLanguage.Culture + " " + Application.CurrentInputLanguage.LayoutName,
                                Application.CurrentCulture,
                                Application.ProductName,
                                Application.ProductVersion);

                Log(msg, TraceEventType.Information);

                // Reports the version of the assembly that contains CTLog.
                msg = string.Format("Executing assembly version: {0}", Assembly.GetExecutingAssembly().GetName().Version);
                Log(msg, TraceEventType.Information);
            }
            catch (Exception e)
            {
                // A failure while reading any of these values is caught and logged at Error
                // severity, so it cannot stop the singleton from being constructed. Entries
                // already written remain.
                Log("Failed to log environment settings.", e);
            }
        }
    }
}
